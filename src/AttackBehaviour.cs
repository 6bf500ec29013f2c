/*
 * Attack animation state: eventStrikeTiming fires once per entry when the state's normalized time
 * reaches hitTiming, and OnBeginAttack and OnEndAttack are sent up the animator's object hierarchy
 * with no receiver required.
 */
using UnityEngine;
using System;

public class AttackBehaviour : AnimationBehaviour
{
    public event System.Action eventStrikeTiming;
    /// <summary>
    /// In normalized state time: 0.4 fires 40% of the way through the first loop.
    /// </summary>
    public float hitTiming;
    bool hitTriggered = false;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        base.OnStateEnter(animator, stateInfo, layerIndex);
        animator.gameObject.SendMessageUpwards("OnBeginAttack",SendMessageOptions.DontRequireReceiver);
        // Reset on every entry, so a re-entered attack strikes again.
        hitTriggered = false;
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo,int layerIndex)
    {
        base.OnStateExit(animator,stateInfo,layerIndex);
        // An attack left before hitTiming sends no OnEndAttack, matching a strike that never
        // fired.
        if(stateInfo.normalizedTime > hitTiming)
        {
            animator.gameObject.SendMessageUpwards("OnEndAttack",SendMessageOptions.DontRequireReceiver);
        }
    }

    override public void OnStateUpdate(Animator animator,AnimatorStateInfo stateInfo,int layerIndex)
    {
        base.OnStateUpdate(animator,stateInfo,layerIndex);
        if(stateInfo.normalizedTime >= hitTiming && ! hitTriggered)
        {
            if(eventStrikeTiming != null)
            {
                eventStrikeTiming();
            }
            hitTriggered = true;
        }
    }

    override public void OnStateMachineEnter(Animator animator,int stateMachinePathHash)
    {
        base.OnStateMachineEnter(animator,stateMachinePathHash);
    }

    override public void OnStateMachineExit(Animator animator, int stateMachinePathHash)
    {
        base.OnStateMachineExit(animator, stateMachinePathHash);
    }
}
