/*
 * Points the overlay at the SelectCharacterPanel's CharacterLevelView. The press only detaches the
 * restart hook and completes, with no action on the panel. While it waits, closing the
 * SelectCharacterPanel sends the tutorial back to TutorialStep6Sub1_2 to pick the character again.
 * A missing panel is logged and ends the main step.
 */
using System;
using System.Collections;
using UnityEngine;

public class TutorialStep6Sub2 : BaseTutorialSubStep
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
  /// Waits two frames so the restart runs after the close that triggered it. It then closes any
  /// overlay and calls GoToTutorialStep with TutorialStep6Sub1_2, followed by SkipTutorialStep.
  /// </summary>
  private IEnumerator RestartTutorInFewFrames()
  {
    yield return null;
    yield return null;
    TutorialPanel existPanel = ScreenController.Instance.GetExistPanel<TutorialPanel>();
    if (existPanel != null)
      existPanel.Close();
    this.mainStep.GoToTutorialStep(typeof (TutorialStep6Sub1_2));
    this.mainStep.SkipTutorialStep();
  }

  public override void ProcessSubStep()
  {
    // Init receives false here, where the button-driven substeps pass true.
    BaseTutorialSubStep.GetPanel().Init(this.panel.CharacterLevelView, new Callbacks.EmptyCallback(() => {
      this.panel.RemoveCloseAction(new Action(this.RestartTutorialStep));
      this.CompliteSubStep();
    }), ArrowPosition.Left, TutorialState.StateB, false, 0.2f, LocalizationProvider.GetString(StringKey.TUTORIAL_STEP6_SUB2_TEXT));
  }
}
