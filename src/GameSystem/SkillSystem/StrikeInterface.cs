/*
 * Declares a strike event for buff behaviours and the kinds of apply-damage modification.
 */
using System;

namespace GameSystem.SkillSystem
{
	public interface IStrikeBehaviour
	{
		event EventHandler<BuffBehaviourEventArg> OnStrike;
	}

	public enum ModifyApplyDamageType
	{
		None,
		LimitToMaxHealthRate
	}
}
