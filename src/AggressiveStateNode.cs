/*
 * Aggressive AI mood. After the shared obstacle avoidance and mood checks, it turns the AI snake's
 * head along one axis, based on the head's offset from the player's head. Horizontal turns are
 * tried before vertical ones, and a turn is issued only if HasHitCollider finds no obstacle that
 * way.
 */
using UnityEngine;

public class AggressiveStateNode : BaseSnakeStateMode {

	public AggressiveStateNode(AISnake _snake, Snake _mainSnake) : base(_snake, _mainSnake) { }

    /// <summary>
    /// Returns true once a turn or mood change has been issued. Example: a GetNormalize01 result of
    /// (0.6, -0.8) turns Left if that way is clear, and otherwise Up; values within ±0.2 on both
    /// axes issue nothing and return false.
    /// </summary>
    public override bool HalfTileDistancePassedReturnTrueIfCanNotContinue()
    {
        if(mainSnake == null)
            return false;
        
        if (base.HalfTileDistancePassedReturnTrueIfCanNotContinue())
            return true;
        
        if (mainSnake.GetFirst() == null)
        {
            CheckSwitchToIdleMode();
            return true;
        }
        BaseActor first = snake.GetFirst().Value;
        // Uses the cell one step ahead of the head rather than the head itself.
        Vector2 position = first.WantedPosition + snake.GetCurrentDirection();
        Vector2 playerPosition = mainSnake.GetFirst().Value.WantedPosition;
        Vector2 differenceVector = (position - playerPosition);
        Vector2 normalOfDifference = VectorNormalizer.GetNormalize01(differenceVector);
        if (normalOfDifference.x > 0.2f)
        {
            if (!HasHitCollider(first, InputMovementDirection.Left))
            {
                snake.OnInputUpdated(InputMovementDirection.Left);
                return true;
            }
        }
        if (normalOfDifference.x < -0.2f)
        {
            if (!HasHitCollider(first, InputMovementDirection.Right))
            {
                snake.OnInputUpdated(InputMovementDirection.Right);
                return true;
            }
        }
        if (normalOfDifference.y > 0.2f)
        {
            
            if (!HasHitCollider(first, InputMovementDirection.Down))
            {
                snake.OnInputUpdated(InputMovementDirection.Down);
                return true;
            }
        }
        if (normalOfDifference.y < -0.2f)
        {
            
            if (!HasHitCollider(first, InputMovementDirection.Up))
            {
                snake.OnInputUpdated(InputMovementDirection.Up);
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// Returning false stops the shared checks from replacing this node with a new aggressive one.
    /// </summary>
    protected override bool CheckSwitchToAgressiveMode()
    {
        //we are aggressive already by defenition
        return false;
    }
}
