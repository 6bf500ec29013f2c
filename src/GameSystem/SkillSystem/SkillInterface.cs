/*
 * Enumerates the skill system's kinds: skill and base types, cast types, parameter and link kinds,
 * alignment, positions, animation kinds, target kinds, saved values, timings and modifiable
 * properties. It also declares a combo contract with a combo id, a next combo id and three events.
 * SkillTiming numbers its members in bands: the sing lifecycle from 50, hit results from 100,
 * projectiles from 200, custom at 10000.
 */
using System;
using UnityEngine;

namespace GameSystem.SkillSystem
{
	public enum SkillType
	{
		None,
		NormalAttck,
		CastSkill,
		Buff,
		Max
	}

	public enum SkillBaseType
	{
		None,
		Normal,
		Rune,
		NextSkill,
		RuneNextSkill,
	}

	public enum SkillCastType
	{
		NormalAttack,
		Instant,
		Charge,
		Continuous,
		/// <summary>
		/// Max is four, one past Continuous, in the same way that Max is four in SkillType.
		/// </summary>
		Max
	}
		
	public enum SkillParameterType
	{
		None,

		Basic,
		Behaviour,
		Condition,
		Parameter,
	}


	public enum SkillLinkType
	{
		None,
		Stats,
	}

	public enum SkillAlignment
	{
		None,
		Neutral,
		Hostile,
		Friendly,
	}

	public enum SkillPosition
	{
		PosCaster,
		PosTarget,
		PosHelpPoint,
		PosHit,
		PosParent,
	}

	public enum SkillAnimationType
	{
		None,
		Normal,
		Sing,
	}

	public enum SkillTargetType
	{
		None,
		Single,
		Self,
		Result,
		Position,
		Friend,

		Potential,
		Master,
		Special,
		DamageSource,
		DamageTarget,
		Caster
	}

	public enum SkillSaveValueType
	{
		None,
		DamageMade,
	}

	public enum SkillTiming
	{
		None,
		Beginning,
		Striking,
		Hitting,
		Ending,
		Active,
		Deactive,
		AddResult,
		Immediately,
		Auto,
		/// <summary>
		/// Aliases None, so NoCare is zero and equal to None; SingBegin is set to 50, so
		/// SingBeginToEnd is 54.
		/// </summary>
		NoCare = None,

		// 2017年10月17日 Sing生命周期
		SingBegin = 50,
		SingEnd,
		SingSuccess,
		SingFail,
		SingBeginToEnd, // 方便用以上三个组合技能的,少些点行

		/// <summary>
		/// Starts the result band at 100, so ResultDead is 105.
		/// </summary>
		ResultHit = 100,
		ResultCriticalHit,
		ResultMiss,
		ResultDodge,
		ResultParry,
		ResultDead,

		// Map Projectiles
		ProjectileFire = 200,
		ProjectileHit,
		ProjectileDestroy,

		Custom = 10000,
	}

	public enum SkillPropertyType
	{
		None,
		DamageBaseValue,
		DamageLinkValue,
		CoolDown,
		Range,
		BuffParam,
		PerformCount,
	}

	public interface ISkillCombo
	{
		event EventHandler<SkillComboEventArgs> OnCombo;
		event EventHandler<SkillComboEventArgs> OnComboEnd;
		event EventHandler<SkillComboEventArgs> OnComboTimeOver;

		int ComboId { get; set; }
		int NextComboId { get; set; }
	}
}
