/*
 * On entering its animator state, it runs the base entry logic and then activates every character
 * in both arena teams. Its update hook does nothing.
 */
using UnityEngine;
using GameSystem;

namespace GameSystem.PVP {
	public class SBPVPFight : AnimationBehaviour {
		
		public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			base.OnStateEnter (animator, stateInfo, layerIndex);
			GameModePVPArena.Instance.Fight();
		}
		
		public override void OnStateUpdate (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}
		
	}
}
