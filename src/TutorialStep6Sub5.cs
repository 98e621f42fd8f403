/*
 * Points the overlay at the detail panel's UpgradeButtonGO. The press calls OnUpgradeClick and
 * completes the substep. TutorialStep6Sub6, next in TutorialStep6's list, then requires a
 * ConfirmPopupPanel on top. A missing CharacterDetailInfoPanel is logged and ends the main step.
 */
using System;
using UnityEngine;

public class TutorialStep6Sub5 : BaseTutorialSubStep
{
  private CharacterDetailInfoPanel panel;

  public override void PrepareRequirements()
  {
    // Finds the panel by type among open panels, not by its position on top.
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
    BaseTutorialSubStep.GetPanel().Init(this.panel.UpgradeButtonGO, new Callbacks.EmptyCallback(() => {
      this.panel.OnUpgradeClick();
      this.CompliteSubStep();
    }), ArrowPosition.Top, TutorialState.StateB, true, 0.2f, LocalizationProvider.GetString(StringKey.TUTORIAL_STEP6_SUB5_TEXT));
  }
}
