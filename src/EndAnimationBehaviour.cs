/*
 * Zeroes the animator's "speed" float whenever a state using this behaviour is entered.
 */
using UnityEngine;

public class EndAnimationBehaviour : AnimationBehaviour
{
   public override void OnStateEnter(Animator animator,AnimatorStateInfo stateInfo,int layerIndex)
    {
        animator.SetFloat("speed", 0);
    }
}
