/*
 * Stops the player's AI when the game-over state is entered, and skips the call when the player
 * has no AI.
 */
using UnityEngine;

namespace GameSystem.Singleplay
{
	public class SBGameOver : StateMachineBehaviour
	{
		public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			if(ActorManager.Instance.player.AI != null)
				ActorManager.Instance.player.AI.Stop();
		}
	}
}
