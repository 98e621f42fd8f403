/*
 * Pages the CharacterInventoryPanel to its last page and points the overlay at
 * CorrectActorToSelect. The press calls OnCharacterClick and completes. TutorialStep6Sub2 and
 * TutorialStep6Sub3 then require a SelectCharacterPanel and return here if it closes.
 */
using System;
using UnityEngine;

public class TutorialStep6Sub1_2 : BaseTutorialSubStep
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
      // The revive subscription runs only when the owning step is a TutorialStep5; under
      // TutorialStep6 this branch is skipped.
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
    }), ArrowPosition.Top, TutorialState.StateB, true, 0.2f, LocalizationProvider.GetString(StringKey.TUTORIAL_STEP6_SUB1_2_TEXT));
  }
}
