/*
 * Enumerates damage types, the sources that a damage modifier value can be taken from, and
 * modifier kinds. Declares a behaviour that holds a SkillDamage, and a calculator that starts from
 * a skill, a damage and a target and reports through OnResult.
 */
using System;

namespace GameSystem.SkillSystem
{
	public enum SkillDamageType
	{
		None,
		Physical,
		Heal,
		Magical,

		Fire,
		Water,
		Earth,
		Lightning,
		Wind,
		Poison,
		Light,
		Darkness,

		/// <summary>
		/// Follows Darkness, so it equals twelve, the number of members declared before it.
		/// </summary>
		Max,

		/// <summary>
		/// Aliases Magical, so it is three and compares equal to Magical.
		/// </summary>
		DamageTypeMagic = Magical,
	}

	public enum SkillDamageModValueType
	{
		None,
		Value,
		SelfStats,
		TargetStats,
		SelfSkill,
		TargetSkill,
		SelfBuff,
		TargetBuff,
		SelfHasBuff,
		TargetHasBuff,
	}

	public enum DamageModifierType
	{
		None,
		DamageModifierBasePercent,
		DamageModifierBaseAdd,
	}

	public interface ISkillDamageBehaviour
	{
		SkillDamage skillDamage { get; set; }
	}

	public interface ISkillCalculator
	{
		event EventHandler<SkillResultArgs> OnResult;

		void StartCalculate(Skill skill, SkillDamage damage, Character target);
	}
}
