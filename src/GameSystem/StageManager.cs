/*
 * Switches the active stage, spawns its monsters and keeps the VIP-dependent daily sweep cost up
 * to date. Setting CurrentStage first stages the target in _internalNextStage. If its map needs
 * loading, the change is deferred until the async load completes; otherwise DoStageChange runs at
 * once. DoStageChange starts the stage and raises OnStageChange. Monster spawning draws a random
 * MonsterGroup from the current stage and runs either in one pass or as a job guarded by the
 * spawning flag and spawnJob. The static CreateStage overloads route stage ids, types and levels
 * to the matching per-type database.
 */
using UnityEngine;
using System;
using System.Collections;
using Utility.JobSystem;
using WelriLix.Util.Notify;

namespace GameSystem
{
	public class StageManager : IServerNotifyHandler, IUINotifyHandler
	{
		private static StageManager _instance;
		/// <summary>
		/// Rebuilt by UpdateByStorage; dailySweepCostId records which is_vip value it was built
		/// for.
		/// </summary>
		private CostCollection _dailySweepCost;
		
		/// <summary>
		/// True while SpawnMonsterJob is running, so a second async spawn request is ignored.
		/// </summary>
		bool spawning;
		Job spawnJob;
		
		public event EventHandler<StageChangeEventArgs> OnStageChange;
		public event EventHandler OnStageCanFightBoss;
		
		public StageManager ()
		{
		}
		
		public void RegisterServerEvents()
		{
			// A character-info update from the server refreshes the daily sweep cost, since it
			// depends on VIP status.
			NotifyMgr.AddListener("Storage_my_character_info", OnServerCharacterInfoUpdate);
		}
		public void UnRegisterServerEvents()
		{
			NotifyMgr.RemoveListener("Storage_my_character_info", OnServerCharacterInfoUpdate);
		}
		private void OnServerCharacterInfoUpdate()
		{
			UpdateByStorage();
		}
		
		public void RegisterUIEvents()
		{
		}
		public void UnRegisterUIEvents()
		{
		}
		
		/// <summary>
		/// Prefers the StageManager owned by PlayerManager; the lazily created local instance is
		/// used only when no PlayerManager exists.
		/// </summary>
		public static StageManager Instance
		{
			get
			{
				if (PlayerManager.Instance != null)
					return PlayerManager.Instance.StageMgr;
				if (_instance == null)
				{
					_instance = new StageManager();
				}
				return _instance;
			}
		}
		
		public bool IsSpawnning
		{
			get { return spawning; }
		}
		
		public CostCollection DailySweepCost
		{
			get
			{
				if (_dailySweepCost == null)
				{
					_dailySweepCost = new CostCollection();
				}
				return _dailySweepCost;
			}
		}
		
		
		Stage _currentStage;
		public Stage CurrentStage
		{
			get { return _currentStage; }
			// The setter does not assign _currentStage directly. When a scene load starts, the
			// getter returns null until OnLoadingComplete calls DoStageChange, because
			// LoadingNewScene unloads the old stage first.
			set
			{
				if (_currentStage != value)
				{
					_internalNextStage = value;
					if (!LoadingNewScene())
					{
						//Don't need to load new scene, do stage change immediately.
						DoStageChange();
					}
				}
			}
		}
		
		private Stage _nextStage;
		public Stage NextStage
		{
			get { return _nextStage; }
			set { _nextStage = value; }	
		}
		/// <summary>
		/// Target of a pending stage change; DoStageChange copies it into _currentStage and leaves
		/// it set afterwards.
		/// </summary>
		internal Stage _internalNextStage;
		
		public void UnbindCallbacks()
		{
		}
		public void ClearCallbacks()
		{
			OnStageChange = null;
		}
		
		/// <summary>
		/// Unloads by map name and clears the current stage without raising OnStageChange.
		/// </summary>
		public void UnloadCurrentScene()
		{
			if (_currentStage != null)
			{
				LevelLoader.Instance.UnloadLevel(_currentStage.MapName);
				_currentStage = null;
			}
		}
		
