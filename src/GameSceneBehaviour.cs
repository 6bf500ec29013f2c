/*
 * Animator state behaviour whose state-entry hook is left empty and does nothing.
 */
using UnityEngine;

public class GameSceneBehaviour : StateMachineBehaviour {

	public override void OnStateEnter( Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
	}
}
