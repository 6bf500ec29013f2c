/*
 * Runs the battle lifecycle as a lazily created singleton. It tells the server when a battle
 * starts and ends, and raises local events and NotifyMgr broadcasts around those requests. It also
 * holds the battle logs, offline result and battle settings. The Register and UnRegister methods
 * connect it to game, server and UI messages; RegisterServerEvents also performs the game
 * registration. The Running flag gates BeginBattle and EndBattle: a UI rebirth request clears it
 * and ends the current game mode, and the server's reborn reply sets it again.
 */
using System;
using System.Linq;
using WelriLix.Module.Data;
using WelriLix.Util.Notify;
using GameSystem.SkillSystem;
using AISystem;
using UnityEngine;


namespace GameSystem
{
	public class BattleManager : IGameNotifyHandler, IServerNotifyHandler, IUINotifyHandler
	{
		private BattleLog _battleLog;
		/// <summary>
		/// This is the log that BeginRecordBattle and StartRecordBattleLog bind to battle events;
		/// the BattleLog property is instead the one reset on each game_battle_begin.
		/// </summary>
		private BattleLog _battleLogConstant;
		private OfflineBattleResult _offlineResult;
		private BattleSetting _battleSetting;
		private GameModeType _nextGameMode;
		private bool _isRunning = true;
		private int _opponentId;
		private bool _rebirthing;
		private bool _isRecordBattleLog;


		public event EventHandler<GameBattleEventArgs> OnBattleBegin;
		public event EventHandler<GameBattleEventArgs> OnBattleEnd;
		public event EventHandler OnServerBeginBattle;
		public event EventHandler OnServerEndBattle;
        /// <summary>
        /// Set to true when EndBattle sends its request.
        /// </summary>
        public bool WaitBattleEndCallback = false;
        private bool _showOfflineResult = true;

		private static BattleManager _instance;
		public static BattleManager Instance
		{
			get
			{
				// Created on first access; later reads return the same instance.
				return _instance ?? (_instance = new BattleManager());
			}
		}

		/// <summary>
		/// Extra argument text sent with the start-battle request; BeginBattle replaces null with
		/// an empty string before sending.
		/// </summary>
		public string ArgString
		{
			get;
			set;
		}

		public BattleLog BattleLog
		{
			get
			{
				if (_battleLog == null)
				{
					_battleLog = new BattleLog();
				}

				return _battleLog;
			}
		}

		public bool IsRecordBattleLog
		{
			get { return _isRecordBattleLog; }
			set { _isRecordBattleLog = value; }
		}

		public BattleLog BattleLogConstant
		{
			get
			{
				if (_battleLogConstant == null)
				{
					_battleLogConstant = new BattleLog();
				}

				return _battleLogConstant;
			}
		}

		public OfflineBattleResult OfflineResult
		{
			get
			{
				if (_offlineResult == null)
				{
					_offlineResult = new OfflineBattleResult();
				}

				return _offlineResult;
			}
		}

		public bool ShowOfflineResult
		{
			get { return _showOfflineResult; }
			set { _showOfflineResult = value; }
		}

		public BattleSetting BattleSetting
		{
			get
			{
				if (_battleSetting == null)
				{
					_battleSetting = new BattleSetting();
				}

				return _battleSetting;
			}
		}

		public GameModeType NextGameMode
		{
			get { return _nextGameMode; }
			set { _nextGameMode = value; }
		}

		public bool Running
		{
			get { return _isRunning; }
			set { _isRunning = value; }
		}

		public bool Rebirthing
		{
			get { return _rebirthing; }
			set { _rebirthing = value; }
		}

		public int OpponentId
		{
			get { return _opponentId; }
			set { _opponentId = value; }
		}

		public void RegisterGameEvents()
		{
			NotifyMgr.AddListener<GameBattleEventArgs>("game_battle_begin", OnBeginBattleCallback);
			NotifyMgr.AddListener<GameBattleEventArgs>("game_battle_end", OnEndBattleCallback);

            // The rebirth subscription is made only when PlayerManager.Instance exists, and its
            // handler has an empty body.
            if (PlayerManager.Instance != null)
            {
                PlayerManager.Instance.player.OnCharacterRebirth += new EventHandler<CharacterEventArgs>(OnPlayerRebirthCallback);

            }
		}

		public void UnRegisterGameEvents()
		{
			NotifyMgr.RemoveListener<GameBattleEventArgs>("game_battle_begin", OnBeginBattleCallback);
			NotifyMgr.RemoveListener<GameBattleEventArgs>("game_battle_end", OnEndBattleCallback);
            if (PlayerManager.Instance != null)
            {
                PlayerManager.Instance.player.OnCharacterRebirth -= new EventHandler<CharacterEventArgs>(OnPlayerRebirthCallback);
            }
		}

		void OnBeginBattleCallback(GameBattleEventArgs args)
		{
            // Resets BattleLog for the new stage, so its entries cover only the current battle.
            BattleLog.Init(args);
		}

