/*
 * On state entry, prepares a test player manager if none exists, then starts the game.
 */
using UnityEngine;
using GameSystem;

public class LoadUISceneBehaviour : StateMachineBehaviour {

	public override void OnStateEnter( Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		GameRoot.Instance.LoadUIScene();
	}
}
