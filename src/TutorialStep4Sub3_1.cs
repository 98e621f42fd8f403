/*
 * Points the tutorial overlay at the parcel panel's open button. The press shakes the parcel and
 * completes the substep. If no ParcelOpenPanel is open, it logs an error and calls
 * mainStep.TutorialComplited instead of showing anything.
 */
using System;
using UnityEngine;

public class TutorialStep4Sub3_1 : BaseTutorialSubStep
{
  private ParcelOpenPanel panel;

  public override void PrepareRequirements()
  {
    this.panel = ScreenController.Instance.GetExistPanel<ParcelOpenPanel>();
    if (this.panel == null)
    {
      Logger.Log(LogMode.Error, LoggerLogType.Tutorial, "No ParcelOpenPanel panel");
      this.mainStep.TutorialComplited();
    }
    else
    {
      // Hides the back button so the player cannot leave the parcel screen partway through;
      // TutorialStep4Sub5 turns it back on.
      this.panel.backButtonGO.SetActive(false);
      base.PrepareRequirements();
    }
  }

  public override void ProcessSubStep()
  {
    BaseTutorialSubStep.GetPanel().Init(this.panel.openParcelButton.gameObject, new Callbacks.EmptyCallback(() => {
      this.panel.ShakeParcel();
      this.CompliteSubStep();
    }), ArrowPosition.Top, TutorialState.StateA, true, 0.2f, LocalizationProvider.GetString(StringKey.TUTORIAL_STEP4_SUB3_1_TEXT));
  }
}
