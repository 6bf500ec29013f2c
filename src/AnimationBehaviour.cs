/*
 * Animation state behaviour whose state callbacks defer to Unity's base implementation; the only
 * addition is eventStateExit, raised whenever the animator leaves the state.
 */
using UnityEngine;
using System;

public class AnimationBehaviour : StateMachineBehaviour
{
    public event Action eventStateExit;
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
    }
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateExit(animator, stateInfo, layerIndex);
        // Handlers run after the base exit handling, and nothing is raised while no handler is
        // subscribed.
        if (eventStateExit != null)
        {
            eventStateExit();
        }
    }
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateUpdate(animator, stateInfo, layerIndex);
    }
    override public void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
    {
        base.OnStateMachineEnter(animator, stateMachinePathHash);
    }
    override public void OnStateMachineExit(Animator animator, int stateMachinePathHash)
    {
        base.OnStateMachineExit(animator, stateMachinePathHash);
    }
}
