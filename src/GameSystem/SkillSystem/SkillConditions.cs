/*
 * Enumerates skill condition kinds and check results, and declares a condition whose boolean check
 * is paired with an event for failure.
 */
using System;

namespace GameSystem.SkillSystem
{
	public enum SkillConditionType
	{
		None,
		SkillConditionStats,
		SkillConditionCooldown,
		SkillConditionCost,
		SkillConditionRange,
		SkillConditionTarget,
		SkillConditionCalculation,
	}

	public enum ESkillConditionResult
	{
		/// <summary>
		/// OK is zero, so a default result reads as success.
		/// </summary>
		OK,
		NotCoolDown,
		NotEnoughMana,
		TargetNotInRange,
		CasterStateCheckFail,
		NotHaveTheSkill,
	}

	public interface ISkillCondition
	{
		event EventHandler<SkillCheckConditionArgs> OnCheckConditionFail;

		bool CheckCondition();
	}
}
