/*
 * Highlights the CharacterDetailInfoPanel's JobGO with a left arrow and text. The press only
 * completes the substep, with no action on the panel. A missing detail panel is logged and ends
 * the main step.
 */
using System;

public class TutorialStep6Sub4_1 : BaseTutorialSubStep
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
    BaseTutorialSubStep.GetPanel().Init(this.panel.JobGO, new Callbacks.EmptyCallback(this.CompliteSubStep), ArrowPosition.Left, TutorialState.StateA, false, 0.2f, LocalizationProvider.GetString(StringKey.TUTORIAL_STEP6_SUB4_1_TEXT));
  }
}
