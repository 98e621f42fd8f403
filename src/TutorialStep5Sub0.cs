/// <summary>
/// Acts as the gate for the revive step: a dead AARAV_BARISTA moves on via SkipTutorialStep, and
/// otherwise the whole step ends.
/// </summary>
public class TutorialStep5Sub0 : BaseTutorialSubStep
{
  public override void PrepareRequirements()
  {
    if (PlayerData.Instance.DataModel.Characters.GetCharacterById("AARAV_BARISTA").IsDead())
      this.mainStep.SkipTutorialStep();
    else
      this.mainStep.TutorialComplited();
  }

  public override void ProcessSubStep()
  {
  }
}
