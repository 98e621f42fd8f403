/// <summary>
/// Shows a localized description with no target control and completes when the overlay's callback
/// fires.
/// </summary>
public class TutorialStep4Sub4 : BaseTutorialSubStep
{
  public override void ProcessSubStep()
  {
    BaseTutorialSubStep.GetPanel().Init(LocalizationProvider.GetString(StringKey.TUTORIAL_STEP4_SUB4_DESCRIPTION), new Callbacks.EmptyCallback(this.CompliteSubStep), TutorialState.StateA);
  }
}
