using UnityEngine;

namespace GameSystem.GuildRaid
{
	/// <summary>
	/// The guild raid's Animator states (Controllers/GuildRaid): each hands its step to GameModeGuildRaid.
	/// </summary>
	public class SBGuildRaidInitLevel : StateMachineBehaviour
	{
		public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			GameModeGuildRaid.Instance.InitLevel();
		}
	}

	public class SBGuildRaidInitPlayer : StateMachineBehaviour
	{
		public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			GameModeGuildRaid.Instance.InitPlayer();
		}
	}

	/// <summary>
	/// Entered whenever no monster is left: the next wave, or the boss after the last one.
	/// </summary>
	public class SBGuildRaidSpawnMonsters : StateMachineBehaviour
	{
		public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			GameModeGuildRaid.Instance.SpawnMonsters();
		}
	}

	public class SBGuildRaidFightMonsters : StateMachineBehaviour
	{
		public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			GameModeGuildRaid.Instance.BeginBattle(false);
		}
	}
}
