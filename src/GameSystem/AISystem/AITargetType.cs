/*
 * Enumerates AI target kinds: none, self, target and friend, numbered zero to three.
 */
namespace GameSystem.AISystem
{
	public enum AITargetType
	{
		None,
		Self,
		Target,
		Friend,
	}
}
