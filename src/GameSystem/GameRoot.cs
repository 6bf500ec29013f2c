/*
 * Persistent root that holds one instance of each game mode and switches between them. Instance
 * finds it in the scene or instantiates the "GameRoot" prefab from Resources and keeps it across
 * scene loads. StartGame defaults to single play, subscribes to the mode's events and starts it.
 * SetNextStage or SetNextGameMode queue a follow-up mode. When the current mode raises
 * OnGameModeOver, subscriptions move from the old mode to the queued one, which then starts.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Util.Notify;

namespace GameSystem
{
	public class GameRoot : MonoBehaviour {
		static GameRoot _instance;
		public static GameRoot Instance {
			get {
				if (_instance == null)
				{
					_instance = GameObject.FindObjectOfType<GameRoot>();
				}
				
				if (_instance == null)
				{
					// If the prefab cannot be loaded, Instance stays null.
					GameObject prefab = Resources.Load("GameRoot") as GameObject;
					if (prefab != null)
					{
						GameObject go = GameObject.Instantiate(prefab);
						go.name = "GameRoot";
						_instance = go.GetComponent<GameRoot>();
						GameObject.DontDestroyOnLoad(go);
					}
				}
				
				return _instance;
			}
		}
		
		GameModeBase _currentGameMode;
		GameModeBase _nextGameMode;
		
		Dictionary<GameModeType, GameModeBase> _gameModes;
		
		public event EventHandler<GameModeChangeEventArgs> OnGameModeChange;
		public event EventHandler<GameModeEventArgs> OnCurrentGameModeEnd;
		public event EventHandler<GameModeEventArgs> OnCurrentGameModeStart;
		
		/// <summary>
		/// Built once from the inspector fields on first access, so later field changes are not
		/// reflected. ChallengeBoss and Singleplay share singlePlayMode, so StopLogic disables it
		/// twice.
		/// </summary>
		public Dictionary<GameModeType, GameModeBase> GameModes {
			get {
				if (_gameModes == null) {
					_gameModes = new Dictionary<GameModeType, GameModeBase>();
					_gameModes.Add(GameModeType.DevilSpace, devilSpaceMode);
					_gameModes.Add(GameModeType.PVPArena, pvpArenaMode);
					_gameModes.Add(GameModeType.PVPRob, pvpRobMode);
					_gameModes.Add(GameModeType.Singleplay, singlePlayMode);
					_gameModes.Add(GameModeType.SkyTower, skyTowerMode);
					_gameModes.Add(GameModeType.ChallengeBoss, singlePlayMode);
					_gameModes.Add(GameModeType.GuildRaid, guildRaidMode);
				}
				
				return _gameModes;
			}
		}
		
		public GameModeBase CurrentGameMode {
			get { return _currentGameMode; }
			set {
				// While the current mode is still null, the change event gives None as the old
				// mode's ModeType.
				if (_currentGameMode != value) {
					if (OnGameModeChange != null) {
						// The change event and broadcast fire before the field is assigned, so
						// handlers reading CurrentGameMode still see the old mode.
						OnGameModeChange(this, new GameModeChangeEventArgs(_currentGameMode != null ? _currentGameMode.ModeType : GameModeType.None, value.ModeType));
					}
					NotifyMgr.Broadcast<GameModeBase>("game_current_game_mode_change", value);
				     _currentGameMode = value; 
				}
			}
		}
		
		public GameModeBase NextGameMode {
			get { return _nextGameMode; }
			set { _nextGameMode = value; }
		}
		
		/// <summary>
		/// Returns null for types missing from the map.
		/// </summary>
		public GameModeBase GetGameMode(GameModeType type) {
			if (!GameModes.ContainsKey(type))
				return null;
			
			return GameModes[type];
		}
		
		/// <summary>
		/// Used only by LoadUIScene when no PlayerManager exists yet.
		/// </summary>
		public int testStageId;
		public CharacterClassType testPlayer;
		public int testPlayerLevel;
		
		public GameModeSingleplay singlePlayMode;
		public GameModePVPArena pvpArenaMode;
		public GameModeSkyTower skyTowerMode;
		public GameModeDevilSpace devilSpaceMode;
		public GameModePVPRob pvpRobMode;
		public GameModeGuildRaid guildRaidMode;

		public Animator animator;
		
		/// <summary>
		/// Rebind resets the animator's state before it is enabled again.
		/// </summary>
		public void BeginLogic() {
			animator.Rebind();
			animator.enabled = true;
		}
		
		public void StopLogic() {
			foreach (IGameMode mode in GameModes.Values) {
				mode.SetEnable(false);
			}
			
			animator.Rebind();
			animator.enabled = false;
		}
		
		/// <summary>
		/// Keeps the screen awake and fires "GotoGamePlay" before the mode starts.
		/// </summary>
		public void StartGame() {
			CameraManager.Instance.SetActive(true);
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			if (animator != null) {
				animator.SetTrigger("GotoGamePlay");
			}
			if (CurrentGameMode == null) {
				CurrentGameMode = singlePlayMode;
			}
			if (CurrentGameMode != null) {
				BindCallbacks();
				CurrentGameMode.SetEnable(true);
				CurrentGameMode.StartGame();
			}
		}

		public void LoadUIScene() {
			if (PlayerManager.Instance == null) {
				PlayerManager mgr = new PlayerManager();
				PlayerAccount acc = new PlayerAccount();
				acc.Name = "test";
				// testPlayerLevel is applied once and then zeroed.
				mgr.player = mgr.Create(testPlayer, acc);
				if (testPlayerLevel > 0) {
					mgr.player.Stats.CharacterLevel = testPlayerLevel;
					testPlayerLevel = 0;
				}
				PlayerManager.Instance = mgr;
			}
			StartGame();
		}

		/// <summary>
		/// A null stage selects single play, and stage types not listed leave NextGameMode
		/// unchanged.
		/// </summary>
		public void SetNextStage(Stage stage) {
			if (stage == null) {
				NextGameMode = singlePlayMode;
				return;
			}
			switch (stage.stageType) {
				case StageType.ArenaStage :
					NextGameMode = pvpArenaMode;
					break;
				case StageType.DevilSpace :
					NextGameMode = devilSpaceMode;
					break;
				case StageType.SingleplayStage :
					NextGameMode = singlePlayMode;
					break;
				case StageType.SkyTower :
					NextGameMode = skyTowerMode;
					break;
				case StageType.GuildRaidStage:
					NextGameMode = guildRaidMode;
					break;
			}
		}

		/// <summary>
		/// Types not listed, such as ChallengeBoss, leave NextGameMode unchanged, even though
		/// GameModes maps ChallengeBoss to singlePlayMode.
		/// </summary>
		public void SetNextGameMode(GameModeType gameMode) {
			switch (gameMode) {
				case GameModeType.PVPArena :
					NextGameMode = pvpArenaMode;
					break;
				case GameModeType.DevilSpace :
					NextGameMode = devilSpaceMode;
					break;
				case GameModeType.Singleplay :
					NextGameMode = singlePlayMode;
					break;
				case GameModeType.SkyTower :
					NextGameMode = skyTowerMode;
					break;
				case GameModeType.PVPRob :
					NextGameMode = pvpRobMode;
					break;
				case GameModeType.GuildRaid:
					NextGameMode = guildRaidMode;
					break;
			}
		}

		
		/// <summary>
		/// Needs a non-null CurrentGameMode; both callers check this before calling.
		/// </summary>
		public void BindCallbacks() {
			CurrentGameMode.RegisterEvents();
			
			CurrentGameMode.OnGameModeOver += OnGameModeOverCallback;
			CurrentGameMode.OnGameStart += CurrentGameMode_OnGameStart;
			CurrentGameMode.OnGameEnd += CurrentGameMode_OnGameEnd;
		}
		
		/// <summary>
		/// Must run while CurrentGameMode is still the old mode, since it unsubscribes from
		/// whatever mode is current.
		/// </summary>
		public void UnbindCallbacks() {
			if (CurrentGameMode != null) {
				CurrentGameMode.UnRegisterEvents();
				
				CurrentGameMode.OnGameModeOver -= OnGameModeOverCallback;
				CurrentGameMode.OnGameStart -= CurrentGameMode_OnGameStart;
				CurrentGameMode.OnGameEnd -= CurrentGameMode_OnGameEnd;
			}
		}
		
		/// <summary>
		/// Clears only GameRoot's own events, not the subscriptions on the mode.
		/// </summary>
		public void ClearCallbacks() {
			OnGameModeChange = null;
			OnCurrentGameModeEnd = null;
			OnCurrentGameModeStart = null;
		}
		
		void CurrentGameMode_OnGameEnd (object sender, System.EventArgs e)
		{
			if(OnCurrentGameModeEnd!=null){
				// Relays the mode's event, tagged with the current mode's Name.
				OnCurrentGameModeEnd(this, new GameModeEventArgs(CurrentGameMode.Name));
			}
		}
		
		void CurrentGameMode_OnGameStart (object sender, System.EventArgs e)
		{
			if(OnCurrentGameModeStart!=null){
				OnCurrentGameModeStart(this, new GameModeEventArgs(CurrentGameMode.Name));
			}
		}
		
		/// <summary>
		/// Order matters: unbind the old mode, swap in the queued one, then bind and start it. With
		/// nothing queued, the same mode is rebound and restarted.
		/// </summary>
		void OnGameModeOverCallback(object sender, System.EventArgs args) {
			
			if (CurrentGameMode != null) {
				UnbindCallbacks();
			}
			
			if (NextGameMode != null) {
				CurrentGameMode = NextGameMode;
				NextGameMode = null;
			}
			
			if (CurrentGameMode != null) {
				BindCallbacks();
				CurrentGameMode.StartGame();
			}
		}
		
		void OnDestroy() {
			ClearCallbacks();
		}
		
		public void Release() {
			// Stops every mode and the animator before dropping subscriptions and references.
			StopLogic();
			ClearCallbacks();
			UnbindCallbacks();
			
			CurrentGameMode = null;
			NextGameMode = null;
		}
	}
}
