using UnityEngine;

public class SBGameInit : StateMachineBehaviour
{

	public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
	}
	// OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		// Clears the trigger so a leftover "GameStart" cannot fire the transition again later.
		animator.ResetTrigger("GameStart");	
	}
	
}
