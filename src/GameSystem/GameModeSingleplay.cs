/*
 * Runs the single-player game mode. A Unity Animator drives the level flow, and this component
 * keeps the animator's MonsterCount in step with living monsters and ends the battle when it is
 * won. Setting GameStart to true subscribes to the actor manager's monster-created, character-die
 * and character-killed events, and setting it to false removes them. InitLevelImplement chooses
 * between normal spawning and a direct boss challenge. LevelStartJob then fades in the stage,
 * teleports the player and pets in, and either starts AI or calls FightBoss. FightBoss clears
 * monsters, spawns the stage boss near the player and freezes AI for a three-second show job,
 * which then restarts it.
 */
using UnityEngine;
using System;
using System.Collections;

namespace GameSystem {

	public class GameModeSingleplay : GameModeBase , IUINotifyHandler 
	{
		/// <summary>
		/// Cached instance. Release clears it so the next Instance read looks the component up
		/// again.
		/// </summary>
		private static GameModeSingleplay _instance;

		/// <summary>
		/// When this is set in the inspector, Start calls StartGame as soon as the component
		/// starts.
		/// </summary>
		public bool StartOnStart;

		private int _challengeLevel = 1;

		/// <summary>
		/// InitLevelImplement sets this when the battle manager asks for a boss challenge.
		/// LevelStartJob reads it to jump straight to FightBoss and then clears it, and
		/// GameModeOver also clears it.
		/// </summary>
		private bool _challengeBoss = false;

		/// <summary>
		/// Monster component of the boss spawned by FightBoss; OnBoosInBattleCallback calls
		/// BossBattleBegin on it.
		/// </summary>
		private Monster Boss;

		#region IUINotifyHandler implementation

		public GameModeSingleplay()
		{
		}
		


		/// <summary>
		/// Lets a ui_click_fight_boss broadcast start the boss fight. Pair it with
		/// UnRegisterUIEvents so the listener does not stay attached.
		/// </summary>
		public void RegisterUIEvents ()
		{
			WelriLix.Util.Notify.NotifyMgr.AddListener("ui_click_fight_boss", OnClickFightBossCallback);
		}

		public void UnRegisterUIEvents ()
		{
			WelriLix.Util.Notify.NotifyMgr.RemoveListener("ui_click_fight_boss", OnClickFightBossCallback);
		}


		#endregion




		private void OnClickFightBossCallback()
		{
			FightBoss();
		}
		/// <summary>
		/// Returns the cached field without any lookup, so it can be null where Instance would find
		/// or create a component.
		/// </summary>
		public static GameModeSingleplay instance
		{
			get
			{
				return _instance;
			}
		}

		/// <summary>
		/// Resolves lazily in this order: the game root's single-play mode, then any such component
		/// in the scene, then a new GameObject with the component added.
		/// </summary>
		public static GameModeSingleplay Instance
		{
			get{
				if(_instance == null)
				{
					_instance = GameRoot.Instance.singlePlayMode;

					if(_instance == null)
					{
						_instance = GameObject.FindObjectOfType<GameModeSingleplay>();
						
						if(_instance == null)
						{
							GameObject o = new GameObject();
							o.name = "GameModeSingleplay";
							_instance = o.AddComponent<GameModeSingleplay>();
						}
					}
            
				}
            
				return _instance;
			}
		}

		public override bool GameStart
		{
			get
			{
				return _gameStart;
			}
			set
			{
				// Subscribing and unsubscribing happen only on a real change, so assigning the
				// same value twice never adds duplicate handlers.
				if(_gameStart != value)
				{
					if(value)
					{
						// Only the change to true writes the animator's GameStart parameter.
						animator.SetBool("GameStart",true);
						ActorManager.Instance.OnCreateMonster += OnCreateMonster;
						ActorManager.Instance.OnCharacterDie += OnCharacterDieCallback;
						ActorManager.Instance.OnCharacterKilled += OnCharacterKilled;
					}
					else
					{
						ActorManager.Instance.OnCreateMonster -= OnCreateMonster;
						ActorManager.Instance.OnCharacterDie -= OnCharacterDieCallback;
						ActorManager.Instance.OnCharacterKilled -= OnCharacterKilled;
					}

					_gameStart = value;
				}
			}
		}

		public bool ChallengeBoss
		{
			get
			{
				return _challengeBoss;
			}
			set
			{
				_challengeBoss = value;
			}
		}

		public int ChallengeLevel
		{
			get
			{
				return _challengeLevel;
			}
			set
			{
				_challengeLevel = value;
			}
		}

