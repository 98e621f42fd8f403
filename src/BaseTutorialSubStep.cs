/*
 * One substep of a tutorial step: it checks what it needs, shows the overlay and, once the player
 * has done what it asks, hands on to the next substep of its main step.
 */
public abstract class BaseTutorialSubStep
{
    public BaseTutorialStep mainStep;

    public virtual void PrepareRequirements()
    {
        ProcessSubStep();
    }

    public abstract void ProcessSubStep();

    public virtual void CompliteSubStep()
    {
        mainStep.SkipTutorialStep();
    }

    public static TutorialPanel GetPanel()
    {
        return ScreenController.Instance.Show<TutorialPanel>(false);
    }
}
