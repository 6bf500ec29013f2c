/*
 * Runs a guild raid as a series of monster waves and then a boss fight. InitPlayer places the
 * player and resets the wave counter, kill count and damage total, with MonsterWaveMax taken from
 * the stage's monster groups. SpawnMonsters starts a coroutine job that creates the current wave's
 * monsters one at a time. ActorManager's creation and death events raise and lower MonsterCount,
 * which also drives the animator's "MonsterCount" integer. Once the waves run out, FightBoss
 * darkens the stage, spawns the boss and pauses all AI for a three-second show. RegisterEvents
 * must run first, or the monster count never changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameSystem.SkillSystem;
using GameUI;
using WelriLix.Util.Notify;
using WelriLix;
using WelriLix.Module;
using WelriLix.Module.Data;

namespace GameSystem {
	
	public class GameModeGuildRaid : GameModeBase {
		
		static GameModeGuildRaid _instance;
		/// <summary>
		/// Returns the cached value with no lookup, so it is null until Instance resolves a mode or
		/// after Release.
		/// </summary>
		public static GameModeGuildRaid instance {
			get { return _instance; }
		}
		
		public static GameModeGuildRaid Instance {
			get {
				// Resolution order: GameRoot's guildRaidMode field, then a scene search, then a
				// new GameObject carrying the component.
				if (_instance == null) {
					_instance = GameRoot.Instance.guildRaidMode;
					if (_instance == null) {
						_instance = FindObjectOfType<GameModeGuildRaid>();
					}
					
					if (_instance == null) {
						GameObject go = new GameObject("GameModeGuildRaid");
						_instance = go.AddComponent<GameModeGuildRaid>();
					}
				}
				
				return _instance;
			}
		}
		
		int _monsterWave;
		public int MonsterWave {
			get {
				return _monsterWave;
			}
			set {
				_monsterWave = value;
			}
		}
		
		int _monsterWaveMax;
		public int MonsterWaveMax {
			get {
				return _monsterWaveMax;
			}
			set {
				_monsterWaveMax = value;
			}
		}
		
		Stage currentStage;
		Player player;
		Monster boss;
		
		int _monsterCount;
		public int MonsterCount {
			get { 
				return _monsterCount;
			}
			set {
				if (_monsterCount != value) {
					_monsterCount = value;
					// The animator parameter is written only when the count actually changes.
					this.animator.SetInteger("MonsterCount", value);
				}
			}
		}
		
		/// <summary>
		/// Counts only monsters that die while listed in ActorManager.Monsters, and GameOver uses
		/// it for partial progress.
		/// </summary>
		int killedCount = 0;
		
		float _damageMade;
		public float DamageMade {
			get { 
				return _damageMade; 
			}
			set {
				_damageMade = value;
			}
		}
		
		public override GameModeType ModeType {
			get {
				return GameModeType.GuildRaid;
			}
		}

		public override void RegisterEvents ()
		{
			base.RegisterEvents ();
			ActorManager.Instance.OnCharacterDie += OnCharacterDieCallback;
			ActorManager.Instance.OnCreateMonster += OnCreateMonsterCallback;
		}
		
		public override void UnRegisterEvents ()
		{
			base.UnRegisterEvents ();
			ActorManager.Instance.OnCharacterDie -= OnCharacterDieCallback;
			ActorManager.Instance.OnCreateMonster -= OnCreateMonsterCallback;
		}

		/// <summary>
		/// If the stage's player-start spawner is missing, base.InitPlayer places the player.
		/// Otherwise the player goes to an empty position near that spawner, with y forced to 0.
		/// </summary>
		public override void InitPlayer ()
		{
			currentStage = StageManager.Instance.CurrentStage;
			int spawnerId = currentStage.PlayerStartId;
			MonsterSpawner spawner = MonsterSpawnerManager.Instance.GetSpawner(spawnerId);
			if (spawner == null) {
				base.InitPlayer();
			} else {
				ActorManager.Instance.player = PlayerManager.Instance.player;
				player = ActorManager.Instance.player;
				ActorManager.Instance.InitCharacter(player);
				
				Vector3 pos = ActorManager.Instance.GetEmptyPosition(spawner.gameObject.transform.position, 3);
				pos.y = 0;
				player.OwnerActor.transform.position = pos;
				ActorManager.Instance.UpdatePets(ActorManager.Instance.player);
				PlayerManager.Instance.UpdateBuffs(player);
				player.Recover(0f);
				player.Deactive();
			}
			
			LevelStart();
			
			MonsterWave = 0;
			MonsterWaveMax = currentStage.MonsterGroups.Count;
			
			// Re-read here because the base.InitPlayer branch does not set this field.
			player = ActorManager.Instance.player;
			DamageMade = 0f;
			
			killedCount = 0;
		}
		
		public override void BeginBattle(bool isBossBattle)
		{
			// Only calls made while MonsterWave is still 0 reach the base, so later calls,
			// including the one after the boss show, are dropped.
			if (MonsterWave == 0) {
				base.BeginBattle(isBossBattle);
			}
		}
		
		public override void SpawnMonsters ()
		{
			// Returns while a job is still creating monsters, so two waves never spawn at once.
			if (spawning) {
				return;
			}
			if (MonsterWave < MonsterWaveMax) {
				IsFightBoss = false;
				MonsterGroup group = currentStage.MonsterGroups[MonsterWave];
				int spawnerId = currentStage.GetSpawnerId(MonsterWave);
				MonsterSpawner spawner = MonsterSpawnerManager.Instance.GetSpawner(spawnerId);
				if (spawner == null) {
					// Falls back to a random spawner near the player, passing 5. If none is found,
					// nothing spawns and the wave does not advance.
					spawner = MonsterSpawnerManager.Instance.GetRandomNearbySpawner(player.OwnerActor.transform.position, 5);
				}
				if (spawner != null) {
					if (spawnJob != null) {
						spawnJob.KillJob();
					}
					spawnJob = Utility.JobSystem.Job.Make(SpawnMonstersJob(spawner, group));
				}
			} else {
				// Reached once MonsterWave equals MonsterWaveMax, so the boss follows the last
				// wave.
				FightBoss();
			}
		}
		
		/// <summary>
		/// Spawns the stage's BossId at the spawner for the current wave index. It then stops all
		/// AI and actions, clears the player's battle cooldowns and skill buffs, and queues the
		/// show job. With no spawner, none of this happens.
		/// </summary>
		public void SpawnBoss() {
			int spawnerId = currentStage.GetSpawnerId(MonsterWave);
			MonsterSpawner spawner = MonsterSpawnerManager.Instance.GetSpawner(spawnerId);
			if (spawner == null) {
				spawner = MonsterSpawnerManager.Instance.GetRandomNearbySpawner(player.OwnerActor.transform.position, 5);
			}
			if (spawner != null) {
				Actor bossActor = spawner.SpawnActor(StageManager.Instance.CurrentStage.BossId, true);
				boss = bossActor.Chara as Monster;
				ActorManager.Instance.StopAllAI();
				ActorManager.Instance.StopAllAction();
				ActorManager.Instance.player.CoolDowns.ClearBattleCoolDown();
				ActorManager.Instance.player.Buffs.ClearSkillBuffs();
				AIActive = false;
				AddJob(GameModeJobType.FightBossShowJob, Utility.JobSystem.Job.Make(FightBossShowJob()));
			}
		}
		
		/// <summary>
		/// Waits one frame and then 3 seconds. It then restarts the player's AI and navigation and
		/// all other AI before signalling the end of the boss show.
		/// </summary>
		IEnumerator FightBossShowJob() {
			yield return null;
			yield return new WaitForSeconds(3.0f);
			ActorManager.Instance.player.AI.Run();
			ActorManager.Instance.player.OwnerActor.aiNaviAgent.StartNavigation(this);
			ActorManager.Instance.StartAllAI();
			AIActive = true;
			TriggerOnBossShowEnd();
			BeginBattle(true);
		}
		
		public override void FightBoss ()
		{
			Stage.StageDark(StageManager.Instance.CurrentStage);
			SpawnBoss();
			base.FightBoss();
		}

		bool spawning;
		
		/// <summary>
		/// Ids of 0 or less are skipped with no delay. Every positive id waits 0.2 real seconds,
		/// even when CreateMonster returns null.
		/// </summary>
		IEnumerator SpawnMonstersJob(MonsterSpawner spawner, MonsterGroup group) {
			spawning = true;
			int i = 0;
			while(i < group.MonsterIds.Count) {
				int monId = group.MonsterIds[i];
				if (monId > 0) {
					Actor actor = ActorManager.Instance.CreateMonster(monId, false, Alignment.Monster);
					if (actor != null) {
						Monster mon = actor.Chara as Monster;
						mon.Stats.CharacterLevel = currentStage.MonsterLevel;
						spawner.Spawn(mon);
						mon.SetAI("AI_MonsterNormal");
						mon.AI.Run();
						mon.OwnerActor.aiNaviAgent.Enable();
					}
					yield return new WaitForRealSeconds(0.2f);
				}
				i++;
			}
			spawning = false;
			spawnJob = null;
			// Deaths during spawning cannot advance the wave, so the job does it itself. For
			// example, a group whose ids are all 0 creates nothing and moves straight to the next
			// wave.
			if (MonsterCount == 0) {
				MonsterWave++;
				SpawnMonsters();
			}
		}

		Utility.JobSystem.Job spawnJob = null;
		
		void OnCharacterDieCallback(object sender, CharacterEventArgs e) {
			Monster mon = e.Chara as Monster;
			// RemoveMonster follows, so a second death event for the same monster fails this
			// Contains check and is not counted twice.
			if (mon != null && ActorManager.Instance.Monsters.Contains(mon)) {
				killedCount++;
				ActorVital vital = mon.Stats.GetStat<ActorVital>(ActorStatType.Health);
				DamageMade += vital.StatValue;
				ActorManager.Instance.RemoveMonster(mon);
				MonsterCount--;
				// Between normal waves this only increments MonsterWave and does not start the
				// next wave itself.
				if (!spawning && MonsterCount == 0) {
					MonsterWave++;
					if (IsFightBoss) {
						LevelComplete();
						TD.obj["GuildRaid_progress"] = "1";
						// The damage total goes through the result parameter by truncation, so
						// 1234.7 becomes (BattleResultType)1234.
						EndBattle((BattleResultType)(int)DamageMade, IsFightBoss);
					}
				}
			}
		}

		public override void GameOver ()
		{
			TriggerGameOver();
			NotifyMgr.Broadcast("game_game_lose");
			int numTotalMonsters = 0;
			for (int i = 0; i < currentStage.MonsterGroups.Count; i++) {
				MonsterGroup group = currentStage.MonsterGroups[i];
				numTotalMonsters += group.MonsterIds.Count;
			}
			// Progress is 0.6 of the kill ratio. For example, 30 kills out of 50 listed ids gives
			// 0.36, stored as "0.36". The total counts every listed id, including ids of 0 or less
			// that never spawn.
			float progress = 0.6f * ((float)killedCount / (float)numTotalMonsters);
			TD.obj["GuildRaid_progress"] = string.Format("{0:f2}", progress);
			EndBattle((BattleResultType)(int)DamageMade, IsFightBoss);
		}
		
		void OnCreateMonsterCallback(object sender, MonsterEventArgs e) {
			MonsterCount++;
		}

		public override void GameModeOver ()
		{
			// Kills the job and clears the flag so the next run does not start blocked by a stale
			// spawning state.
			if (spawnJob != null) {
				spawnJob.KillJob();
				spawnJob = null;
			}
			spawning = false;
			base.GameModeOver ();
		}
		
		public override void Release ()
		{
			base.Release ();
			_instance = null;
		}
	}
	
}
