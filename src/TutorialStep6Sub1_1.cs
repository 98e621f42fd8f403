/*
 * Scrolls the city map toward HomeRect and points the overlay there, with step 6 text. The press
 * opens the inventory via OnInventoryButtonClicked and completes the substep. A missing
 * CityMapPanel is logged and ends the main step.
 */
using System;
using UnityEngine;

public class TutorialStep6Sub1_1 : BaseTutorialSubStep
{
  private CityMapPanel cityMap;

  public override void PrepareRequirements()
  {
    // Finds an already open CityMapPanel. Unity's equality in the check below also treats a
    // destroyed panel as missing.
    this.cityMap = ScreenController.Instance.GetExistPanel<CityMapPanel>();
    if (this.cityMap == null)
    {
      Logger.Log(LogMode.Error, LoggerLogType.Tutorial, "No city map panel");
      this.mainStep.TutorialComplited();
    }
    else
    {
      this.cityMap.MoveToTarget(this.cityMap.HomeRect);
      base.PrepareRequirements();
    }
  }

  public override void ProcessSubStep()
  {
    BaseTutorialSubStep.GetPanel().Init(this.cityMap.HomeRect.gameObject, new Callbacks.EmptyCallback(() => {
      this.cityMap.OnInventoryButtonClicked();
      this.CompliteSubStep();
    }), ArrowPosition.Top, TutorialState.StateA, true, 0.2f, LocalizationProvider.GetString(StringKey.TUTORIAL_STEP6_SUB1_1_TEXT));
  }
}
