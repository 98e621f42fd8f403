/*
 * A tutorial step: runs its substeps in the order of SubSteps and tells TutorialManager when it is
 * done.
 */
using System;
using System.Collections.Generic;

public abstract class BaseTutorialStep
{
    protected List<BaseTutorialSubStep> SubSteps = new List<BaseTutorialSubStep>();
    private int current = -1;

    public bool IsComplited
    {
        get { return current >= SubSteps.Count; }
    }

    public void StartStep()
    {
        foreach (BaseTutorialSubStep subStep in SubSteps)
        {
            subStep.mainStep = this;
        }
        current = -1;
        SkipTutorialStep();
    }

    /// <summary>
    /// Moves on to the next substep, or ends the step after the last one.
    /// </summary>
    public void SkipTutorialStep()
    {
        current++;
        if (current < SubSteps.Count)
        {
            SubSteps[current].PrepareRequirements();
        }
        else
        {
            TutorialComplited();
        }
    }

    /// <summary>
    /// Places the step just before the substep of that type, so the next SkipTutorialStep runs it.
    /// </summary>
    public void GoToTutorialStep(Type _subStepType)
    {
        current = SubSteps.FindIndex(subStep => subStep.GetType() == _subStepType) - 1;
    }

    public virtual void TutorialComplited()
    {
        current = SubSteps.Count;
        TutorialManager.OnTutorialComplited(this);
    }
}
