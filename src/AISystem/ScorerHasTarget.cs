/*
 * Scorer created for the HasTarget type; it fetches the controller's target memory and then
 * returns zero.
 */
using UnityEngine;
using GameSystem;

namespace AISystem
{
	public class ScorerHasTarget : UAIScorer
	{
		public override int Score (UAIControllerInst controller)
		{
			AIMemoryTarget mem = controller.GetMemory<AIMemoryTarget>(AIMemoryType.Target);

			return 0;
		}
	}
}
