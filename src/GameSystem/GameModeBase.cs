/*
 * Drives one game mode's lifecycle as a MonoBehaviour state holder: start, level init, level start
 * show, battles, level completion, boss fights, pause and game end. Timed sequences run as
 * coroutine Jobs kept in the Jobs dictionary, one per GameModeJobType, so starting a sequence
 * kills any earlier one of the same type. Progress is signalled three ways: C# events for direct
 * listeners, bools on the attached Animator ("LevelInitComplete", "LevelStart", "LevelComplete",
 * "FightBoss", "GameOver"), and string broadcasts through NotifyMgr. A typical run is StartGame,
 * InitLevel, LevelStart, BeginBattle and EndBattle pairs, then GameEnd, whose job finishes in
 * GameModeOver. Most of the work is delegated to manager singletons such as ActorManager,
 * StageManager, BattleManager and FadeManager.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Utility.JobSystem;


namespace GameSystem
{
	public abstract class GameModeBase : MonoBehaviour, IGameMode
	{
		protected string _name;
		protected bool _gameStart = false;
		private bool _fightBoss = false;
		private bool _levelComplete = false;
		private bool _levelStarted = false;
		private BattleResultType _battleResult = BattleResultType.None;
		private bool _gamePaused = false;
        protected Animator _animator;
		/// <summary>
		/// Running coroutine jobs keyed by type; holds at most one job per type, because AddJob
		/// replaces any existing entry.
		/// </summary>
		private Dictionary<GameModeJobType, Job> _jobs;

		public int testStageLevel = 0;
		public int testPlayerLevel = 0;
		/// <summary>
		/// Real seconds of full freeze (timeScale 0) at the start of LevelCompleteShowJob.
		/// </summary>
		public float killTimeDuration = 0.3f;
		/// <summary>
		/// Time scale applied during the slow-motion phase that follows the freeze.
		/// </summary>
		public float slowTimeRate = 0.1f;
		public float slowTimeDuration = 2.5f;
		public bool AIActive = true;
		public CharacterClassType testPlayerClass = CharacterClassType.Warrior;

		#region IGameMode implementation
		public virtual GameModeType ModeType {
			get {
				return GameModeType.None;
			}
		}

		public string Name {
			get {
				return _name;
			}
			set {
				_name = value;
			}
		}
		#endregion

		public event EventHandler OnGameEnd;
		public event EventHandler OnGameModeOver;
		public event EventHandler OnGameOver;
		public event EventHandler OnGameStart;

		public event EventHandler OnLevelComplete;
		public event EventHandler OnLevelCompleteShowEnd;
        public event EventHandler OnStageShowBegin;

		public event EventHandler OnFightBoss;
		public event EventHandler OnBossShowEnd;
		public event EventHandler OnBossAwardEnd;
		public event EventHandler OnBossBattleBegin;

		public event EventHandler OnLevelStartCutscene;
		public event EventHandler OnLevelInitComplete;

		/// <summary>
		/// Cached lazily on first access, so it works even if read before any Unity start-up
		/// callback has run.
		/// </summary>
		public Animator animator {
			get {
				if (_animator == null) {
					_animator = gameObject.GetComponent<Animator> ();
				}
				return this._animator;
			}
		}

		public virtual bool GameStart {
			get {
				return _gameStart;
			}
			set {
				_gameStart = value;
			}
		}

        public bool GamePaused
        {
            get { return _gamePaused; }
            set { _gamePaused = value; }
        }

		public bool IsFightBoss {
			get {
				return _fightBoss;
			}
			set {
				_fightBoss = value;
			}
		}

		public bool LevelCompleted {
			get {
				return _levelComplete;
			}
			set {
				_levelComplete = value;
			}
		}

		/// <summary>
		/// Setting true also asks GameManager to switch to a queued next game mode when
		/// nextGameModeData is set; setting false has no side effect.
		/// </summary>
		public bool LevelStarted {
			get {
				return this._levelStarted;
			}
			set {
				this._levelStarted = value;
				if (_levelStarted) {
					if(GameManager.Instance.nextGameModeData != null){
						GameManager.Instance.SetNextGameMode();
					}
				}
			}
		}

		public BattleResultType BattleResult {
			get {
				return _battleResult;
			}
			set {
				_battleResult = value;
			}

		}

		public virtual bool SpawnMonster{ get; set;}

		/// <summary>
		/// Created on first access, so callers never see a null dictionary.
		/// </summary>
		public Dictionary<GameModeJobType, Job> Jobs {
			get {
				if (_jobs == null) {
					_jobs = new Dictionary<GameModeJobType, Job> ();
				}
				return _jobs;
			}
		}

		/// <summary>
		/// Freezes play by stopping AI and actions, disabling the Animator so its state stops
		/// advancing, and pausing every running job; EndBattleFinishJob polls GamePaused and waits
		/// until it is cleared.
		/// </summary>
		public virtual void GamePause()
		{
            GamePaused = true;
            ActorManager.Instance.StopAllAI();
            ActorManager.Instance.StopAllAction();
            animator.enabled = false;

			foreach (Job job in Jobs.Values) {
				if (job != null) {
					job.PauseJob();
				}
			}
		}

		/// <summary>
		/// Re-enables the Animator, restarts AI and unpauses the jobs paused by GamePause.
		/// </summary>
		public virtual void GameResume()
		{
            GamePaused = false;

            animator.enabled = true;                
			ActorManager.Instance.StartAllAI ();
			foreach (Job job in Jobs.Values) {
				if (job != null) {
					job.UnPauseJob();
				}
			}
		}

		/// <summary>
		/// Runs only while GameStart is true and clears it right away, so a second call (for
		/// example from both EndBattleFinishJob branches and a death) returns early.
		/// </summary>
		public void GameEnd ()
		{
            if (!GameStart)
            {
                return;
            }

		    SetSpawnEnemy(false);
            GameStart = false;
            LevelStarted = false;
			MonsterSpawnerManager.Instance.StopSpawnning ();
            animator.SetBool("LevelInitComplete", false);

            WelriLix.Util.Notify.NotifyMgr.Broadcast("game_game_over");

			ActorManager.Instance.EndBattle (ModeType);
			Stage.StageLight (StageManager.Instance.CurrentStage);
			if (!ActorManager.Instance.player.IsDead()) {
				ActorManager.Instance.RemoveAllMonster(false);
			}

			if (OnGameEnd != null) {
				OnGameEnd (this, null);
			}

			// The fade, teleport and mode teardown continue asynchronously in GameEndJob;
			// CanTransNextGameMode is cleared at once, before that job finishes.
			Job job = Job.Make (GameEndJob ());
			AddJob (GameModeJobType.GameEndJob, job);

			GameManager.Instance.CanTransNextGameMode = false;
		}

		/// <summary>
		/// Waits in scaled time: 1.5 + 0.1 + 4 = 5.6 s when rebirthing, 1.5 + 0.1 + 2 = 3.6 s
		/// otherwise, before calling GameModeOver.
		/// </summary>
		private IEnumerator GameEndJob() {
			yield return new WaitForSeconds (1.5f);

			// Fade colour picks the fog of the stage that comes next: the queued NextStage, else
			// the saved single-play stage when it differs from the current one, else the current
			// stage; grey is kept when none is found.
			Color color = Color.grey;
			if(StageManager.Instance.NextStage != null){
				color = StageManager.Instance.NextStage.FogColor;
			}else if (StageManager.Instance.CurrentStage.Id != PlayerManager.Instance.singleplayStatus.StageId) {
				Stage s = StageManager.CreateStage (PlayerManager.Instance.singleplayStatus.StageId);
				if (s != null) {
					color = s.FogColor;
				}
			} else {
				if(StageManager.Instance.CurrentStage != null){
					color = StageManager.Instance.CurrentStage.FogColor;
				}
			}
			FadeManager.Instance.SetFadeColor( color,false);
			FadeManager.Instance.FadeOut ();

			if (BattleManager.Instance.Rebirthing) {
				CameraManager.Instance.MainCamera.PlayRebirth();
				yield return new WaitForSeconds(0.1f);
				ActorManager.Instance.player.TeleportOut();
				yield return new WaitForSeconds(4f);
			} else {
				CameraManager.Instance.MainCamera.GotoNextLevel();
				yield return new WaitForSeconds(0.1f);
				ActorManager.Instance.player.TeleportOut();
				yield return new WaitForSeconds(2f);
			}

			GameModeOver ();
			RemoveJob (GameModeJobType.GameEndJob);
		}


		/// <summary>
		/// Falls back to singlePlayMode when no next mode is queued, clears every actor type,
		/// deactivates this GameObject and unhooks stage and death events before announcing
		/// OnGameModeOver.
		/// </summary>
		public virtual void GameModeOver() {
			if (GameRoot.Instance.NextGameMode == null) {
				GameRoot.Instance.NextGameMode = GameRoot.Instance.singlePlayMode;
			}

            ActorManager.Instance.player.Deactive();
			ActorManager.Instance.RemoveAllMonster (true);
			ActorManager.Instance.RemovePets ();
			ActorManager.Instance.RemoveAllFriends ();
			ActorManager.Instance.RemoveAllOtherPlayers ();

            this.gameObject.SetActive(false);
			UnRegisterEvents ();
			if (OnGameModeOver != null) {
				OnGameModeOver (this, null);
			}
            WelriLix.Util.Notify.NotifyMgr.Broadcast("game_gamemode_over");
        }		

		/// <summary>
		/// Reached from OnCharacterDieCallback when the player dies; reports a Lose result for the
		/// current fight, boss or not.
		/// </summary>
		public virtual void GameOver(){

			TriggerGameOver ();

            animator.SetBool("GameOver", true);
            WelriLix.Util.Notify.NotifyMgr.Broadcast("game_game_lose");
            EndBattle(BattleResultType.Lose, IsFightBoss);
		}

		public void TriggerGameOver() {
			if (OnGameOver != null) {
				OnGameOver (this, null);
			}
		}

		public virtual void ClearCallbacks() {
			OnGameEnd = null;
			OnGameOver = null;
			OnGameStart = null;
			OnLevelComplete = null;
            OnStageShowBegin = null;
			OnGameModeOver = null;
			OnBossShowEnd = null;
			OnBossAwardEnd = null;
			OnFightBoss = null;
			OnLevelStartCutscene = null;
            
		}
		/// <summary>
		/// Pair with UnRegisterEvents; GameModeOver calls it, so the handlers are removed when the
		/// mode finishes.
		/// </summary>
		public virtual void RegisterEvents() {
            StageManager.Instance.OnStageChange += OnStageChangeCallback;
            ActorManager.Instance.OnCharacterDie += OnCharacterDieCallback;
        }
		public virtual void UnRegisterEvents() {
            StageManager.Instance.OnStageChange -= OnStageChangeCallback;
            ActorManager.Instance.OnCharacterDie -= OnCharacterDieCallback;
        }

		/// <summary>
		/// Disabling also clears GameStart. The Animator is rebound, resetting its parameters and
		/// state, only when its enabled state actually changes.
		/// </summary>
		public virtual void SetEnable (bool flag)
		{
			if (!flag) {
				GameStart = false;
			}
			if (animator.enabled != flag) {
				animator.Rebind();
				animator.enabled = flag;
			}
			gameObject.SetActive (flag);
		}

		public virtual void SetSpawnEnemy(bool flag)
		{
			SpawnMonster = flag;
		}

		/// <summary>
		/// Kills all jobs before the GameStart check, so leftover sequences are cleared even when
		/// the mode is already running.
		/// </summary>
		public virtual void StartGame ()
		{
            RemoveAllJobs();
			if (GameStart) {
				return;
			}
			SetEnable (true);
			GameStart = true;
		}

		public virtual void InitLevel ()
		{
			Job job = Job.Make (InitLevelJob ());
			AddJob (GameModeJobType.InitLevelJob, job);
		}

		/// <summary>
		/// Waits 1 s, then polls every 0.5 s until BattleManager reports Running; if BattleManager
		/// is null the loop exits and init proceeds.
		/// </summary>
		private IEnumerator InitLevelJob(){
			yield return new WaitForSeconds (1f);
			while (BattleManager.Instance != null && !BattleManager.Instance.Running) {
				yield return new WaitForSeconds(0.5f);
			}
			InitLevelImplement ();
			RemoveJob (GameModeJobType.InitLevelJob);
		}

		/// <summary>
		/// Without a PlayerManager a test player is built from testPlayerClass and testPlayerLevel;
		/// the level is applied once and then reset to 0.
		/// </summary>
		public virtual void InitLevelImplement ()
		{
			if (PlayerManager.Instance == null) {
				PlayerManager manager = new PlayerManager ();
				PlayerAccount account = new PlayerAccount ();
				account.Name = "test";
				manager.player = manager.Create (testPlayerClass, account);
				if (testPlayerLevel > 0) {
					manager.player.Stats.CharacterLevel = testPlayerLevel;
					testPlayerLevel = 0;
				}
				PlayerManager.Instance = manager;
			}


			if (testStageLevel > 0) {
			}

			IsFightBoss = false;
			// Stage choice: a queued NextStage wins; otherwise a new stage is created when the
			// current one is missing or differs from the saved single-play StageId; only when the
			// current stage already matches is it reused and LevelInitComplete called here
			// directly.
			Stage stage = StageManager.Instance.NextStage;
			if (stage == null) {
				if (StageManager.Instance.CurrentStage == null || StageManager.Instance.CurrentStage.Id != PlayerManager.Instance.singleplayStatus.StageId) {
					stage = StageManager.CreateStage (PlayerManager.Instance.singleplayStatus.StageId);
				} else {
					stage = StageManager.Instance.CurrentStage;
					LevelInitComplete ();
				}
			}

			StageManager.Instance.CurrentStage = stage;
			StageManager.Instance.NextStage = null;
			SetSpawnEnemy(true);
			LevelCompleted = false;
		}

		/// <summary>
		/// Resets the spawners and forces a garbage collection before flagging the Animator; also
		/// runs from OnStageChangeCallback.
		/// </summary>
		public virtual void LevelInitComplete ()
		{
			MonsterSpawnerManager.Instance.Reset ();
			System.GC.Collect ();
			animator.SetBool("LevelInitComplete", true);
		}

		/// <summary>
		/// Stops AI and starts the kill-cam sequence; listeners get OnLevelCompleteShowEnd when it
		/// finishes.
		/// </summary>
		public void LevelComplete() {
			animator.SetBool ("LevelComplete", true);
			LevelCompleted = true;
			ActorManager.Instance.StopAllAI ();

			Job job = Job.Make (LevelCompleteShowJob ());
			AddJob (GameModeJobType.LevelCompleteShowJob, job);
		}

		public void TriggerLevelCompleteEvent() {
			if (OnLevelComplete != null) {
				OnLevelComplete (this, null);
			}
		}

		/// <summary>
		/// Real-time waits are needed because scaled WaitForSeconds would never finish at timeScale
		/// 0. With defaults: 0.3 s frozen, 2.5 s at 0.1 speed, 1 s at GameSpeed, about 3.8 s in
		/// all.
		/// </summary>
		private IEnumerator LevelCompleteShowJob() {
			Time.timeScale = 0;
			yield return new WaitForRealSeconds (killTimeDuration);
			Time.timeScale = slowTimeRate;
			yield return new WaitForRealSeconds (slowTimeDuration);
			Time.timeScale = GameManager.GameSpeed;
			yield return new WaitForRealSeconds (1f);
			TriggerOnLevelCompleteShowEnd ();
			RemoveJob (GameModeJobType.LevelCompleteShowJob);
		}

		public virtual void FightBoss() {
            IsFightBoss = true;
            animator.SetBool("FightBoss", true);
			TriggerFightBoss ();
		} 

		public virtual void InitPlayer() {

			ActorManager.Instance.player = PlayerManager.Instance.player;
			Player player = ActorManager.Instance.player;
			ActorManager.Instance.InitCharacter (player);
			PlayerSpawnerManager.Instance.RandomSpawnPlayer();
			PlayerManager.Instance.UpdateBuffs(player);
			ActorManager.Instance.UpdatePets(ActorManager.Instance.player);
			player.Recover(0);
			player.Deactive();
		}

        /// <summary>
        /// CanTransNextGameMode is set true at once, while the arrival sequence is still running in
        /// LevelStartJob.
        /// </summary>
        public virtual void LevelStart()
        {
            WelriLix.Util.Notify.NotifyMgr.Broadcast("game_level_start");

            Job job = Job.Make(LevelStartJob());
			AddJob (GameModeJobType.LevelStartJob, job);

			GameManager.Instance.CanTransNextGameMode = true;
		}
		
		/// <summary>
		/// Scaled timeline of 1 + 0.5 + 0.6 + 2 = 4.1 s: fog colour and camera arrival,
		/// OnLevelInitComplete, fade-in and HUD, battle start and teleports, then stage show and
		/// LevelStarted.
		/// </summary>
		protected virtual IEnumerator LevelStartJob() {
			
			yield return new WaitForSeconds (1f);
			FadeManager.Instance.SetFadeColor (StageManager.Instance.CurrentStage.FogColor,false);
			CameraManager.Instance.MainCamera.PlayArriveNewLevel ();

            TriggerLevelInitComplete ();
			yield return new WaitForSeconds(0.5f);
			FadeManager.Instance.FadeIn();
			GameUI.BattleHUDManager.Instance.Active ();
			
			yield return new WaitForSeconds(0.6f);
			ActorManager.Instance.StartBattle(ModeType);

			ActorManager.Instance.player.TeleportIn();
			ActorManager.Instance.PetsTeleportIn();
			
			yield return new WaitForSeconds(2f);
			TriggerStageShowBegin(); 
			
			LevelStarted = true;

			RemoveJob (GameModeJobType.LevelStartJob);
		}

		protected void TriggerLevelInitComplete() {
			if (OnLevelInitComplete != null) {
				OnLevelInitComplete (this, null);
			}
		}

		/// <summary>
		/// Also fires the game-start step, which sets the Animator's "LevelStart" bool and raises
		/// OnGameStart.
		/// </summary>
		public virtual void TriggerStageShowBegin() {
			if (OnStageShowBegin != null) {
				OnStageShowBegin (this, null);
			}
            WelriLix.Util.Notify.NotifyMgr.Broadcast<GameModeType>("game_stage_show_begin", ModeType);
            TriggerOnGameStart ();
		}


		public virtual void StartAllAI() {

			Player player = ActorManager.Instance.player;
			player.OwnerActor.aiNaviAgent.ResetAndStart ();
			player.SetAI ("AI_MonsterNormal");
			
		}

		public virtual void TriggerOnGameStart() {
			animator.SetBool("LevelStart", true);
			if (OnGameStart != null) {
				OnGameStart (this, null);
			}
		}

        public virtual void TriggerOnLevelCompleteShowEnd()
        {
            if (OnLevelCompleteShowEnd != null)
            {
                OnLevelCompleteShowEnd(this, null);
            }
            WelriLix.Util.Notify.NotifyMgr.Broadcast("game_level_complete_show_end");
        }

        public void TriggerOnBossShowEnd() {
			if (OnBossShowEnd != null) {
				OnBossShowEnd (this, null);
			}
		}

		public void TriggerOnBossAwardEnd() {
			if (OnBossAwardEnd != null) {
				OnBossAwardEnd (this, null);
			}
		}
		
		public void TriggerOnLevelStartCutscene() {
			if (OnLevelStartCutscene != null) {
				OnLevelStartCutscene (this, null);
			}
		}
		
		/// <summary>
		/// AI stays stopped until the server confirms the battle; the request and subscription
		/// happen only for a positive PlayerUID, so with no UID the AI is not restarted here.
		/// </summary>
		public virtual void BeginBattle(bool isBossBattle) {
			IsFightBoss = isBossBattle;
			ActorManager.Instance.StopAllAI ();
			if (PlayerManager.Instance.PlayerUID > 0) {
				BattleManager.Instance.BeginBattle (StageManager.Instance.CurrentStage.Id, isBossBattle);
				BattleManager.Instance.OnServerBeginBattle += this.OnServerBeginBattleCallback;
			}
		}
		
		/// <summary>
		/// Unsubscribes itself so it runs once per BeginBattle; AI restarts only when AIActive is
		/// true.
		/// </summary>
		private void OnServerBeginBattleCallback (object sender, EventArgs e)
		{
			if (BattleManager.Instance != null) {
				BattleManager.Instance.OnServerBeginBattle -= OnServerBeginBattleCallback;
			}
			if (this.AIActive) {
				ActorManager.Instance.StartAllAI ();
			}
		}
		
		/// <summary>
		/// The result enum is sent as its int value. Spawning stays off until the server reply
		/// schedules EndBattleFinishJob, which may turn it back on.
		/// </summary>
		public virtual void EndBattle(BattleResultType type, bool isBossBattle) {
			int battleResult = (int)type;
			if (PlayerManager.Instance.PlayerUID > 0) {
				BattleManager.Instance.EndBattle (StageManager.Instance.CurrentStage.Id, battleResult, isBossBattle);				
				SetSpawnEnemy(false);
				BattleManager.Instance.OnServerEndBattle += this.OnServerEndBattleCallback;
			}
		}
		
		/// <summary>
		/// Waits while paused, polling every 0.5 s. A dead player or a completed level ends the
		/// game and stops here, leaving this job's entry in Jobs. Otherwise spawning resumes.
		/// </summary>
		public virtual IEnumerator EndBattleFinishJob() {
            while (GamePaused)
            {
                yield return new WaitForSeconds(0.5f);
            }
            if (ActorManager.Instance.player.IsDead())
			{
				GameEnd();
				yield break;
			}

			if (LevelCompleted) {
				GameEnd();
				yield break;
			}
			
			SetSpawnEnemy(true);
			RemoveJob (GameModeJobType.EndBattleFinishJob);
		}

		/// <summary>
		/// One-shot handler: unsubscribes itself, then schedules the post-battle check.
		/// </summary>
		private void OnServerEndBattleCallback (object sender, EventArgs e)
		{
			if (BattleManager.Instance != null) {
				BattleManager.Instance.OnServerEndBattle -= OnServerEndBattleCallback;
			}
			Job job = Job.Make (EndBattleFinishJob ());
			AddJob (GameModeJobType.EndBattleFinishJob, job);
		}

		void OnDestroy(){
			Release ();
		}

		public virtual void TriggerGameOverEvent() {
			if (OnGameOver != null) {
				OnGameOver (this, null);
			}
		}

		public virtual void TriggerOnBossBattleBegin() {
			if (OnBossBattleBegin != null) {
				OnBossBattleBegin (this, null);
			}
		}

		public virtual void TriggerFightBoss() {
			if (OnFightBoss != null) {
				OnFightBoss (this, null);
			}
		}

		void OnStageChangeCallback (object sender, StageChangeEventArgs e) {
			LevelInitComplete ();
		}

		/// <summary>
		/// Removing first kills any running job of the same type and avoids the duplicate-key
		/// exception Dictionary.Add would throw.
		/// </summary>
		protected void AddJob(GameModeJobType type, Job job) {
			RemoveJob (type);
			Jobs.Add (type, job);
		}

		protected void RemoveJob(GameModeJobType type) {
			if (Jobs.ContainsKey (type)) {
				if (Jobs [type] != null) {
					Jobs [type].KillJob ();
				}
				Jobs.Remove (type);
			}
		}

		/// <summary>
		/// Kills every job before clearing; Clear runs after the loop, so the dictionary is not
		/// modified while it is being enumerated.
		/// </summary>
		protected void RemoveAllJobs() {
			foreach (Job job in Jobs.Values) {
				if (job != null) {
					job.KillJob();
				}
			}
			Jobs.Clear ();
		}
		
		public virtual void SpawnMonsters() {
			
		}

		/// <summary>
		/// Only the player's death triggers GameOver; monster and other deaths are ignored here.
		/// </summary>
		private void OnCharacterDieCallback (object sender, CharacterEventArgs e)
		{
			if (e.Chara == ActorManager.Instance.player) {
				GameOver();
			}
		}
		
		public virtual void Release() {	
			ClearCallbacks ();
		}
	}
}
