/*
 * Points the overlay at CharacterLevelView again. This press detaches the restart hook, calls
 * OnGetInfoClicked and completes; the substeps that follow require a CharacterDetailInfoPanel.
 * Closing the SelectCharacterPanel first restarts at TutorialStep6Sub1_2, as in TutorialStep6Sub2.
 * A missing panel ends the main step.
 */
using System;
using System.Collections;
using UnityEngine;

public class TutorialStep6Sub3 : BaseTutorialSubStep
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
    BaseTutorialSubStep.GetPanel().Init(this.panel.CharacterLevelView, new Callbacks.EmptyCallback(() => {
      // Delegates to the same method on the same instance compare equal, so this new delegate
      // removes the one added in PrepareRequirements. Any later close then no longer restarts the
      // step.
      this.panel.RemoveCloseAction(new Action(this.RestartTutorialStep));
      this.panel.OnGetInfoClicked();
      this.CompliteSubStep();
    }), ArrowPosition.Left, TutorialState.StateB, false, 0.2f, LocalizationProvider.GetString(StringKey.TUTORIAL_STEP6_SUB3_TEXT));
  }
}
