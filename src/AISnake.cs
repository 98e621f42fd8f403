/*
 * A snake steered by its moods, starting idle. Each frame its head moves along its forward
 * direction at its model's speed. Each time the head passes half a tile, the spot it reached
 * becomes its wanted position and the current mood is asked, which may turn the head or replace
 * the mood. Only the head moves here.
 */
using UnityEngine;

public class AISnake : Snake
{
    private const float HALF_TILE_DISTANCE = 0.5f;

    [SerializeField]
    private Snake mainSnake;
    [SerializeField]
    private AISnakeBlackBoard blackBoard = new AISnakeBlackBoard();

    private IStateNode stateNode;
    private float distancePassed;

    public AISnakeBlackBoard BlackBoard { get { return blackBoard; } }

    private void Start()
    {
        stateNode = new IdleStateNode(this, mainSnake);
    }

    private void Update()
    {
        if (GetFirst() == null)
            return;
        BaseActor first = GetFirst().Value;
        float distance = first.Model.Speed * Time.deltaTime;
        first.CurrentPosition += first.ForwardDirection * distance;
        distancePassed += distance;
        if (distancePassed < HALF_TILE_DISTANCE)
            return;
        distancePassed -= HALF_TILE_DISTANCE;
        first.WantedPosition = first.CurrentPosition;
        stateNode.HalfTileDistancePassedReturnTrueIfCanNotContinue();
    }

    public void OnInputUpdated(InputMovementDirection _direction)
    {
        GetFirst().Value.ForwardDirection = _direction.GetVector();
    }

    public Vector2 GetCurrentDirection()
    {
        return GetFirst().Value.ForwardDirection;
    }

    public void SetStateNode(IStateNode _stateNode)
    {
        stateNode = _stateNode;
    }
}
