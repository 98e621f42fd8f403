/// <summary>
/// Movement input directions; GetVector turns each into a unit vector.
/// </summary>
public enum InputMovementDirection
{
    Up,
    Down,
    Left,
    Right
}
