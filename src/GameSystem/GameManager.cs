/*
 * Holds game-wide state behind a lazily created singleton: cached screen sizes, game speed, an
 * init flag and a pending game-mode request. GameInit starts a coroutine job that sets the frame
 * rate, audio and a 720-wide resolution, then sets Inited after a one-second wait. SetNextGameMode
 * passes a stage and mode to StageManager, BattleManager and GameRoot only while
 * CanTransNextGameMode is true. Otherwise it stores the request for a later parameterless call. A
 * UI sign-out notification stops game logic.
 */
using System.Collections;
using UnityEngine;

namespace GameSystem
{
    /// <summary>
    /// Holds one deferred SetNextGameMode request; arg defaults to empty, not null.
    /// </summary>
    public class NextGameModeData
    {
        public GameModeType modeType;
        public int          stageId;
        public int          opponentId;
        public string       arg = string.Empty;
    }

    public class GameManager : IUINotifyHandler
    {
        static GameManager _instance;
        static string _clientVersion = "0.0.0.7425";
        /// <summary>
        /// These static screen sizes are read once when the class initializes, and afterwards
        /// change only through their setters, for example in SetResolution.
        /// </summary>
        static int    _screenWidth  = Screen.width;
        static int    _screenHeight = Screen.height;
        static int    _screenWidthUsedByWeb  = Screen.width;
        static int    _screenHeightUsedByWeb = Screen.height;
        static float  _gameSpeed            = 1f;
        static bool _isSyncPower = true;

        public static int ScreenWidth
        {
            get { return _screenWidth; }
            set { _screenWidth = value; }
        }

        public static int ScreenHeight
        {
            get { return _screenHeight; }
            set { _screenHeight = value; }
        }

        public static int ScreenWidthUsedByWeb
        {
            get
            {
                return _screenWidthUsedByWeb;
            }

            set
            {
                _screenWidthUsedByWeb = value;
            }
        }

        public static int ScreenHeightUsedByWeb
        {
            get
            {
                return _screenHeightUsedByWeb;
            }

            set
            {
                _screenHeightUsedByWeb = value;
            }
        }

        public static bool IsSyncPower
        {
            get
            {
                return _isSyncPower;
            }

            set
            {
                _isSyncPower = value;
            }
        }

        public bool Inited
        {
            get
            {
                return _inited;
            }

            set
            {
                _inited = value;
            }
        }

        bool _inited = false;
        public NextGameModeData nextGameModeData;
        public bool CanTransNextGameMode = false;

        public static GameManager Instance
        {
            get
            {
                // The first access also subscribes the new instance to the UI sign-out
                // notification.
                if (_instance == null)
                {
                    _instance = new GameManager();
                    _instance.RegisterUIEvents();
                }
                return _instance;
            }
        }

        public static string ClientVersion { get { return _clientVersion; } }

        public static float GameSpeed {
            set { _gameSpeed = value; }
            // A debug speed other than 1 overrides the value set here.
            get {
                if(GameDebug.GameSpeed != 1.0f)
                {
                    return GameDebug.GameSpeed;
                }
                else
                {
                    return _gameSpeed;
                }
            }
        }

        public void RegisterUIEvents()
        {
            WelriLix.Util.Notify.NotifyMgr.AddListener("UI_SignOut", OnUISignOut);
        }

        public void UnRegisterUIEvents()
        {
            WelriLix.Util.Notify.NotifyMgr.RemoveListener("UI_SignOut", OnUISignOut);
        }

        public void EnterGame()
        {
            // Broadcasts the loading notification with true before actors are initialized and game
            // logic begins.
            WelriLix.Util.Notify.NotifyMgr.Broadcast("game_map_loading", true);
            ActorManager.Instance.Init();
            GameRoot.Instance.BeginLogic();
        }


