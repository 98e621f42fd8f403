/*
 * Follows the same pattern for RarityGO with a right arrow: the overlay points at it on the
 * CharacterDetailInfoPanel, and its callback only completes the substep. Without that panel, the
 * error is logged and the main step ends.
 */
using System;

public class TutorialStep6Sub4_2 : BaseTutorialSubStep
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
    BaseTutorialSubStep.GetPanel().Init(this.panel.RarityGO, new Callbacks.EmptyCallback(this.CompliteSubStep), ArrowPosition.Right, TutorialState.StateA, false, 0.2f, LocalizationProvider.GetString(StringKey.TUTORIAL_STEP6_SUB4_2_TEXT));
  }
}
