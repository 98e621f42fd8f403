/*
 * Points the overlay at the SelectCharacterPanel's resurrect button. The press detaches the
 * restart hook, calls OnUseDeathTicketButtonClick and completes. While the substep waits, closing
 * the SelectCharacterPanel sends the tutorial back to TutorialStep5Sub2. Without the panel, the
 * main step ends.
 */
using System;
using System.Collections;
using UnityEngine;

public class TutorialStep5Sub3 : BaseTutorialSubStep
{
  private SelectCharacterPanel panel;

  public override void PrepareRequirements()
  {
    this.panel = ScreenController.Instance.GetExistPanel<SelectCharacterPanel>();
    if (this.panel == null)
    {
      Logger.Log(LogMode.Error, LoggerLogType.Tutorial, "No SelectCharacterPanel panel");
      this.mainStep.TutorialComplited();
    }
    else
    {
      this.panel.AddCloseActions(new Action(this.RestartTutorialStep));
      base.PrepareRequirements();
    }
  }

  private void RestartTutorialStep()
  {
    MainController.Instance.StartCoroutine(this.RestartTutorInFewFrames());
  }

  /// <summary>
  /// Waits two frames so the restart runs after the close that triggered it rather than inside it.
  /// Unless the step has ended by then, it closes any tutorial overlay and calls GoToTutorialStep
  /// with TutorialStep5Sub2, followed by SkipTutorialStep.
  /// </summary>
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
    BaseTutorialSubStep.GetPanel().Init(this.panel.ResurectButtonGo, new Callbacks.EmptyCallback(() => {
      // A new delegate to the same method on the same instance compares equal to the one added in
      // PrepareRequirements, which lets it be removed. After removal, a later close no longer
      // restarts the step.
      this.panel.RemoveCloseAction(new Action(this.RestartTutorialStep));
      this.panel.OnUseDeathTicketButtonClick();
      this.CompliteSubStep();
    }), ArrowPosition.Top, TutorialState.StateB, true, 0.2f, LocalizationProvider.GetString(StringKey.TUTORIAL_STEP5_SUB3_TEXT));
  }
}
