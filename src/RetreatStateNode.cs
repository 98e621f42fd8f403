/*
 * Retreat mood. After the shared checks, it turns along one axis from the head's offset to the
 * player, testing Left, Right, Up and Down in that order.
 */
using UnityEngine;
public class RetreatStateNode : BaseSnakeStateMode
{
    public RetreatStateNode(AISnake _snake, Snake _mainSnake) : base(_snake, _mainSnake) { }

    public override bool HalfTileDistancePassedReturnTrueIfCanNotContinue()
    {
        if (base.HalfTileDistancePassedReturnTrueIfCanNotContinue())
            return true;
        if (mainSnake.GetFirst() == null)
            return true;

        BaseActor first = snake.GetFirst().Value;
        Vector2 position = first.WantedPosition + snake.GetCurrentDirection();
        Vector2 playerPosition = mainSnake.GetFirst().Value.WantedPosition;
        Vector2 differenceVector = (position - playerPosition);
        Vector2 normalOfDifference = VectorNormalizer.GetNormalize01(differenceVector);
        // Left is tried while x < 0.2 and Right while x > -0.2, so outside the ±0.2 bands each
        // leads away from the player, as Up and Down do. The bands overlap, so an x value of 0
        // qualifies for both Left and Right, and Left wins whenever it is clear. A direction is
        // taken only if HasHitCollider finds no obstacle that way.
        if (normalOfDifference.x < 0.2f)
        {
            if (!HasHitCollider(first, InputMovementDirection.Left))
            {
                snake.OnInputUpdated(InputMovementDirection.Left);
                return true;
            }
        }
        if (normalOfDifference.x > -0.2f)
        {
            if (!HasHitCollider(first, InputMovementDirection.Right))
            {
                snake.OnInputUpdated(InputMovementDirection.Right);
                return true;
            }
        }
        if (normalOfDifference.y > -0.2f)
        {

            if (!HasHitCollider(first, InputMovementDirection.Up))
            {
                snake.OnInputUpdated(InputMovementDirection.Up);
                return true;
            }
        }
        if (normalOfDifference.y < 0.2f)
        {
            if (!HasHitCollider(first, InputMovementDirection.Down))
            {
                snake.OnInputUpdated(InputMovementDirection.Down);
                return true;
            }

        }
        return false;
    }

    /// <summary>
    /// Returning false keeps the shared checks from rebuilding this same retreat node.
    /// </summary>
    protected override bool CheckSwitchToRetreatMode()
    {
        //we r retreat already
        return false;
    }
}
