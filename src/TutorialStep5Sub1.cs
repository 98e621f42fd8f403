/*
 * Scrolls the city map toward its home area and points the overlay at HomeRect. The press opens
 * the inventory through the map's OnInventoryButtonClicked and completes the substep. A missing
 * CityMapPanel is logged and ends the main step.
 */
using System;
using UnityEngine;

public class TutorialStep5Sub1 : BaseTutorialSubStep
{
  private CityMapPanel cityMap;

  public override void PrepareRequirements()
  {
    this.cityMap = ScreenController.Instance.GetExistPanel<CityMapPanel>();
    if (this.cityMap == null)
    {
      Logger.Log(LogMode.Error, LoggerLogType.Tutorial, "No city map panel");
      this.mainStep.TutorialComplited();
    }
    else
    {
      // Runs before base.PrepareRequirements, so the map has already been moved toward HomeRect
      // when the overlay is set up.
      this.cityMap.MoveToTarget(this.cityMap.HomeRect);
      base.PrepareRequirements();
    }
  }

  public override void ProcessSubStep()
  {
    BaseTutorialSubStep.GetPanel().Init(this.cityMap.HomeRect.gameObject, new Callbacks.EmptyCallback(() => {
      this.cityMap.OnInventoryButtonClicked();
      this.CompliteSubStep();
    }), ArrowPosition.Top, TutorialState.StateA, true, 0.2f, LocalizationProvider.GetString(StringKey.TUTORIAL_STEP5_SUB1_TEXT));
  }
}