		public override GameModeType ModeType
		{
			get
			{
				return GameModeType.Singleplay;
			}
		}
		
		void Start()
		{
			if(StartOnStart)
			{
				StartGame();
			}
		}

		public override void ClearCallbacks ()
		{
			base.ClearCallbacks ();
		}
		
		public override void InitLevelImplement()
		{
			base.InitLevelImplement();

			// The battle manager's request is consumed and reset to None, so it applies to one
			// level only.
			if(BattleManager.Instance.NextGameMode == GameModeType.ChallengeBoss)
			{
				ChallengeBoss = true;
				BattleManager.Instance.NextGameMode = GameModeType.None;
			}

			// A boss challenge begins with enemy spawning off; a normal level turns it on.
			if(ChallengeBoss)
			{
				SetSpawnEnemy(false);
			}
			else
			{
				SetSpawnEnemy(true);
			}

			// Resets MonsterCount. OnCreateMonster and OnCharacterDieCallback then adjust it, and
			// SBSpawnMonsters reads it to decide when to spawn.
			animator.SetInteger("MonsterCount",0);
		}


		public override void  FightBoss()
		{
			// Does nothing unless single-player is the current game mode, so the UI callback has
			// no effect in other modes.
			if(GameRoot.Instance.CurrentGameMode.ModeType != this.ModeType)
			{
				return;
			}

			base.FightBoss();

			WelriLix.Util.Notify.NotifyMgr.Broadcast("game_fight_boss");
			
			// Darkens the stage, stops spawning and removes the existing monsters so the boss
			// fights alone.
			Stage.StageDark (StageManager.Instance.CurrentStage);
			SetSpawnEnemy(false);	

			MonsterSpawnerManager.Instance.StopSpawnning();
			ActorManager.Instance.RemoveAllMonster(false);

			// Spawns the current stage's boss id from a spawner chosen by GetRandomNearbySpawner
			// from the player's position and 5.
			MonsterSpawner spawner = MonsterSpawnerManager.Instance.GetRandomNearbySpawner(ActorManager.Instance.player.OwnerActor.transform.position, 5);
			Actor boss = spawner.SpawnActor(StageManager.Instance.CurrentStage.BossId,true);
			
			// On a failed spawn the error is logged and the method returns before AI is frozen or
			// the show job is added, so Boss keeps its previous value.
			if(boss == null)
			{
				Debug.LogError("Boss Create Failed! Id = " + StageManager.Instance.CurrentStage.BossId);
				return;
			}

			Boss = boss.Chara as Monster;

			// Freezes every actor, resets the player's skills and clears skill buffs before the
			// boss show; FightBossShowJob restarts AI.
			ActorManager.Instance.StopAllAI();
			ActorManager.Instance.StopAllAction();
			ActorManager.Instance.player.ResetSkills();
			ActorManager.Instance.player.Buffs.ClearSkillBuffs();
			AIActive = false;

			// When the boss sees an enemy, the boss-battle-begin event fires; when it enters
			// battle, the boss's BossBattleBegin is called.
			boss.Chara.AI.OnSeeEnemy += OnBossSeeEnemyCallback;
			boss.Chara.AI.OnInBattle += OnBoosInBattleCallback;

			AddJob(GameModeJobType.FightBossShowJob,Utility.JobSystem.Job.Make(FightBossShowJob()));
		}

		private void OnBoosInBattleCallback(object sender,EventArgs e)
		{
			Boss.BossBattleBegin();
		}

		private void OnBossSeeEnemyCallback(object sender,EventArgs e)
		{
			TriggerOnBossBattleBegin();
		}

		/// <summary>
		/// Waits one frame and then three seconds for the boss show. It then sets the player
		/// running, starts navigation, restarts all AI and fires the boss-show-end event.
		/// </summary>
		IEnumerator FightBossShowJob()
		{
			yield return null;

			yield return new WaitForSeconds(3.0f);
			
			ActorManager.Instance.player.AI.Run();
			ActorManager.Instance.player.OwnerActor.aiNaviAgent.StartNavigation(this);

			ActorManager.Instance.StartAllAI();
			AIActive = true;

			TriggerOnBossShowEnd();
		}

		/// <summary>
		/// Only resets the per-level kill counter; SBToNextLevel calls it when its state is
		/// entered.
		/// </summary>
		public void GotoNextLevel()
		{
			PlayerManager.Instance.singleplayStatus.LevelMonsterKilled = 0;
		}

