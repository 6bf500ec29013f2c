/*
 * Initializes the single-player level when the state is entered and clears the LevelStart trigger
 * on exit.
 */
using UnityEngine;

namespace GameSystem.Singleplay
{
	public class SBInitLevel : StateMachineBehaviour
	{
		public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			GameModeSingleplay.Instance.InitLevel();
		}
		
		override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) 
		{
			// Any LevelStart trigger still pending at exit is discarded rather than left set.
			animator.ResetTrigger("LevelStart");
		}

	}
}
