/*
 * Animator state behaviour that adds nothing to AnimationBehaviour.
 */
using UnityEngine;
using GameSystem;

namespace GameSystem.PVP {
	public class SBPVPEnd : AnimationBehaviour {
		
	}
}