		public override void InitPlayer()
		{
			base.InitPlayer();
			LevelStart();
		}

				
		/// <summary>
		/// Staged intro. After 1 s it sets the fade colour to the stage fog and plays the camera
		/// arrival. After 0.5 s more it fades in over 2 s and shows the HUD. After 0.6 s more it
		/// starts the battle and teleports the player and pets in. After a further 2 s the stage
		/// show begins, about 4.1 s in all.
		/// </summary>
		protected override IEnumerator LevelStartJob()
		{
			yield return new WaitForSeconds(1.0f);
			FadeManager.Instance.SetFadeColor(StageManager.Instance.CurrentStage.FogColor,false);
			CameraManager.Instance.MainCamera.PlayArriveNewLevel();

			TriggerLevelInitComplete();
			
			yield return new WaitForSeconds(0.5f);
			FadeManager.Instance.FadeIn(2.0f,false);

			GameUI.BattleHUDManager.Instance.Active();

			
			yield return new WaitForSeconds(0.6f);
			ActorManager.Instance.StartBattle(this.ModeType);
			ActorManager.Instance.player.TeleportIn();
			ActorManager.Instance.PetsTeleportIn();

			yield return new WaitForSeconds(2.0f);

			TriggerStageShowBegin();

			// A boss challenge skips ordinary monster play and clears the flag so the next level
			// is normal. Otherwise AI starts and LevelStarted marks the level as running.
			if(ChallengeBoss)
			{
				FightBoss();
				ChallengeBoss = false;
			}
			else
			{
				StartAllAI();
				LevelStarted = true;
			}

			// Removes its own entry from the mode's job table once the sequence is done.
			RemoveJob(GameModeJobType.LevelStartJob);
		}

		/// <summary>
		/// 怪物创建回调
		/// 如果不是宠物,创建后+1
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="args">Arguments.</param>
		private void OnCreateMonster(object sender,MonsterEventArgs args)
		{
			// Only the Monster alignment counts, so other actors created through this event leave
			// MonsterCount unchanged.
			if(args.monster.ActorAlignment == Alignment.Monster)
			{
				// Example: a MonsterCount of 3 becomes 4.
				int monsterCount = animator.GetInteger("MonsterCount");
				monsterCount ++;
				
				animator.SetInteger("MonsterCount",monsterCount);
			}
		}

		private void OnCharacterDieCallback(object sender,CharacterEventArgs args)   
		{
			// Each monster death decrements, and the count is clamped at zero rather than going
			// negative.
			int monsterCount = animator.GetInteger("MonsterCount");
			if(args.Chara.ActorAlignment == Alignment.Monster)
			{
				monsterCount --;
			}
			
			if(monsterCount < 0)
			{
				monsterCount = 0;
			}
			
			animator.SetInteger("MonsterCount",monsterCount);
			
			//怪物死完击败Boss，如果在boss关
			//不在boss关期间，只要怪物全灭，game就结束了

			if(IsFightBoss)
			{
				// During a boss fight, only the death of a monster whose BossId matches the
				// current stage's boss wins the battle; other deaths only adjust the count.
				Monster m = args.Chara as Monster;
				if(m!=null && m.BossId == StageManager.Instance.CurrentStage.BossId)
				{
					EndBattle(BattleResultType.Win,IsFightBoss);
				}
			}
			else
			{
				// Outside a boss fight, the win needs a monster death that brings MonsterCount to
				// zero, e.g. 1 goes to 0. A non-monster death while the count is already 0 does
				// not end the battle.
				if(monsterCount == 0 &&args.Chara.ActorAlignment == Alignment.Monster )
				{
					EndBattle(BattleResultType.Win,IsFightBoss);
				}
			}
		}

		/// <summary>
		/// Adds to the die callback: killing the stage boss during a boss fight also calls
		/// LevelComplete.
		/// </summary>
		private void OnCharacterKilled(object sender, GameSystem.SkillSystem.DamageEventArgs damage)
		{
			if(IsFightBoss)
			{
				Monster m = damage.DamageTarget as Monster;
				if(m!=null && m.BossId == StageManager.Instance.CurrentStage.BossId)
				{
					LevelComplete();
				}
			}
		}

		/// <summary>
		/// Clears any pending boss challenge so it does not carry into the next game.
		/// </summary>
		public override void GameModeOver()
		{
			base.GameModeOver();
			ChallengeBoss = false;
		}

		public void Module_Cutscene_Complete()
		{

		}

		/// <summary>
		/// Clearing the static cache lets Instance resolve or create a new component next time.
		/// </summary>
		public override void Release ()
		{
			base.Release ();
			_instance = null;
		}
		
	}
}
