/*
 * Points the overlay at StatLevel1GO on the CharacterDetailInfoPanel with a CenterTop arrow; the
 * callback only completes the substep. If the panel is not open, the error is logged and the main
 * step ends instead.
 */
using System;

public class TutorialStep6Sub4_3 : BaseTutorialSubStep
{
  private CharacterDetailInfoPanel panel;

  public override void PrepareRequirements()
  {
    this.panel = ScreenController.Instance.GetExistPanel<CharacterDetailInfoPanel>();
    if (this.panel == null)
    {
      Logger.Log(LogMode.Error, LoggerLogType.Tutorial, "No CharacterDetailInfoPanel panel");
      this.mainStep.TutorialComplited();
    }
    else
      base.PrepareRequirements();
  }

  public override void ProcessSubStep()
  {
    BaseTutorialSubStep.GetPanel().Init(this.panel.StatLevel1GO, new Callbacks.EmptyCallback(this.CompliteSubStep), ArrowPosition.CenterTop, TutorialState.StateA, false, 0.2f, LocalizationProvider.GetString(StringKey.TUTORIAL_STEP6_SUB4_3_TEXT));
  }
}
