/*
 * The AI snake's mood thresholds. The distances are squared: 25 means closer than 5 units.
 */
using System;

[Serializable]
public class AISnakeBlackBoard
{
    public float AIDistanceToBecomeIDLE;
    public float AIDistanceToBecomeAGGRESSIVE;
    public float PersentageOfTotalHealthToBecomeRetreat;
}
