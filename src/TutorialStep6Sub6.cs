/*
 * Requires the top panel to be exactly a ConfirmPopupPanel and points the overlay at its OK
 * button. The press calls OnOk and completes. Any other top panel is logged as an error and ends
 * the main step.
 */
using UnityEngine;

public class TutorialStep6Sub6 : BaseTutorialSubStep
{
  private ConfirmPopupPanel panel;

  public override void PrepareRequirements()
  {
    BasePanel top = ScreenController.Instance.GetTop();
    // This is an exact type comparison, so a subclass of ConfirmPopupPanel on top would also fail
    // the check.
    if (top.GetType() != typeof (ConfirmPopupPanel))
    {
      Logger.Log(LogMode.Error, LoggerLogType.Tutorial, "No ConfirmPopupPanel panel");
      this.mainStep.TutorialComplited();
    }
    else
    {
      this.panel = (ConfirmPopupPanel) top;
      base.PrepareRequirements();
    }
  }

  public override void ProcessSubStep()
  {
    BaseTutorialSubStep.GetPanel().Init(this.panel.ButtonOK, new Callbacks.EmptyCallback(() => {
      this.panel.OnOk();
      this.CompliteSubStep();
    }), ArrowPosition.Top, TutorialState.StateB, true, 0.2f, LocalizationProvider.GetString(StringKey.TUTORIAL_STEP6_SUB6_TEXT));
  }
}
