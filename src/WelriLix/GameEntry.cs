/*
 * Drives the game's UI logic from Unity's lifecycle. Awake publishes the instance, and Start
 * registers notification listeners, applies stored settings, starts UILogic and broadcasts the
 * starting game state. Update ticks UILogic each frame, and quitting removes the listeners and
 * ends UILogic. It also tracks whether a level has started, toggles the UI EventSystem, and resets
 * modules when leaving the lobby state.
 */
using WelriLix.Business.UI;
using WelriLix.Module.Bubble;
using WelriLix.Module.Cameras;
using WelriLix.Module.Cutscene;
using WelriLix.Module.Data;
using WelriLix.Module.Guide;
using WelriLix.Module.UI;
using WelriLix.Util;
using WelriLix.Util.Notify;
using UnityEngine;

namespace WelriLix
{
    //! 游戏入口
    public class GameEntry : MonoBehaviour, IRestart
    {
        [SerializeField]
        GameState _originState;

        public bool isShowSplashByUI;

        public float splashUIShowTime = 3f;

        public GameState originState
        {
            get
            {
                // Reading originState has a side effect: Walk or LobbyToLogin set the login scene
                // as current, Lobby sets the lobby scene, and other states leave current
                // unchanged.
                if (_originState == GameState.Walk || _originState == GameState.LobbyToLogin)// 大厅开始
                {
                    WelriLix.Module.UI.UIScene.instance.current = WelriLix.Business.UI.UIScene_Login.instance;
                }

                else if (_originState == GameState.Lobby) // 假设开始
                {
                    WelriLix.Module.UI.UIScene.instance.current = WelriLix.Business.UI.UIScene_Lobby.instance;
                }
                return _originState;
            }
        }

        //! 全局StartGame入口 单实例化入口
        private static GameEntry _instance;

        public static GameEntry instance
        {
            get
            {
                if (_instance == null)
                {
                }
                // Returns null until Awake has run on a GameEntry in the scene; a later Awake
                // replaces it.
                return _instance;
            }
        }

        private void Awake()
        {
            _instance = this;
        }

        private void Start()
        {
            // Listeners added here are removed by the same handlers in OnApplicationQuit.
            HandleNotify(true);

            // 全局初始化入口
            Feature_Settings.Init();

            // 逻辑系统

            // app game
            Business.UI.UILogic.instance.OnStart();

            // Reading originState here sets UIScene's current scene before the broadcast carries
            // the state as an int.
            UINotifyMgr.Broadcast<int>("*_UIScene-Enter", (int)originState);// 全局通知一次当前游戏状态
        }

        private void Update()
        {
            // 逻辑系统
            Business.UI.UILogic.instance.OnUpdate();
        }

        private void OnApplicationQuit()
        {
            HandleNotify(false);
            Business.UI.UILogic.instance.OnEnd();
        }

        private void HandleNotify(bool isAdd)
        {
            if (isAdd)
            {
                NotifyMgr.AddListener<bool>("game_disable_ui", DisableUIEvts);
                NotifyMgr.AddListener("game_level_start", MarkLevelStart);
                NotifyMgr.AddListener("game_battle_pre_end", MarkBattleEnd);
            }
            else
            {
                NotifyMgr.RemoveListener<bool>("game_disable_ui", DisableUIEvts);
                NotifyMgr.RemoveListener("game_level_start", MarkLevelStart);
                NotifyMgr.RemoveListener("game_battle_pre_end", MarkBattleEnd);
            }
        }

        /// <summary>
        /// Set true on "game_level_start" and false on "game_battle_pre_end"; hidden from the
        /// inspector but public for other code.
        /// </summary>
        [HideInInspector]
        public bool isLevelHasStart = false;
        
        void MarkLevelStart()
        {
            isLevelHasStart = true;
        }

        void MarkBattleEnd()
        {
            isLevelHasStart = false;
        }

        #region UI在需要的时候 禁用EventSystem

        /// <summary>
        /// Must be assigned in the inspector, since both toggles below call SetActive on it.
        /// </summary>
        [SerializeField]
        GameObject uiEventSystem;

        /// <summary>
        /// False while "game_disable_ui" has disabled UI events.
        /// </summary>
        bool isUIEvtEnable = true;

        void DisableUIEvts(bool isdisable)
        {
            isUIEvtEnable = !isdisable;
            uiEventSystem.SetActive(!isdisable);
        }

        /// <summary>
        /// Acts only when isUIEvtEnable is true, so after "game_disable_ui" with true,
        /// SetUIEvtEnable(true) leaves the EventSystem off until that event arrives with false.
        /// </summary>
        public void SetUIEvtEnable(bool isEnable)
        {
            if (isUIEvtEnable)
            {
                if (isEnable)
                {
                    uiEventSystem.SetActive(true);
                }
                else
                {
                    uiEventSystem.SetActive(false);
                }
            }
        }
        #endregion

        #region 回到主场景的 时候的处理

        public void OnReset()
        {
        }
        
        public void ExitGameState(GameState s)
        {
            // Only leaving Lobby does anything: bubble, cutscene and guide modules and the camera
            // are reset, TD.Clear is called, the lobby scene exits, and "UI_SignOut" is broadcast.
            if (s == GameState.Lobby)
            {
                Module_Bubble.instance.OnReset();
                Module_Cutscene.instance.OnReset();
                Module_Guide.instance.OnReset();
                Module_Camera.instance.ResetDefault();
                TD.Clear();
                UIScene_Lobby.instance.OnExit();
                NotifyMgr.Broadcast("UI_SignOut");
            }
        }

        #endregion
    }
}