		/// <summary>
		/// Returns true only when an async load was started, in which case OnLoadingComplete
		/// finishes the change. If both stages share a map, or the new map is already loaded, it
		/// returns false and the caller changes stage immediately. A map switch always unloads the
		/// old scene first.
		/// </summary>
		public bool LoadingNewScene()
		{
			if ((_currentStage == null) || 
			    ((_currentStage != null)&&(_internalNextStage != null)&&(_internalNextStage.MapName != _currentStage.MapName))
			    )
			{
				UnloadCurrentScene();
				if (!LevelLoader.Instance.IsSceneLoaded(_internalNextStage.MapName))
				{
					LevelLoader.Instance.LoadLevelAsync(_internalNextStage.MapName,
					                                    OnLoadingProgress,
					                                    OnLoadingComplete
					                                    ,true
					                                    );
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Resolves the stage to return to in three steps. The current stage is kept if it is
		/// single-player, and is also stored in NextStage. Otherwise NextStage is reused if its Id
		/// matches the player's saved single-play StageId. Failing both, a new stage is built from
		/// that id.
		/// </summary>
		public Stage BackToNormalStage()
		{
			if ((CurrentStage != null)&&(CurrentStage.stageType == StageType.SingleplayStage))//backup
			{
				NextStage = CurrentStage;
				return CurrentStage;
			}
			if ((NextStage!=null)&&(NextStage.Id == PlayerManager.Instance.singleplayStatus.StageId))
			{
				return NextStage;
			}
			Stage stage = CreateStage(PlayerManager.Instance.singleplayStatus.StageId);
			NextStage = stage;
			return stage;
		}
		
		void OnLoadingProgress(object obj, LevelLoadProgressEventArgs args)
		{
		}
		
		void OnLoadingComplete(object obj, LevelLoadCompleteEventArgs args)
		{
			DoStageChange();
		}
		
		/// <summary>
		/// The previous stage is captured before the swap so handlers receive both old and new.
		/// InitStage runs first, so subscribers see a stage whose assets are preloaded and which
		/// has started.
		/// </summary>
		public void DoStageChange()
		{
			Stage temp = _currentStage;
			_currentStage = _internalNextStage;
			InitStage();
			if (OnStageChange != null)
			{
				OnStageChange(this, new StageChangeEventArgs(temp, _internalNextStage));
			}
		}
		
		public void InitStage()
		{
			if (CurrentStage != null)
			{
				CurrentStage.PreloadAssets();
				CurrentStage.StageStart();
			}
		}
		
		
		
		//------------------------------------------
		//				Utility
		//------------------------------------------
		
		public static Stage CreateStage(string mapName)
		{
			// Bare Stage identified only by its map name, with StageType.None and no database
			// data.
			Stage stage = new Stage();
			stage.MapName = mapName;
			stage.stageType = StageType.None;
			
			return stage;
		}
		
		/// <summary>
		/// With a config entry, type_enum selects one database; the rob type and any unlisted type
		/// fall through to return null. Without a config entry, StageDatabase and then each typed
		/// database are tried in turn, and the first non-null instance wins.
		/// </summary>
		public static Stage CreateStage(int stageId)
		{
			if(PrototypeStorage.Instance.dict_stage_config.ContainsKey(stageId))
			{		
				ENUM_STAGE type = ENUM_STAGE.ENUM_STAGE_NORMAL;
				stage_config config = PrototypeStorage.Instance.dict_stage_config[stageId];
				type = (ENUM_STAGE)(config.type_enum);
				switch(type)
				{
				case ENUM_STAGE.ENUM_STAGE_NORMAL:
					return NormalStageDatabase.Instance.CreateStageInstance(stageId);
				case ENUM_STAGE.ENUM_STAGE_ARENA:
					return ArenaStageDatabase.Instance.CreateStageInstance(stageId);
				case ENUM_STAGE.ENUM_STAGE_DEMON_SPACE:
					return DevilSpaceDatabase.Instance.CreateStageInstance(stageId);
				case ENUM_STAGE.ENUM_STAGE_SKY_TOWER:
					return SkyTowerDatabase.Instance.CreateStageInstance(stageId);
				case ENUM_STAGE.ENUM_STAGE_ROB:
					break;
				case ENUM_STAGE.ENUM_STAGE_GUILD_STAGE:
					return GuildRaidStageDatabase.Instance.CreateStageInstance(stageId);
				}
			}
			else
			{
				Stage stage = StageDatabase.Instance.CreateStageInstance(stageId);
				if (stage == null)
				{
					stage = NormalStageDatabase.Instance.CreateStageInstance(stageId);
				}
				if (stage == null)
				{
					stage = ArenaStageDatabase.Instance.CreateStageInstance(stageId);
				}
				if (stage == null)
				{
					stage = DevilSpaceDatabase.Instance.CreateStageInstance(stageId);
				}
				if (stage == null)
				{
					stage = SkyTowerDatabase.Instance.CreateStageInstance(stageId);
				}
				if (stage == null)
				{
					stage = GuildRaidStageDatabase.Instance.CreateStageInstance(stageId);
				}
				return stage;
			}
			return null;
		}
		
		/// <summary>
		/// Only the four listed types produce a stage; rob, guild war and any other type return
		/// null.
		/// </summary>
		public Stage CreateStage (StageType type, int rebirth, int displayLevel)
		{
			switch (type)
			{
				case StageType.SingleplayStage:		return NormalStageDatabase.Instance.CreateStageByDisplayLevel(rebirth, displayLevel);
				case StageType.DevilSpace:			return DevilSpaceDatabase.Instance.CreateStageByDisplayLevel(rebirth, displayLevel);
				case StageType.SkyTower:			return SkyTowerDatabase.Instance.CreateStageByDisplayLevel(rebirth, displayLevel);
				case StageType.ArenaStage:			return ArenaStageDatabase.Instance.CreateStageByDisplayLevel(rebirth, displayLevel);
				case StageType.RobStage:			break;
				case StageType.GuildWarStage:		break;
			}
			return null;
		}
		
		public Stage CreateStage (StageType type, int stageLevel)
		{
			switch (type)
			{
				case StageType.SingleplayStage:		return NormalStageDatabase.Instance.CreateStageByLevel(stageLevel);
				case StageType.DevilSpace:			return DevilSpaceDatabase.Instance.CreateStageByLevel(stageLevel);
				case StageType.SkyTower:			return SkyTowerDatabase.Instance.CreateStageByLevel(stageLevel);
				case StageType.ArenaStage:			return ArenaStageDatabase.Instance.CreateStageByLevel(stageLevel);
				case StageType.RobStage:			break;
				case StageType.GuildWarStage:		break;
			}
			return null;
		}
		
		/// <summary>
		/// Returns null for an empty group but possibly an empty list otherwise. Ids of zero or
		/// less are skipped without a retry, so the list can hold fewer monsters than the rolled
		/// count. With MonsterSpawnMin 3 and MonsterSpawnMax 6 the count is 3, 4 or 5, because the
		/// upper bound is excluded.
		/// </summary>
		public System.Collections.Generic.List<Monster> SpawnMonsters()
		{
			MonsterGroup group = CurrentStage.GetRandomMonsterGroup();
			if (group.MonsterIds.Count == 0)
				return null;
			System.Collections.Generic.List<Monster> monsters = new System.Collections.Generic.List<Monster>();
			
			int count = UnityEngine.Random.Range(CurrentStage.MonsterSpawnMin, CurrentStage.MonsterSpawnMax);
			for (int i = 0; i < count; ++i)
			{
				int monId = group.RandomGetMonsterId();
				if (monId <= 0)
					continue;
				Actor actor = ActorManager.Instance.CreateMonster(monId, false, Alignment.Monster);
				if (actor != null)
				{
					Monster mon = actor.Chara as Monster;
					mon.Stats.CharacterLevel = CurrentStage.MonsterLevel;
					monsters.Add(mon);
				}
			}
			return monsters;
		}

		/// <summary>
		/// Kills any running spawn job and clears the flag, so a later SpawnMonstersAsync can start
		/// a new one.
		/// </summary>
		public void StopSpawning()
		{
			if (spawnJob != null)
			{
				spawnJob.KillJob();
				spawnJob = null;
			}
			spawning = false;
		}
		
		/// <summary>
		/// Each guard returns silently: empty group, a job already spawning, or a game mode that
		/// disallows spawning. Any leftover job is killed before the new one replaces it.
		/// </summary>
		public void SpawnMonstersAsync(MonsterSpawner spawner)
		{
			MonsterGroup group = CurrentStage.GetRandomMonsterGroup();
			if (group.MonsterIds.Count == 0)
				return;
			
			if (spawning)
				return;
			
			if (!GameRoot.Instance.CurrentGameMode.SpawnMonster)
				return;
			
			if (spawnJob != null)
				spawnJob.KillJob();

			spawnJob = Job.Make(SpawnMonsterJob(spawner, group));
		}
		
		/// <summary>
		/// The game mode is checked again when the job runs, and spawning is set only then, before
		/// waiting one frame.
		/// </summary>
		IEnumerator SpawnMonsterJob(MonsterSpawner spawner, MonsterGroup group)
		{
			if (!GameRoot.Instance.CurrentGameMode.SpawnMonster)
			{
				spawning = false;
				spawnJob = null;
				yield break;
			}
			
			spawning = true;
			yield return null;
			
			int spawnCount = UnityEngine.Random.Range(CurrentStage.MonsterSpawnMin, CurrentStage.MonsterSpawnMax);
			// The stage id is captured so the loop stops if the stage is cleared or replaced
			// mid-spawn.
			int stageId = CurrentStage.Id;
			for (int i = 0; i < spawnCount; ++i)
			{
				if (CurrentStage == null)
					break;
				if (stageId != CurrentStage.Id)
					break;
				
				int monId = group.RandomGetMonsterId();
				if (monId <= 0)
					continue;
				
				Actor actor = ActorManager.Instance.CreateMonster(monId, false, Alignment.Monster);
				if (actor != null)
				{
					Monster mon = actor.Chara as Monster;
					mon.Stats.CharacterLevel = CurrentStage.MonsterLevel;
					spawner.Spawn(mon);
					// The monster is placed through the spawner before its AI and navigation agent
					// are enabled.
					mon.SetAI("AI_MonsterNormal");
					mon.AI.Run();
					mon.OwnerActor.aiNaviAgent.Enable();
				}
				// Monsters appear 0.2 real-time seconds apart. Skipped ids continue past this
				// wait, so they add no delay.
				yield return new WaitForRealSeconds(0.2f);
			}
			spawning = false;
			spawnJob = null;
			
		}
		
		/// <summary>
		/// Rebuilds only when the cost list is empty or is_vip differs from the value it was last
		/// built for; e.g. is_vip going from 0 to 1 forces a rebuild. If no config matches, the
		/// list stays empty, so the next call rebuilds again.
		/// </summary>
		public void UpdateByStorage()
		{
			character_info character = DataStorage.Instance.my_character_info;
			
			int is_vip = character.is_vip;
			if ((DailySweepCost.Count == 0) ||
				(is_vip != dailySweepCostId))
			{
				DailySweepCost.Clear();
				foreach (dailycost_config config in PrototypeStorage.Instance.dict_dailycost_config.Values)
				{
					if ((config.is_vip == is_vip) &&
						(config.module == 1223))
					{
						// Each matching config's cost string is parsed into id and amount pairs,
						// and each pair becomes one cost entry.
						System.Collections.Generic.List<id_and_num> idAndNums = DataParserHelper.getIdAndNumsFromString(config.cost);
						for (int i = 0; i < idAndNums.Count; ++i)
						{
							id_and_num idAndNum = idAndNums[i];
							CommonCost cost = ItemSystem.ItemManager.Instance.CreateCost(idAndNum.id, idAndNum.num);
							DailySweepCost.AddCost(cost);
						}
					}
				}
				dailySweepCostId = is_vip;
			}
		}
		
		/// <summary>
		/// Acts only in Singleplay or ChallengeBoss mode and needs CurrentStage to be set. If level
		/// equals the current stage level and no boss fight is running, the boss is fought in
		/// place. Otherwise the stage for that level is queued in NextStage, the next game mode is
		/// set to ChallengeBoss, and a running single-play session that is not fighting a boss is
		/// ended.
		/// </summary>
		public void ChallengeBoss(GameModeType gameMode, int level)
		{
			if ((gameMode == GameModeType.Singleplay)
				|| (gameMode == GameModeType.ChallengeBoss))
			{
				if ((level == CurrentStage.StageLevel)
					&& !GameModeSingleplay.Instance.IsFightBoss)
				{
					NotifyMgr.Broadcast("game_challenge_boss");
					GameRoot.Instance.singlePlayMode.FightBoss();
				}
				else
				{
					NextStage = this.CreateStage(StageType.SingleplayStage, level);

					BattleManager.Instance.NextGameMode = GameModeType.ChallengeBoss;
					NotifyMgr.Broadcast("game_challenge_boss");
					if ((GameRoot.Instance.CurrentGameMode.ModeType == GameModeType.Singleplay) &&
						(!GameModeSingleplay.Instance.IsFightBoss))
					{
						GameModeSingleplay.Instance.GameEnd();
					}
				}
			}
		}
		
		/// <summary>
		/// Ids that yield no stage are ignored, leaving any previously queued stage untouched.
		/// </summary>
		public void SetNextStage(int stageId)
		{
			Stage stage = CreateStage(stageId);
			if (stage != null)
			{
				SetNextStage(stage);
			}
		}
		
		private int dailySweepCostId;
		/// <summary>
		/// Hands the stage to GameRoot; the NextStage property here is not changed.
		/// </summary>
		public void SetNextStage(Stage stage)
		{
			GameRoot.Instance.SetNextStage(stage);
		}
		
		/// <summary>
		/// Spawning is stopped before ActorManager and the other managers release, so the job
		/// cannot create actors during teardown. The scene is unloaded, and OnStageChange
		/// subscribers are dropped last.
		/// </summary>
		public void Release()
		{
			DailySweepCost.Clear();
			
			StopSpawning();
			
			ActorManager.Instance.Release();
			BattleManager.Instance.Release();
			MonsterSpawnerManager.Instance.Release();
			PlayerSpawnerManager.Instance.Release();
			
			ObjectPool.ClearAll();
			
			UnloadCurrentScene();
			UnbindCallbacks();
			ClearCallbacks();
			
			spawning = false;
		}
		
	}
	
}
