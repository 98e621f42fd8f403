/*
 * The third parcel press shakes the parcel and moves both the parcel and its foreground to
 * ParcelItemsAdded. It then shows the tutorial rewards and saves player data. Completion does not
 * happen on the press; it is chained through OnRewardShowed to the closing of an
 * ActorDublicatePanel. A missing ParcelOpenPanel is logged and ends the main step.
 */
using System;
using UnityEngine;

public class TutorialStep4Sub3_3 : BaseTutorialSubStep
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
      base.PrepareRequirements();
  }

  public override void ProcessSubStep()
  {
    BaseTutorialSubStep.GetPanel().Init(this.panel.openParcelButton.gameObject, new Callbacks.EmptyCallback(() => {
      this.panel.ShakeParcel();
      this.panel.SetParcelState(ParcelOpenState.ParcelItemsAdded);
      this.panel.SetParcelForegroundState(ParcelOpenState.ParcelItemsAdded);
      // OnRewardShowed is passed as the callback to ShowTutorialRewards, so CompliteSubStep is
      // wired from there rather than called in this lambda.
      this.panel.ShowTutorialRewards(new Callbacks.EmptyCallback(this.OnRewardShowed));
      PlayerData.Instance.SaveAll();
    }), ArrowPosition.Top, TutorialState.StateA, true, 0.2f, LocalizationProvider.GetString(StringKey.TUTORIAL_STEP4_SUB3_3_TEXT));
  }

  /// <summary>
  /// Expects an ActorDublicatePanel to be open. It makes that panel's OK button non-interactable
  /// and registers CompliteSubStep as a close action, so the substep finishes only when that panel
  /// closes.
  /// </summary>
  private void OnRewardShowed()
  {
    ActorDublicatePanel existPanel = ScreenController.Instance.GetExistPanel<ActorDublicatePanel>();
    existPanel.OkButton.interactable = false;
    existPanel.AddCloseActions(new Action(this.CompliteSubStep));
  }
}
