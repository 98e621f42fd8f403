/*
 * Holds the behaviour shared by the AI snake's moods. It first casts rays 45 units long at 25° to
 * each side of the head's forward direction, ignoring the Player layer. If a ray hits an object
 * tagged "Obstacle", it issues a random turn. Otherwise it checks for a mood change in the order
 * idle, retreat, aggressive. A mood change builds a new node and passes it to the snake through
 * SetStateNode, and each subclass turns off the check for its own mood.
 */
using UnityEngine;
public class BaseSnakeStateMode : IStateNode
{
    /// <summary>
    /// Upper bound on the extra random directions tried after a ray hits an obstacle.
    /// </summary>
    private const int TRYES_TO_CHECK_MOVEMENT = 8;

    protected AISnake snake;
    protected Snake mainSnake;

    /// <summary>
    /// Covers every layer except "Player", so player colliders do not stop the rays.
    /// </summary>
    private readonly int LAYER_MASK = ~LayerMask.GetMask("Player");

    private readonly Quaternion leftAngle = Quaternion.Euler(0, 0, 25);
    private readonly Quaternion rightAngle = Quaternion.Euler(0, 0, -25);
    public BaseSnakeStateMode(AISnake _snake, Snake _mainSnake)
    {
        Logger.Log(LogMode.Normal, LoggerLogType.SnakeAI, "new mode = " + GetType());
        snake = _snake;
        mainSnake = _mainSnake;
    }

    /// <summary>
    /// Returns true when it has issued a turn or changed mood, which tells subclasses to stop;
    /// returns false when nothing happened or a head is missing.
    /// </summary>
    public virtual bool HalfTileDistancePassedReturnTrueIfCanNotContinue()
    {
        if (mainSnake == null)
            return false;

        if (snake.GetFirst() == null || snake.GetFirst().Value == null)
            return false;

        BaseActor first = snake.GetFirst().Value;
        // Placeholder value; CheckHit overwrites it before it is used.
        InputMovementDirection newDirection = InputMovementDirection.Down;
        if (CheckAngle(leftAngle, first, ref newDirection))
            return true;
        if (CheckAngle(rightAngle, first, ref newDirection))
            return true;
        return CheckNewStateNodeReturnChanged();

    }

    private bool CheckAngle(Quaternion angleToCheck, BaseActor _first, ref InputMovementDirection newDirection)
    {
        Debug.DrawRay(_first.CurrentPosition, angleToCheck * _first.ForwardDirection * 45.0f);
        if (CheckHit(_first, angleToCheck, ref newDirection))
        {
            snake.OnInputUpdated(newDirection);
            return true;
        }
        return false;
    }

    /// <summary>
    /// On an obstacle hit, it keeps picking random directions until a ray rotated by the same angle
    /// misses or eight retries are spent. It then returns true with the last direction tried,
    /// whether or not that ray was clear.
    /// </summary>
    private bool CheckHit(BaseActor _first, Quaternion _hitAngle, ref InputMovementDirection newDirection)
    {
        RaycastHit2D hit = Physics2D.Raycast(_first.CurrentPosition, (_hitAngle * _first.ForwardDirection), 45.0f, LAYER_MASK);
        
        if (HitCollidedWithObstacle(hit))
        {
            InputMovementDirection direction = GetRandomDirection();
            for (int i = TRYES_TO_CHECK_MOVEMENT; HitCollidedWithObstacle(hit) && i > 0; i--)
            {
                direction = GetRandomDirection();
                hit = Physics2D.Raycast(_first.CurrentPosition, (_hitAngle * InputMovementDirectionMethods.GetVector(direction)), 45.0f, LAYER_MASK);
            }
            newDirection = direction;
            return true;
        }
        return false;

    }
    private bool HitCollidedWithObstacle(RaycastHit2D _hit)
    {
        return _hit.collider != null && "Obstacle".Equals(_hit.collider.tag);
    }

    /// <summary>
    /// Idle is checked first, so a snake inside both the idle and aggressive ranges goes idle.
    /// </summary>
    public virtual bool CheckNewStateNodeReturnChanged()
    {
        if (CheckSwitchToIdleMode())
        {
            return true;
        }
        if (CheckSwitchToRetreatMode())
        {
            return true;
        }
        
        if (CheckSwitchToAgressiveMode())
        {
            return true;
        }
        return false;
    }

    protected virtual InputMovementDirection GetRandomDirection()
    {
        // Random.Range with int bounds excludes the upper bound, so this yields 0 to 3, the first
        // four enum values.
        return (InputMovementDirection) Random.Range(0, 4);
    }
    protected virtual bool CheckSwitchToRetreatMode()
    {
        float totalHealth = 0;
        float totalMaxHealth = 0;
        foreach (var _actor in snake.ActorsInSnake)
        {
            totalHealth += _actor.Model.CurrentHealth;
            totalMaxHealth += _actor.Model.MaxHealth;
        }
        // Compares summed health with summed maximum: actors at 30/100 and 10/100 give 0.2, which
        // triggers a retreat if the threshold is 0.25. With no actors, or a total maximum of zero,
        // the ratio is NaN and the comparison is false.
        if (totalHealth / totalMaxHealth < snake.BlackBoard.PersentageOfTotalHealthToBecomeRetreat)
        {
            snake.SetStateNode(new RetreatStateNode(snake, mainSnake));
            return true;
        }
        return false;
    }
    protected virtual bool CheckSwitchToIdleMode()
    {
        if (mainSnake.GetFirst() == null)
            return false;
        Vector2 position = snake.GetFirst().Value.WantedPosition + snake.GetCurrentDirection();
        Vector2 playerPosition = mainSnake.GetFirst().Value.WantedPosition;
        // The squared distance is compared directly, so the blackboard value is a squared
        // distance: 25 means closer than 5 units.
        if ((position - playerPosition).sqrMagnitude < snake.BlackBoard.AIDistanceToBecomeIDLE)
        {
            snake.SetStateNode(new IdleStateNode(snake, mainSnake));
            return true;
        }
        return false;
    }
    protected virtual bool CheckSwitchToAgressiveMode()
    {
        if (mainSnake.GetFirst() == null)
            return false;
        Vector2 position = snake.GetFirst().Value.WantedPosition + snake.GetCurrentDirection();
        Vector2 playerPosition = mainSnake.GetFirst().Value.WantedPosition;
        if ((position - playerPosition).sqrMagnitude < snake.BlackBoard.AIDistanceToBecomeAGGRESSIVE)
        {
            snake.SetStateNode(new AggressiveStateNode(snake, mainSnake));
            return true;
        }
        return false;
    }

    /// <summary>
    /// Treats a direction as blocked if either ray at ±25° around it reaches an Obstacle within 45
    /// units.
    /// </summary>
    protected bool HasHitCollider(BaseActor first, InputMovementDirection newDirection)
    {
        RaycastHit2D info = Physics2D.Raycast(first.CurrentPosition, (rightAngle * InputMovementDirectionMethods.GetVector(newDirection)), 45.0f, LAYER_MASK);
        if (HitCollidedWithObstacle(info))
        {
            return true;
        }
        info = Physics2D.Raycast(first.CurrentPosition, (leftAngle *InputMovementDirectionMethods.GetVector(newDirection)), 45.0f, LAYER_MASK);
        if (HitCollidedWithObstacle(info))
        {
            return true;
        }
        return false;
    }
}
