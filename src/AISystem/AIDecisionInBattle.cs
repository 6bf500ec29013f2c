/*
 * A decision whose condition always holds, so on its own it never blocks a transition.
 */
using UnityEngine;

namespace AISystem
{
	/// <summary>
	/// AI决策在战斗中
	/// </summary>
	public class AIDecisionInBattle : AIDecision
    {
		public override bool CheckCondition(){
			return true;
		}
	}
}
