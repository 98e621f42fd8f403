/// <summary>
/// Calls CheckToSendTutorialEvent with tutorial_upgraded, then shows a localized description and
/// completes on the overlay's callback.
/// </summary>
public class TutorialStep6Sub7 : BaseTutorialSubStep
{
  public override void ProcessSubStep()
  {
    TutorialManager.CheckToSendTutorialEvent("tutorial_upgraded");
    BaseTutorialSubStep.GetPanel().Init(LocalizationProvider.GetString(StringKey.TUTORIAL_STEP6_SUB7_DESCRIPTION), new Callbacks.EmptyCallback(this.CompliteSubStep), TutorialState.StateA);
  }
}
