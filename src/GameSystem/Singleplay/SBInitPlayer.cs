/*
 * Runs single-player player setup, which also calls LevelStart, when its state is entered.
 */
using UnityEngine;

namespace GameSystem.Singleplay
{
	public class SBInitPlayer : AnimationBehaviour
	{
		public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			GameModeSingleplay.Instance.InitPlayer();
		}
	}
}
