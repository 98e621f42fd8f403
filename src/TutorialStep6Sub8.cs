/*
 * The closing substep of TutorialStep6: it ends the step.
 */
public class TutorialStep6Sub8 : BaseTutorialSubStep
{
    public override void ProcessSubStep()
    {
        mainStep.TutorialComplited();
    }
}
