/*
 * Runs a one-on-one arena match. InitPlayer puts the local player in team 0 and builds the
 * opponent from BattleManager.OpponentId into team 1, shifting its level by a configured power
 * offset. Animator state behaviours call GameInit, InitPlayer and Fight as the state machine moves
 * on. LevelStartJob scripts the timed intro. Each kill event checks both teams: a win ends the
 * battle and completes the level, while a loss or draw goes through GameOver, which broadcasts the
 * result.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameSystem.SkillSystem;
using GameUI;
using WelriLix.Util.Notify;

namespace GameSystem {
	
	public class GameModePVPArena : GameModeBase {
		
		static GameModePVPArena _instance;
		
		/// <summary>
		/// Stored only; nothing in this class reads it.
		/// </summary>
		PVPModeType _pvpMode;
		
		public PVPModeType PVPMode {
			get { return _pvpMode; }
			set { _pvpMode = value; }
		}
		
		/// <summary>
		/// Two lists, created on first access: index 0 holds the local player and index 1 the
		/// opponent.
		/// </summary>
		List<Character>[] _team;
		public List<Character>[] Teams {
			get {
				if (_team == null) {
					_team = new List<Character>[2];
					for (int i = 0; i < _team.Length; i++) {
						_team[i] = new List<Character>();
					}
				}
				
				return _team;
			}
		}
		
		public override GameModeType ModeType {
			get { return GameModeType.PVPArena; }
		}

		public static GameModePVPArena Instance {
			get {
				if (_instance == null) {
					// Resolution order: GameRoot's pvpArenaMode field, then a scene search, then a
					// new "PVPArena" GameObject.
					_instance = GameRoot.Instance.pvpArenaMode;
					if (_instance == null) {
						_instance = GameObject.FindObjectOfType<GameModePVPArena>();
					}
					
					if (_instance == null) {
						GameObject go = new GameObject();
						go.name = "PVPArena";
						
						_instance = go.AddComponent<GameModePVPArena>();
					}
				}
				
				return _instance;
			}
		}

		public override void RegisterEvents ()
		{
			base.RegisterEvents ();
			ActorManager.Instance.OnCharacterKilled += OnCharacterKilledCallback;
		}
		
		public override void UnRegisterEvents ()
		{
			base.UnRegisterEvents ();
			ActorManager.Instance.OnCharacterKilled -= OnCharacterKilledCallback;
		}

		public override void ClearCallbacks()
		{
			base.ClearCallbacks ();
		}
		
		public void GameInit() {
			animator.SetBool("GameInitComplete", true);
			SpawnMonster = false;
		}

		void AdjustOpponentPower(Player opp) {
            // The list needs at least four entries. The opponent's UID is matched against
            // match_id_1 to match_id_4 to pick entry 0 to 3, and an unmatched UID leaves the
            // opponent unchanged.
            List<int> powers = DataParserHelper.getIntListFromString(DataStorage.Instance.my_character_challenge_info.battle_power_adjust);
            if(powers.Count < 4)
                return;
            GameDebug.BeginSample("AdjustOpponentPower");
            if (opp.PlayerUID == DataStorage.Instance.my_character_challenge_info.match_id_1)
            {
                AdjustOpponentPower(opp, powers[0]);
            }
            else if (opp.PlayerUID == DataStorage.Instance.my_character_challenge_info.match_id_2)
            {
                AdjustOpponentPower(opp, powers[1]);
            }
            else if (opp.PlayerUID == DataStorage.Instance.my_character_challenge_info.match_id_3)
            {
                AdjustOpponentPower(opp, powers[2]);
            }
            else if (opp.PlayerUID == DataStorage.Instance.my_character_challenge_info.match_id_4)
            {
                AdjustOpponentPower(opp, powers[3]);
            }
            GameDebug.EndSample();
		}

		/// <summary>
		/// Turns a power offset into a level offset using each level's DeltaPower from the
		/// opponent's stat table. A zero offset or a missing table changes nothing.
		/// </summary>
		void AdjustOpponentPower(Player opp, int adjPower) {
			if (adjPower == 0) return;
			
			StatLevelAsset stat = StatLevelDatabase.Instance.GetById(opp.Id);
			if (stat == null) return;
			
			int plus = 0;
			int level = opp.Level.Level;
			if (adjPower > 0) {
				// Each pass advances level by one and uses that level's delta. It stops at the
				// stat table's end.
				while (adjPower > 0 && level < stat.LevelStats.Count) {
					CharacterLevelStatsAsset data = stat.GetByLevel(level + 1);
					if (data != null) {
						adjPower -= data.DeltaPower;
					} else {
						break;
					}
					level++;
					plus++;
				}
				// For example, from level 10 with adjPower 50 and deltas of 30: level 11 leaves
				// 20, level 12 leaves -10, plus is 2, and the opponent ends up one level higher.
				if (plus != 0) plus--;
			} else if (adjPower < 0) {
				// Mirrors the upward walk but stops at level 1. For example, from level 10 with
				// -50 and deltas of 30, level 9 leaves -20 and level 8 leaves 10. That gives plus
				// -2, trimmed to -1.
				while (adjPower < 0 && level > 1) {
					CharacterLevelStatsAsset data = stat.GetByLevel(level - 1);
					if (data != null) {
						adjPower += data.DeltaPower;
					} else {
						break;
					}
					level--;
					plus--;
				}
				if (plus != 0) plus++;
			} 

			// CharacterLevel and Level.Level are moved by the same amount so they stay in step.
			opp.Stats.CharacterLevel += plus;
			opp.Level.Level += plus;
		}
		
		public override void InitPlayer ()
		{
			GameDebug.BeginSample("InitPlayer");

			ActorManager.Instance.player = PlayerManager.Instance.player;
			Player player = ActorManager.Instance.player;
			ActorManager.Instance.InitCharacter(player);
			
			PlayerSpawnerManager.Instance.RandomSpawnPlayer();
			PlayerManager.Instance.UpdateBuffs(player);
			player.Recover(0f);
			player.Deactive();
			player.SkillMgr.SetActiveEquipBag(true);
			
			// Cleared before refilling, so running InitPlayer again does not pile up old
			// characters.
			for (int i = 0; i < Teams.Length; i++) {
				Teams[i].Clear();
			}
			
			Teams[0].Add(player);
			
			Player opp = CharacterManager.CreatePlayer(BattleManager.Instance.OpponentId);
			ActorManager.Instance.InitCharacter(opp);
			AdjustOpponentPower(opp);
			opp.SkillMgr.SetActiveEquipBag(true);
			opp.Deactive();
			
			// Uses a random spawner near the world origin, passing 1.
			MonsterSpawner spawner = MonsterSpawnerManager.Instance.GetRandomNearbySpawner(Vector3.zero, 1);
			spawner.Spawn(opp);
			
			// Registered in ActorManager's monster list and given Monster alignment, so it sits on
			// the opposite side from the player.
			ActorManager.Instance.AddMonster(opp);
			
			opp.ActorAlignment = Alignment.Monster;
			opp.Recover(0f);
			
			Teams[1].Add(opp);
			
			// AI stays stopped and both fighters face each other until the intro finishes.
			ActorManager.Instance.StopAllAI();
			player.OwnerActor.Movement.LookTowardsInstant(opp.OwnerActor.transform);
			opp.OwnerActor.Movement.LookTowardsInstant(player.OwnerActor.transform);
			
			LevelStart();
			
			GameDebug.EndSample();
		}

		/// <summary>
		/// Timed intro of about 8 seconds (1 + 0.5 + 1 + 1 + 1.5 + 3): fog colour and camera
		/// arrival, fade-in and HUD, pets for both sides, teleport-in with AI stopped again, the
		/// countdown broadcast, and finally battle start.
		/// </summary>
		protected override IEnumerator LevelStartJob ()
		{
			yield return new WaitForSeconds(1.0f);
			FadeManager.Instance.SetFadeColor(StageManager.Instance.CurrentStage.FogColor);
			CameraManager.Instance.MainCamera.PlayArriveNewLevel();
			TriggerLevelInitComplete();
			yield return new WaitForSeconds(0.5f);
			if (!FadeManager.Instance.FaderGame.IsFadeIn) 
				FadeManager.Instance.FadeIn(2);
			BattleHUDManager.Instance.Active();
			yield return new WaitForSeconds(1.0f);
			ActorManager.Instance.UpdatePets(ActorManager.Instance.player);
			// Relies on InitPlayer having put the opponent Player at Teams[1][0].
			if (Teams[1].Count > 0) {
				ActorManager.Instance.UpdatePets((Player) Teams[1][0]);
			}
			yield return new WaitForSeconds(1.0f);
			ActorManager.Instance.StartBattle(ModeType);
			ActorManager.Instance.player.TeleportIn();
			ActorManager.Instance.PetsTeleportIn();
			ActorManager.Instance.MonstersTeleportIn();
			ActorManager.Instance.StopAllAI();
			yield return new WaitForSeconds(1.5f);
			NotifyMgr.Broadcast("game_pvp_arena_count_down");
			TriggerStageShowBegin();
			yield return new WaitForSeconds(3.0f);
			animator.SetBool("LevelStart", true);
			BeginBattle(false);
			RemoveJob(GameModeJobType.LevelStartJob);
			LevelStarted = true;
		}
		
		/// <summary>
		/// Activates every member of both teams; the SBPVPFight state calls it on entry.
		/// </summary>
		public void Fight() {
			for (int i = 0; i < Teams.Length; i++) {
				for (int j = 0; j < Teams[i].Count; j++) {
					Teams[i][j].Active();
				}
			}
		}
		
		/// <summary>
		/// An empty team counts as dead. Team 0 dead with team 1 alive gives Lose, the reverse
		/// gives Win, and both dead gives Draw. If both are alive it returns false and leaves
		/// BattleResult unchanged.
		/// </summary>
		public bool CheckGameOver() {
			bool team0Die = true;
			bool team1Die = true;
			for (int j = 0; j < Teams[0].Count; j++) {
				if (!Teams[0][j].IsDead()){
					team0Die = false;
				}
			}
			for (int j = 0; j < Teams[1].Count; j++) {
				if (!Teams[1][j].IsDead()){
					team1Die = false;
				}
			}
			if (team0Die && !team1Die) {
				BattleResult = BattleResultType.Lose;
				return true;
			} else if (!team0Die) {
				if (team1Die) {
					BattleResult = BattleResultType.Win;
					return true;
				}
			} else if (team0Die) {
				if (team1Die) {
					BattleResult = BattleResultType.Draw;
					return true;
				}
			}
			return false;
		}
		
		void OnCharacterKilledCallback(object sender, DamageEventArgs e) {
			// Draw and Lose both take the GameOver path; only Win calls EndBattle and
			// LevelComplete here.
			if (CheckGameOver()) {
				if (BattleResult == BattleResultType.Win) {
					EndBattle(BattleResultType.Win, false);
					LevelComplete();
				} else {
					GameOver();
				}
				animator.SetBool("GameOver", true);
			}
		}

		public override void TriggerOnLevelCompleteShowEnd ()
		{
			base.TriggerOnLevelCompleteShowEnd ();
			// Sends the stored result after the base show-end handling.
			NotifyMgr.Broadcast<BattleResultType>("game_pvp_arena_end", BattleResult);
		}
		
		public override void GameOver ()
		{
			base.GameOver ();
			// GameOver sends the same end notice, so listeners get it on every outcome.
			NotifyMgr.Broadcast<BattleResultType>("game_pvp_arena_end", BattleResult);
		}
		
		public override void Release ()
		{
			base.Release ();
			// Clears the static so the next Instance access resolves again.
			_instance = null;
		}
	}
}