		void OnEndBattleCallback(GameBattleEventArgs args)
		{
			Instance.ShowOfflineResult = true;
		}

		void OnPlayerRebirthCallback(object obj, CharacterEventArgs args)
		{

		}

		/// <summary>
		/// Does nothing while Running is false, as during a rebirth. Otherwise it syncs the
		/// player's power, sends the start request with isBoss encoded as 1 or 0, and registers the
		/// HTTP callbacks. It then raises OnBattleBegin and broadcasts game_battle_begin, both with
		/// BattleResultType.Lose as the result.
		/// </summary>
		public void BeginBattle(int stageId, bool isBoss, BattleLog log = null)
		{
            if (!this.Running)
            {
                return;
            }

			if (this.ArgString == null)
			{
				this.ArgString = string.Empty;
			}

			if (StageManager.Instance.NextStage != null)
			{
				// A pending next stage equal to the current one is dropped, so only a different
				// stage stays queued.
				if (StageManager.Instance.NextStage.Id == StageManager.Instance.CurrentStage.Id)
				{
					StageManager.Instance.NextStage = null;
				}
			}

			PlayerManager.Instance.player.SyncPower();

            if (this.ArgString == null)
            {
                this.ArgString = string.Empty;
            }
			Protocol_character.StartBattle(stageId, (isBoss ? 1 : 0), this.ArgString);
			// The callbacks are set right after the request; the success and failure paths both
			// raise OnServerBeginBattle.
			ProtocolManager.SetHttpCallback(OnBeginBattleCallbackSuccess, OnBeginBattleCallbackFail);

			
			if (this.OnBattleBegin != null)
			{
				this.OnBattleBegin(this, new GameBattleEventArgs(stageId, BattleResultType.Lose, isBoss));
			}

			NotifyMgr.Broadcast<GameBattleEventArgs>("game_battle_begin", new GameBattleEventArgs(stageId, BattleResultType.Lose, isBoss) );
		}

		/// <summary>
		/// Ends the battle in a fixed order: OnBattleEnd, then game_battle_pre_end, then the server
		/// request, then game_battle_end. The final broadcast carries StageManager's current stage
		/// id, not the stageId argument.
		/// </summary>
		public void EndBattle(int stageId, int result, bool isBoss, BattleLog log = null)
		{
            if (!this.Running)
            {
                return;
            }

			if (this.OnBattleEnd != null)
			{
				this.OnBattleEnd(this, new GameBattleEventArgs(stageId, (BattleResultType)result, isBoss));
			}

            NotifyMgr.Broadcast("game_battle_pre_end");

			int totalHurt = 0;
            string progressStr = string.Empty;
            // Guild raid progress is read from the shared TD.obj table if present and sent with
            // the end request. The key is then set to an empty string, so a later battle does not
            // resend it.
            if (WelriLix.Module.Data.TD.obj.ContainsKey("GuildRaid_progress"))
            {
                progressStr = (string)WelriLix.Module.Data.TD.obj["GuildRaid_progress"];
            }
            Protocol_character.EndBattle(stageId,result,totalHurt, string.Empty, progressStr);
            WelriLix.Module.Data.TD.obj["GuildRaid_progress"] = string.Empty;
   

			SystemStatistic.SyncFps();
			WaitBattleEndCallback = true;
            ProtocolManager.SetHttpCallback(OnEndBattleCallbackSuccess, OnEndBattleCallbackFail);
            // In guild raid mode the progress string is parsed as a fraction and stored as a
            // truncated whole percentage: "0.756" gives 75. It is stored as the array stageId,
            // result, 0, percent under GuildRaid_result_info.
            if (GameRoot.Instance.CurrentGameMode.ModeType == GameModeType.GuildRaid)
            {
                int percent = (int)(float.Parse(progressStr) * 100);

                int[] result_info = new int[] { stageId, result, 0, percent };

                TD.obj["GuildRaid_result_info"] = result_info;
            }

			NotifyMgr.Broadcast<GameBattleEventArgs>("game_battle_end", new GameBattleEventArgs(StageManager.Instance.CurrentStage.Id, (BattleResultType)result, isBoss));
		}

		/// <summary>
		/// Assigning null drops every subscriber of the four events at once; Release relies on
		/// this.
		/// </summary>
		private void ClearEvents()
		{
			this.OnBattleBegin = null;
			this.OnBattleEnd = null;
			this.OnServerEndBattle = null;
			this.OnServerBeginBattle = null;
		}

		private void OnBeginBattleCallbackSuccess()
		{
			if (this.OnServerBeginBattle != null)
			{
				this.OnServerBeginBattle(this, null);
			}
		}

		/// <summary>
		/// Failure raises the same event as success, so listeners cannot tell the two outcomes
		/// apart from this call.
		/// </summary>
		private void OnBeginBattleCallbackFail()
		{
			if (this.OnServerBeginBattle != null)
			{
				this.OnServerBeginBattle(this, null);
			}
		}

		private void OnEndBattleCallbackSuccess()
		{
			if (this.OnServerEndBattle != null)
			{
				this.OnServerEndBattle(this, null);
			}
		}

