/*
 * Points the overlay at the inventory's CorrectActorToSelect; the press calls its OnCharacterClick
 * and completes. Preparation pages the CharacterInventoryPanel to its last page. When the owning
 * step is TutorialStep5, it also registers the panel so that step ends as soon as that character
 * leaves the Locked and Dead states. A missing inventory panel ends the main step.
 */
using System;
using UnityEngine;

public class TutorialStep5Sub2 : BaseTutorialSubStep
{
  private CharacterInventoryPanel panel;

  public override void PrepareRequirements()
  {
    this.panel = ScreenController.Instance.GetExistPanel<CharacterInventoryPanel>();
    if (this.panel == null)
    {
      Logger.Log(LogMode.Error, LoggerLogType.Tutorial, "No CharacterInventoryPanel panel");
      this.mainStep.TutorialComplited();
    }
    else
    {
      this.panel.MoveToLastPage();
      // The type check limits the subscription to TutorialStep5; under any other owning step this
      // branch is skipped.
      if (this.mainStep is TutorialStep5)
        ((TutorialStep5) this.mainStep).AssignToCharacterBeenRevived(this.panel);
      base.PrepareRequirements();
    }
  }

  public override void ProcessSubStep()
  {
    BaseTutorialSubStep.GetPanel().Init(this.panel.CorrectActorToSelect.gameObject, new Callbacks.EmptyCallback(() => {
      this.panel.CorrectActorToSelect.OnCharacterClick();
      this.CompliteSubStep();
    }), ArrowPosition.Top, TutorialState.StateB, true, 0.2f, LocalizationProvider.GetString(StringKey.TUTORIAL_STEP5_SUB2_TEXT));
  }
}
