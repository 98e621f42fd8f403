/*
 * An Animator state behaviour that calls back the object that hooked it when its state is entered
 * and left.
 */
using UnityEngine;

public class StateMachineBehaviourCallback : StateMachineBehaviour
{
    public Callbacks.EmptyCallback OnEnterCallback;
    public Callbacks.EmptyCallback OnExitCallback;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (OnEnterCallback != null)
        {
            OnEnterCallback();
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (OnExitCallback != null)
        {
            OnExitCallback();
        }
    }
}
