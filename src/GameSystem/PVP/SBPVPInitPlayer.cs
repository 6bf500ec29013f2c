/*
 * Entering this animator state runs the base logic, then the arena's InitPlayer, which fills both
 * teams and starts the level.
 */
using UnityEngine;
using GameSystem;

namespace GameSystem.PVP {
	public class SBPVPInitPlayer : AnimationBehaviour {
	
		public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			base.OnStateEnter (animator, stateInfo, layerIndex);
			GameModePVPArena.Instance.InitPlayer();
		}
	}
}
