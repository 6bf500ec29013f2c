/*
 * Entering this animator state runs the base logic, then GameInit, which sets GameInitComplete and
 * turns off SpawnMonster.
 */
using UnityEngine;
using GameSystem;

namespace GameSystem.PVP {
	public class SBPVPInit : AnimationBehaviour {

		public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			base.OnStateEnter (animator, stateInfo, layerIndex);
			GameModePVPArena.Instance.GameInit();
		}
	}
}
