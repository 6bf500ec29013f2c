/*
 * Resets the per-level kill counter when the next-level state is entered and clears the
 * ToNextLevel trigger when it exits.
 */
using UnityEngine;

namespace GameSystem.Singleplay
{
	public class SBToNextLevel : StateMachineBehaviour
	{
		public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			GameModeSingleplay.Instance.GotoNextLevel();
		}
		
		public override void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			animator.ResetTrigger("ToNextLevel");
		}
		
	}
}