		private void OnEndBattleCallbackFail()
		{
			if (this.OnServerEndBattle != null)
			{
				this.OnServerEndBattle(this, null);
			}
		}

		public void Release()
		{
			this.ClearEvents();
		}



		/// <summary>
		/// BeginRecordBattle and StartRecordBattleLog both bind BattleLogConstant, and only the
		/// Start/Stop pair also sets IsRecordBattleLog. Each bind should be matched by one unbind
		/// so entries are not duplicated.
		/// </summary>
		public void BeginRecordBattle()
		{
			this.BattleLogConstant.BindBattleEvents();
		}

		public void EndRecordBattle()
		{
			this.BattleLogConstant.UnBindBattleEvents();
		}

		public void StartRecordBattleLog()
		{
			this.IsRecordBattleLog = true;
			this.BattleLogConstant.BindBattleEvents();
		}

		public void StopRecordBattleLog()
		{
			this.IsRecordBattleLog = false;
			this.BattleLogConstant.UnBindBattleEvents();
		}

		/// <summary>
		/// Also performs the game-event registration, which UnRegisterServerEvents removes again.
		/// </summary>
		public void RegisterServerEvents()
		{
			NotifyMgr.AddListener("Storage_my_battle_offline_info", OnServerUpdateOfflineResult);
			NotifyMgr.AddListener("Storage_my_character_setting_info", OnServerUpdateBattleSetting);
			NotifyMgr.AddListener<int>("Server_Reborn", OnServerRebornCallback);
			RegisterGameEvents();
		}

		public void UnRegisterServerEvents()
		{
			NotifyMgr.RemoveListener("Storage_my_battle_offline_info", OnServerUpdateOfflineResult);
			NotifyMgr.RemoveListener("Storage_my_character_setting_info", OnServerUpdateBattleSetting);
			NotifyMgr.RemoveListener<int>("Server_Reborn", OnServerRebornCallback);
			UnRegisterGameEvents();
		}

		void OnServerUpdateOfflineResult()
		{
			// The offline result is refreshed only while ShowOfflineResult is true; the
			// game_battle_end handler sets it back to true.
			if (Instance.ShowOfflineResult == true)
			{
				this.OfflineResult.UpdateByStorage();
				Instance.ShowOfflineResult = true;
			}
		}

		void OnServerUpdateBattleSetting()
		{
			this.BattleSetting.UpdateByStorage();
		}

		/// <summary>
		/// Whatever the error code, clears the rebirth state set by OnUIClickRebirthCallback, lets
		/// battles run again and drops any queued next stage.
		/// </summary>
		void OnServerRebornCallback(int errorCode)
		{
			this.Running = true;
			this.Rebirthing = false;
			StageManager.Instance.NextStage = null;
		}

		public void RegisterUIEvents()
		{
			NotifyMgr.AddListener<int>("ui_click_skill_button", OnClickSkillButtonCallback);
			NotifyMgr.AddListener<bool>("ui_click_skill_auto", OnClickSkillAutoCallback);
			NotifyMgr.AddListener("UI_Reborn", OnUIClickRebirthCallback);
		}

		public void UnRegisterUIEvents()
		{
			NotifyMgr.RemoveListener<int>("ui_click_skill_button", OnClickSkillButtonCallback);
			NotifyMgr.RemoveListener<bool>("ui_click_skill_auto", OnClickSkillAutoCallback);
			NotifyMgr.RemoveListener("UI_Reborn", OnUIClickRebirthCallback);
		}

		/// <summary>
		/// idx selects a slot in the PVE skill bag, and an empty slot is ignored. The skill is
		/// cloned and the clone is cast with a null second argument.
		/// </summary>
		void OnClickSkillButtonCallback(int idx)
		{
			Player player = ActorManager.Instance.player;
			Skill skill = player.SkillMgr.GetEquipedSkill(SkillCollectionType.PVESkillBag, idx);

            if (skill != null)
			{
				Skill s = skill.Clone();
				s.Cast(player, null);
			}
		}

		void OnClickSkillAutoCallback(bool flag)
		{
			if (ActorManager.Instance.player == null)
			{
				return;
			}

			// Only an AI of type AI_Normal has the auto-cast switch; for any other AI type the
			// toggle has no effect.
			AI_Normal ai = ActorManager.Instance.player.AI as AI_Normal;
			if (ai != null)
			{
				ai.AutoCastSkill = flag;
			}
		}

        /// <summary>
        /// The Rebirthing guard makes repeated clicks end the game mode only once until the
        /// server's reborn reply arrives. Running is cleared first so BeginBattle and EndBattle do
        /// nothing meanwhile, and the next mode is set to Singleplay before GameEnd is called.
        /// </summary>
        void OnUIClickRebirthCallback()
        {
            if (this.Rebirthing)
            {
                return;
            }

            this.Running = false;
            this.Rebirthing = true;
            Instance.NextGameMode = GameModeType.Singleplay;
            GameRoot.Instance.CurrentGameMode.GameEnd();
        }
    }
}
