/*
 * Makes the parcel panel's back button visible again and points the overlay at it, with empty
 * text. The press closes the ParcelOpenPanel and completes the substep. Without that panel, the
 * error is logged and the main step ends.
 */
using System;
using UnityEngine;

public class TutorialStep4Sub5 : BaseTutorialSubStep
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
      this.panel.backButtonGO.SetActive(true);
      base.PrepareRequirements();
    }
  }

  public override void ProcessSubStep()
  {
    BaseTutorialSubStep.GetPanel().Init(this.panel.backButtonGO, new Callbacks.EmptyCallback(() => {
      this.panel.Close();
      this.CompliteSubStep();
    }), ArrowPosition.Bottom, TutorialState.StateA, true, 0.2f, string.Empty);
  }
}