        public void SetResolution(int width)
        {
            // The sizes in effect before this call are saved as the web sizes and sent to UIHub,
            // even when the resize below is skipped.
            ScreenWidthUsedByWeb = ScreenWidth;
            ScreenHeightUsedByWeb = ScreenHeight;
            WelriLix.Module.UI.UIHub.instance.ScreenHeightUsedByWeb = ScreenHeight;
            WelriLix.Module.UI.UIHub.instance.ScreenWidthUsedByWeb = ScreenWidth;
            // A requested width larger than the current screen width leaves the resolution
            // unchanged.
            if (width > Screen.width)
            {
                return;
            }
            // Height keeps the screen's aspect ratio. A 1920x1080 screen asked for 720 gets rate
            // 0.5625 and switches to 720x405 full screen.
            float rate = (float)Screen.height / Screen.width;
            ScreenWidth = width;
            ScreenHeight = (int)(width * rate);
            Screen.SetResolution(ScreenWidth, ScreenHeight, true);
            WelriLix.Util.Notify.NotifyMgr.Broadcast("game_force_screen_size", ScreenWidth, ScreenHeight);
        }

        void OnLoadLevelCompleteCallaback(object sender, LevelLoadCompleteEventArgs args)
        {
            GameRoot.Instance.BeginLogic();
        }

        void OnUISignOut()
        {
            GameRoot.Instance.StopLogic();
        }

        /// <summary>
        /// Replays a request that was stored while transitions were blocked, then clears it; with
        /// no stored request it does nothing.
        /// </summary>
        public void SetNextGameMode()
        {
            if (nextGameModeData != null)
            {
                SetNextGameMode(nextGameModeData.modeType, nextGameModeData.stageId, nextGameModeData.opponentId, nextGameModeData.arg);
                nextGameModeData = null;
            }
        }

        public void SetNextGameMode(GameModeType gameMode, int stageId, int opponentId, string arg = "")
        {
            //频繁切换模式，导致场景物件模型错乱
            if (!CanTransNextGameMode)
            {
                // Only the latest blocked request is kept, because each call replaces the stored
                // one.
                nextGameModeData = new NextGameModeData();
                nextGameModeData.modeType = gameMode;
                nextGameModeData.stageId = stageId;
                nextGameModeData.opponentId = opponentId;
                nextGameModeData.arg = arg;
                return;
            }
            // The stage object is built first, so the same instance goes to both StageManager and
            // GameRoot.
            StageManager.Instance.NextStage = StageManager.CreateStage(stageId);
            BattleManager.Instance.NextGameMode = gameMode;
            BattleManager.Instance.OpponentId = opponentId;
            BattleManager.Instance.ArgString = arg;
            GameRoot.Instance.SetNextStage(StageManager.Instance.NextStage);
            GameRoot.Instance.SetNextGameMode(gameMode);
            WelriLix.Util.Notify.NotifyMgr.Broadcast("game_set_next_mode", gameMode, stageId);

            // After the new stage and mode are queued, GameEnd is called only if the running mode
            // is single-player and not in a boss fight.
            if (GameRoot.Instance.CurrentGameMode != null && GameRoot.Instance.CurrentGameMode.ModeType == GameModeType.Singleplay && !GameModeSingleplay.Instance.IsFightBoss)
            {
                GameModeSingleplay.Instance.GameEnd();
            }
        }

        public void GameInit()
        {
            Utility.JobSystem.Job.Make(GameInitJob());
        }

        IEnumerator GameInitJob()
        {
            // Waits one frame before any setup work.
            yield return null;

            FadeManager.Instance.FadeIn(0.5f,true);
            // Inited stays false from here until the one-second wait ends, so anything polling it
            // sees setup as unfinished.
            Inited = false;
            Application.targetFrameRate = 60;
            GameDebug.SwitchDebugLog(false);

            AudioManager.Instance.Init();
            //Resize screen
            GameManager.Instance.SetResolution(720);

            yield return new WaitForSeconds(1f);
            Inited = true;
        }
    }
}
