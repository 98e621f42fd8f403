/*
 * The parcel tutorial: the player opens the parcel in three presses, sees the reward and leaves
 * the parcel screen. Finishing starts TutorialStep5.
 */
public class TutorialStep4 : BaseTutorialStep
{
    public TutorialStep4()
    {
        SubSteps.Add(new TutorialStep4Sub3_1());
        SubSteps.Add(new TutorialStep4Sub3_2());
        SubSteps.Add(new TutorialStep4Sub3_3());
        SubSteps.Add(new TutorialStep4Sub4());
        SubSteps.Add(new TutorialStep4Sub5());
    }

    public override void TutorialComplited()
    {
        base.TutorialComplited();
        TutorialManager.StartTutorial(new TutorialStep5());
    }
}
