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
    TutorialPanel panel = BaseTutorialSubStep.GetPanel();
    GameObject buttonOk = this.panel.ButtonOK;
    Callbacks.EmptyCallback emptyCallback = new Callbacks.EmptyCallback(() => {
      this.panel.OnOk();
      this.CompliteSubStep();
    });
    ArrowPosition arrowPosition = ArrowPosition.Top;
    TutorialState tutorialState = TutorialState.StateB;
    string tutorialStep66Text = LocalizationProvider.GetString(StringKey.TUTORIAL_STEP6_SUB6_TEXT);
    panel.Init(buttonOk, emptyCallback, arrowPosition, tutorialState, true, 0.2f, tutorialStep66Text);
  }
}
