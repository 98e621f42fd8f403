/*
 * Adds nothing to StateMachineBehaviourCallback; all of its behaviour is inherited.
 */
using UnityEngine;
public class StateCallbackAddDublicates : StateMachineBehaviourCallback
{
}
