/*
 * Points the overlay at the parcel open button again. The press shakes the parcel, switches it to
 * the ContainerAdded state and completes the substep. A missing ParcelOpenPanel is logged and ends
 * the main step. Unlike TutorialStep4Sub3_1, it leaves the back button as it is.
 */
using System;
using UnityEngine;

public class TutorialStep4Sub3_2 : BaseTutorialSubStep
{
  private ParcelOpenPanel panel;

  public override void PrepareRequirements()
  {
    this.panel = ScreenController.Instance.GetExistPanel<ParcelOpenPanel>();
    // Unity's equality in this check also treats a destroyed panel as missing.
    if (this.panel == null)
    {
      Logger.Log(LogMode.Error, LoggerLogType.Tutorial, "No ParcelOpenPanel panel");
      this.mainStep.TutorialComplited();
    }
    else
      base.PrepareRequirements();
  }

  public override void ProcessSubStep()
  {
    BaseTutorialSubStep.GetPanel().Init(this.panel.openParcelButton.gameObject, new Callbacks.EmptyCallback(() => {
      this.panel.ShakeParcel();
      this.panel.SetParcelState(ParcelOpenState.ContainerAdded);
      this.CompliteSubStep();
    }), ArrowPosition.Top, TutorialState.StateA, true, 0.2f, LocalizationProvider.GetString(StringKey.TUTORIAL_STEP4_SUB3_2_TEXT));
  }
}
