/*
 * Animator state behaviour that begins the single-player battle as a boss battle when the state is
 * entered.
 */
using UnityEngine;

namespace GameSystem.Singleplay
{
	public class SBFightBoss : StateMachineBehaviour
	{
		public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			GameModeSingleplay.Instance.BeginBattle(true);
		}
	}
}
