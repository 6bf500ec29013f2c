/*
 * Declares the PVPRob game mode, which adds nothing to GameModeBase.
 */
using UnityEngine;

using GameSystem.SkillSystem;

namespace GameSystem {
	public class GameModePVPRob : GameModeBase {

	}
}
