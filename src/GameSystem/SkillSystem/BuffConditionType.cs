/*
 * Enumerates buff condition kinds, with None as the zero default.
 */
namespace GameSystem.SkillSystem
{
	// 供用来制作新的Condition用的
	public enum BuffConditionType
	{
		None,
		BuffCoolDown,
		BuffSaveValueCondition,
		DamageTypeCondition,
		BuffStatCondition,
	}
}
