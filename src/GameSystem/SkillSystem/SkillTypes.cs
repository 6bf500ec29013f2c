/*
 * Enumerates projectile and skill AI kinds and declares an AI validity check.
 */
namespace GameSystem.SkillSystem
{
	public enum ProjectileType
	{
		None,
	}

	public enum SkillAIType
	{
		None,

		BattleState,
		TargetCount,
		Stat,
	}

	public interface ISkillAI
	{
		bool IsValid();
	}
}
