/*
 * Entering this animator state runs the base entry logic, then the arena mode's InitLevel.
 */
using UnityEngine;
using GameSystem;

namespace GameSystem.PVP {
	public class SBPVPInitLevel : AnimationBehaviour {
		
		public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			base.OnStateEnter (animator, stateInfo, layerIndex);
			GameModePVPArena.Instance.InitLevel();
		}
	}
}
