/// <summary>
/// Shows a localized step 6 description without a target and completes on the overlay's callback.
/// </summary>
public class TutorialStep6Sub4 : BaseTutorialSubStep
{
  public override void ProcessSubStep()
  {
    BaseTutorialSubStep.GetPanel().Init(LocalizationProvider.GetString(StringKey.TUTORIAL_STEP6_SUB4_TEXT), new Callbacks.EmptyCallback(this.CompliteSubStep), TutorialState.StateA);
  }
}
