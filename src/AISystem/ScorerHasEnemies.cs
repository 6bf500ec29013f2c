/*
 * Scorer created for the HasEnemies type; it returns zero for every controller.
 */
using UnityEngine;
using GameSystem;

namespace AISystem
{
	public class ScorerHasEnemies : UAIScorer
	{
		public override int Score (UAIControllerInst controller)
		{
			return 0;
		}
	}
}
