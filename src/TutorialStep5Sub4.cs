using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Final revive substep on the SelectDeathTicketPanel. The ticket button is disabled and relabelled
/// as free, and the overlay's press revives the character through characterModel.Resurrect instead.
/// Closing the panel first restarts the tutorial at TutorialStep5Sub2, as in TutorialStep5Sub3.
/// Completion sends the revive event, saves, drops TutorialStep5's revive watcher and finishes at
/// the end of the frame.
/// </summary>
public class TutorialStep5Sub4 : BaseTutorialSubStep
{
  private SelectDeathTicketPanel panel;

  public override void PrepareRequirements()
  {
    this.panel = ScreenController.Instance.GetExistPanel<SelectDeathTicketPanel>();
    if (this.panel == null)
    {
      Logger.Log(LogMode.Error, LoggerLogType.Tutorial, "No SelectDeathTicketPanel panel");
      this.mainStep.TutorialComplited();
    }
    else
    {
      this.panel.TicketButton.enabled = false;
      this.panel.TicketButton.UpdateLabel(LocalizationProvider.GetString(StringKey.TUTORIAL_STEP5_SUB4_BUTTON_TEXT_FREE));
      this.panel.AddCloseActions(new Action(this.RestartTutorialStep));
      base.PrepareRequirements();
    }
  }

  private void RestartTutorialStep()
  {
    MainController.Instance.StartCoroutine(this.RestartTutorInFewFrames());
  }

  private IEnumerator RestartTutorInFewFrames()
  {
    yield return null;
    yield return null;
    if (this.mainStep.IsComplited)
      yield break;
    TutorialPanel existPanel = ScreenController.Instance.GetExistPanel<TutorialPanel>();
    if (existPanel != null)
      existPanel.Close();
    this.mainStep.GoToTutorialStep(typeof (TutorialStep5Sub2));
    this.mainStep.SkipTutorialStep();
  }

  public override void ProcessSubStep()
  {
    BaseTutorialSubStep.GetPanel().Init(this.panel.TicketButton.gameObject, new Callbacks.EmptyCallback(() => {
      // Detached before reviving, so a later close of this panel no longer sends the player back
      // to TutorialStep5Sub2.
      this.panel.RemoveCloseAction(new Action(this.RestartTutorialStep));
      this.panel.characterModel.Resurrect();
      this.CompliteSubStep();
    }), ArrowPosition.Top, TutorialState.StateB, true, 0.2f, LocalizationProvider.GetString(StringKey.TUTORIAL_STEP5_SUB4_TEXT));
  }

  public override void CompliteSubStep()
  {
    TutorialManager.CheckToSendTutorialEvent("tutorial_revived");
    PlayerData.Instance.SaveAll();
    ((TutorialStep5) this.mainStep).UnassignToCharacterBeenRevived();
    MainController.Instance.StartCoroutine(this.CompliteInTime());
  }

  /// <summary>
  /// Base completion waits for WaitForEndOfFrame on MainController's coroutine, so it runs after
  /// the current frame's rendering rather than inside the button callback.
  /// </summary>
  private IEnumerator CompliteInTime()
  {
    yield return new WaitForEndOfFrame();
    base.CompliteSubStep();
  }
}
