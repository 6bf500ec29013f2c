/*
 * Enumerates buff parameter groups, timings, saved-value kinds, buff kinds and sources. BuffTiming
 * groups its members into numbered bands: apply-damage hooks from 50, results from 100, damage
 * outcomes from 200, being-hit outcomes from 300, custom at 10000.
 */
namespace GameSystem.SkillSystem
{
	public enum BuffParameterType
	{
		None,

		Basic,
		Behaviour,
		Condition,
		Parameter,
	}

	public enum BuffTiming
	{
		None,

		Beginning,
		Ending,

		BeginToEnd,

		Striking,
		Hitting,

		NormalAttack,
		NormalAttackHit,

		BeforeApplyDamage = 50,
		BeforeBeApplyDamage,

		Result = 100,
		/// <summary>
		/// Shares 100 with Result, so the two compare equal, and ResultCriticalHit becomes 101.
		/// </summary>
		ResultHit = 100,
		ResultCriticalHit,
		ResultMiss,
		ResultDodge,
		ResultParry,
		ResultDead,

		DamageHit = 200,
		DamageCriticalHit,
		DamageMiss,
		DamageDodge,
		DamageParry,
		DamageDead,

		BeHit = 300,
		BeCriticalHit,
		BeMiss,
		BeDodge,
		BeParry,
		BeDead,

		Custom = 10000,
	}

	public enum BuffSaveValueType
	{
		None,
		DamageTaken,
		DamageMade,
		PerformCount,
		Clear,
	}

	public enum BuffType
	{
		None,
		Buff,
		Debuff,
		Hidden,
		System,
	}

	public enum BuffSourceType
	{
		None,
		SkillBuff,
		SystemBuff,
		PetBuff,
	}


}
