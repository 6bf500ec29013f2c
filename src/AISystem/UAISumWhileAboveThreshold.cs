/*
 * Qualifier created for the SumWhileAboveThreshold type; it scores zero for every controller.
 */
using UnityEngine;

namespace AISystem
{
	public class UAISumWhileAboveThreshold : UAIQualifier
	{
		public override float Qualify (UAIControllerInst controller)
		{
			return 0;
		}
	}
}
