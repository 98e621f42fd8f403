/*
 * Runs the revive tutorial. The constructor fixes the substep list as Sub0 through Sub4. The step
 * also watches the chosen character's state, so any change to a living state ends the step,
 * whichever path caused it. Finishing removes that watcher and starts TutorialStep6.
 */
using System;
using UnityEngine;

public class TutorialStep5 : BaseTutorialStep
{
  private CharacterInventoryPanel panelToUse;

  public TutorialStep5()
  {
    this.SubSteps.Add(new TutorialStep5Sub0());
    this.SubSteps.Add(new TutorialStep5Sub1());
    this.SubSteps.Add(new TutorialStep5Sub2());
    this.SubSteps.Add(new TutorialStep5Sub3());
    this.SubSteps.Add(new TutorialStep5Sub4());
  }

  public override void TutorialComplited()
  {
    base.TutorialComplited();
    this.UnassignToCharacterBeenRevived();
    TutorialManager.StartTutorial(new TutorialStep6());
  }

  public void AssignToCharacterBeenRevived(CharacterInventoryPanel _panelToUse)
  {
    // A return to TutorialStep5Sub2 assigns again; the earlier watcher goes first so the step ends once.
    this.UnassignToCharacterBeenRevived();
    this.panelToUse = _panelToUse;
    this.panelToUse.CorrectActorToSelect.CharacterStateChanged += new Action<ArenaCharacterView.ArenaCharacterViewState>(this.OnChracterBeenRevived);
  }

  public void UnassignToCharacterBeenRevived()
  {
    // panelToUse stays null if TutorialStep5Sub2 never subscribed, for example when
    // TutorialStep5Sub0 ends the step because the character is alive. In that case there is
    // nothing to remove.
    if (this.panelToUse == null)
      return;
    this.panelToUse.CorrectActorToSelect.CharacterStateChanged -= new Action<ArenaCharacterView.ArenaCharacterViewState>(this.OnChracterBeenRevived);
  }

  private void OnChracterBeenRevived(
    ArenaCharacterView.ArenaCharacterViewState newState)
  {
    // Locked and Dead are ignored. Any other new state closes the tutorial overlay if it is on
    // top, closes any SelectCharacterPanel, sends the event and completes the step.
    if (newState == ArenaCharacterView.ArenaCharacterViewState.Locked || newState == ArenaCharacterView.ArenaCharacterViewState.Dead)
      return;
    BasePanel top = ScreenController.Instance.GetTop();
    if (top.GetType() == typeof (TutorialPanel))
      top.Close();
    SelectCharacterPanel existPanel = ScreenController.Instance.GetExistPanel<SelectCharacterPanel>();
    if (existPanel != null)
      existPanel.Close();
    TutorialManager.CheckToSendTutorialEvent("tutorial_revive_waited");
    this.TutorialComplited();
  }
}
