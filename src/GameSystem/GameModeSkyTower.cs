/*
 * Runs the sky-tower game mode, where every battle is started as a boss battle. On top of the base
 * event registration it listens for character-killed events. The player's death calls GameOver,
 * and the stage boss's death during a boss fight ends the battle as a win and completes the level.
 * FightBoss removes monsters, spawns the stage boss, turns the player and the boss to face each
 * other, clears the player's cooldowns and freezes AI for a six-second show.
 */
using System.Collections;
using GameSystem.SkillSystem;
using UnityEngine;
using WelriLix.Util.Notify;

namespace GameSystem
{
	public class GameModeSkyTower : GameModeBase
	{
		private static GameModeSkyTower _instance;
		
		/// <summary>
		/// Uses the same lookup chain as single-player: the game root field, then a scene search,
		/// then a new GameObject.
		/// </summary>
		public static GameModeSkyTower Instance
		{
			get{
				if(_instance == null)
				{
					_instance = GameRoot.Instance.skyTowerMode;
					
					if(_instance == null)
					{
						_instance = GameObject.FindObjectOfType<GameModeSkyTower>();
						
						if(_instance == null)
						{
							GameObject o = new GameObject();
							o.name = "GameModeSkyTower";
							_instance = o.AddComponent<GameModeSkyTower>();
						}
					}
					
				}
				
				return _instance;
			}
		}
		
		public override GameModeType ModeType {
			get
			{
				return GameModeType.SkyTower;
			}
		}
		
		public override void RegisterEvents ()
		{
			base.RegisterEvents ();
			ActorManager.Instance.OnCharacterKilled+=OnCharacterKilled;
		}
		
		public override void UnRegisterEvents ()
		{
			base.UnRegisterEvents ();
			ActorManager.Instance.OnCharacterKilled-=OnCharacterKilled;
		}
		
		private void OnCharacterKilled(object sender,SkillSystem.DamageEventArgs damage)
		{			
			// The player check does not return, so the boss check below still runs for the same
			// event.
			if(damage.DamageTarget == ActorManager.Instance.player)
			{
				GameOver();
			}

			if(IsFightBoss)
			{
				Monster m = damage.DamageTarget as Monster;
				if(m!=null && m.BossId == StageManager.Instance.CurrentStage.BossId)
				{
					EndBattle(BattleResultType.Win,true);
					LevelComplete();
				}
			}
		}

		


		public override void InitPlayer ()
		{
			base.InitPlayer ();
			LevelStart();
		}

		public override void FightBoss()
		{
			base.FightBoss();
			SetSpawnEnemy(false);
			ActorManager.Instance.RemoveAllMonster(false);

			MonsterSpawner spawner = MonsterSpawnerManager.Instance.GetRandomNearbySpawner(ActorManager.Instance.player.OwnerActor.transform.position, 5);
			Actor boss = spawner.SpawnActor(StageManager.Instance.CurrentStage.BossId,true);
			// As in single-player, a null boss here is checked before use.
			IsFightBoss = true;

			if(boss != null)
				boss.Movement.LookTowards(ActorManager.Instance.player.OwnerActor.transform,true);
			ActorManager.Instance.StopAllAI();
			AIActive = false;
			//技能冷却重置,角色面向boss
			ActorManager.Instance.player.CoolDowns.Clear();
			if(boss != null)
				ActorManager.Instance.player.OwnerActor.Movement.LookTowards(boss.transform,true);
			// The job is made without AddJob, so it is not entered in the mode's job table.
			Utility.JobSystem.Job.Make(FightBossShowJob());
		}

		
		/// <summary>
		/// Waits one frame and six seconds, then restarts all AI and sets AIActive.
		/// </summary>
		IEnumerator FightBossShowJob()
		{
			yield return null;

			yield return new WaitForSeconds(6.0f);

			ActorManager.Instance.StartAllAI();
			AIActive = true;
		}

		/// <summary>
		/// Ignores the argument and always begins a boss battle.
		/// </summary>
		public override void BeginBattle(bool isBossBattle)
		{
			base.BeginBattle(true);
		}

		/// <summary>
		/// Clearing the static cache makes Instance resolve the component again next time.
		/// </summary>
		public override void Release ()
		{
			base.Release ();
			_instance = null;
		}
	}
}
