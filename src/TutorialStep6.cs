/// <summary>
/// Builds the character tutorial as thirteen substeps in a fixed list order. The list starts with a
/// gate, then opening the inventory and selecting a character. It continues through the level view,
/// items on the detail panel, and the upgrade with its confirmation. It ends with
/// TutorialStep6Sub7's message and TutorialStep6Sub8.
/// </summary>
public class TutorialStep6 : BaseTutorialStep
{
  public TutorialStep6()
  {
    this.SubSteps.Add(new TutorialStep6Sub0());
    this.SubSteps.Add(new TutorialStep6Sub1_1());
    this.SubSteps.Add(new TutorialStep6Sub1_2());
    this.SubSteps.Add(new TutorialStep6Sub2());
    this.SubSteps.Add(new TutorialStep6Sub3());
    this.SubSteps.Add(new TutorialStep6Sub4());
    this.SubSteps.Add(new TutorialStep6Sub4_1());
    this.SubSteps.Add(new TutorialStep6Sub4_2());
    this.SubSteps.Add(new TutorialStep6Sub4_3());
    this.SubSteps.Add(new TutorialStep6Sub5());
    this.SubSteps.Add(new TutorialStep6Sub6());
    this.SubSteps.Add(new TutorialStep6Sub7());
    this.SubSteps.Add(new TutorialStep6Sub8());
  }
}
