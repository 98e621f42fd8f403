using UnityEngine;

public static class InputMovementDirectionMethods
{
    /// <summary>
    /// The unit vector of a direction, with Up along +y and Right along +x.
    /// </summary>
    public static Vector2 GetVector(this InputMovementDirection _direction)
    {
        switch (_direction)
        {
            case InputMovementDirection.Up:
                return Vector2.up;
            case InputMovementDirection.Down:
                return Vector2.down;
            case InputMovementDirection.Left:
                return Vector2.left;
            default:
                return Vector2.right;
        }
    }
}
