/*
 * Ties a normal monster battle to an animator state. Entering subscribes to the current stage's
 * objective updates and begins a non-boss battle; exiting unsubscribes and heals a living player.
 */
using UnityEngine;

namespace GameSystem.Singleplay
{
	public class SBFightMonsters : StateMachineBehaviour
	{
		public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			StageManager.Instance.CurrentStage.OnObjectiveUpdate += OnKillMonsterObjectiveUpdate;
			GameModeSingleplay.Instance.BeginBattle(false);
		}

		public override void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			StageManager.Instance.CurrentStage.OnObjectiveUpdate -= OnKillMonsterObjectiveUpdate;

			// Recover with 1.0f runs only if the player is still alive when the state exits.
			if(!ActorManager.Instance.player.IsDead())
				ActorManager.Instance.player.Recover(1.0f);
		}

		private void OnCharacterDie(object sender,SkillSystem.DamageEventArgs args)
		{
			if(args.DamageTarget == ActorManager.Instance.player)
			{
				GameModeSingleplay.Instance.GameOver();
			}
		}
		
		/// <summary>
		/// Copies a kill-monster objective's progress into the per-level kill count; other
		/// objective types are ignored.
		/// </summary>
		private void OnKillMonsterObjectiveUpdate(object sender,ObjectiveEventArgs args)
		{
			StgObjKillMonster kms = args.Objective as StgObjKillMonster;
			if(kms != null)
			{
				PlayerManager.Instance.singleplayStatus.LevelMonsterKilled = kms.Progress;
			}
		}
	}
}
