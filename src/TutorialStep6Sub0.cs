/*
 * Acts as the gate and intro for the character tutorial: if any character is already above level
 * 1, the whole step ends; otherwise a description is shown. On completion, a SelectCharacterPanel
 * on top jumps straight to TutorialStep6Sub2. Any other top screen closes every panel before the
 * normal completion.
 */
using UnityEngine;

public class TutorialStep6Sub0 : BaseTutorialSubStep
{
  public override void ProcessSubStep()
  {
    if (PlayerData.Instance.DataModel.Characters.HasCharacterMoreThanLevel1())
    {
      this.mainStep.TutorialComplited();
    }
    else
    {
      BaseTutorialSubStep.GetPanel().Init(LocalizationProvider.GetString(StringKey.TUTORIAL_STEP6_SUB1_DESCRIPTION), new Callbacks.EmptyCallback(this.CompliteSubStep), TutorialState.StateA);
    }
  }

  public override void CompliteSubStep()
  {
    if (ScreenController.Instance.GetTop().GetType() == typeof (SelectCharacterPanel))
    {
      this.mainStep.GoToTutorialStep(typeof (TutorialStep6Sub2));
      this.mainStep.SkipTutorialStep();
    }
    else
    {
      ScreenController.Instance.CloseAll();
      base.CompliteSubStep();
    }
  }
}
