/*
 * Idle mood: only the shared avoidance and mood checks run, and it never replaces itself with a
 * fresh idle node.
 */
using UnityEngine;
public class IdleStateNode : BaseSnakeStateMode
{
    public IdleStateNode(AISnake _snake, Snake _mainSnake) : base(_snake, _mainSnake) { }

    public override bool HalfTileDistancePassedReturnTrueIfCanNotContinue()
    {
        if (base.HalfTileDistancePassedReturnTrueIfCanNotContinue())
            return true;
        
        return false;
    }

    protected override bool CheckSwitchToIdleMode()
    {
        return false;
    }
}
