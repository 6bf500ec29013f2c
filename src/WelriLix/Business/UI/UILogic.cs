/*
 * A lazily created singleton `UILogicBase` subclass that gives the UI framework its per-scene
 * panel tables and links game events to UI feature handlers. The constructor fills the tables.
 * `HandleBasicEvent(true)` registers handlers with `UINotifyMgr` by event name and subscribes to
 * `LevelLoader` events, and `HandleBasicEvent(false)` removes every one of them. The start, update
 * and end overrides pass lifecycle calls on to feature classes.
 */
using WelriLix.Module.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace WelriLix.Business.UI
{
    public class UILogic : UILogicBase
    {
        #region Field

        private static UILogic _instance;
        public static UILogic instance
        {
            // The private constructor makes this getter the only way to get an instance; it is
            // built on first read.
            get { if (_instance == null) { _instance = new UILogic(); } return _instance; }
        }

        #endregion

        /// <summary>
        /// The preload map is left empty, so no scene preloads panels here. The default map has
        /// keys 0 to 3, listed out of order, which does not matter for lookup; scenes 0 and 3 share
        /// the Test panel.
        /// </summary>
        private UILogic()
        {
            //【默认预加载的UI界面】
            scenePreloadPanels = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>>();

            //【当前UI场景所需要的UI界面】
            // scene -> UIPanelType types list
            sceneDefaultPanels = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>>()
            {
                { 0, new System.Collections.Generic.List<int>() { (int)UIPanelType.Test} },
                { 1, new System.Collections.Generic.List<int>()
                    {
                        (int)UIPanelType.CommonTop,         // 首页
                        (int)UIPanelType.CommonBottom,      // 地图升级
                        (int)UIPanelType.BattleMain,        // 好感度
                    }
                },
                { 3, new System.Collections.Generic.List<int>() { (int)UIPanelType.Test} },
                { 2, new System.Collections.Generic.List<int>() { (int)UIPanelType.SplashMain}},
            };
        }

        /// <summary>
        /// The base runs first, then one branch adds and the other removes the same set of
        /// handlers, each remove with the same type argument as its register.
        /// </summary>
        protected override void HandleBasicEvent(bool isAdd)
        {
            base.HandleBasicEvent(isAdd);

            if (isAdd)
            {
                UINotifyMgr.Register<float>(UIFeatureLoading.LoadingServerResource, "game_server-resource-update");
                UINotifyMgr.Register(UIFeatureLoading.CompleteServerResource, "game_server-resource-complete");
                UINotifyMgr.Register<bool>(UIFeatureLoading.LoadMap, "game_map_loading");
                // `+=` and `-=` with the same method groups pair up, because delegates are equal
                // when their target and method match.
                LevelLoader.Instance.OnLoading += UIFeatureLoading.OnLoadLevelProgressCallback;
                LevelLoader.Instance.OnLoadComplete += UIFeatureLoading.OnLoadLevelCompleteCallback;
                UINotifyMgr.Register<bool>(UIFeatureLoading.DownloadAssetBundleComplete, "DownLoadAssetBundleFromServer_Complete");
                UINotifyMgr.Register<float>(UIFeatureLoading.PrintDownloadAssetBundleProgress, "DownLoadAssetBundleFromServer_Progress");

                // Storage error codes arrive as ints and are passed to `ShowErrorCode`.
                UINotifyMgr.Register<int>(UIFeatureCommon.ShowErrorCode, "Storage_error_code");

                // test
                UINotifyMgr.Register<bool>(UIFeatureModule_Cutscene.PreModuleCutscene, "Module_Cutscene_PreEnter");
                UINotifyMgr.Register<bool>(UIFeatureModule_Cutscene.LoadModuleCutsceneUI, "Module_Cutscene_StartOrEnd");

                // `UIHub.instance` is read again at removal; the remove matches only if it returns
                // the same object as here.
                UINotifyMgr.Register(UIHub.instance.CommonBack, "Module_Input_Key-Escape");
            }
            else
            {
                // Each line mirrors an add above, without the event name, since removal is by
                // handler.
                UINotifyMgr.Remove<float>(UIFeatureLoading.LoadingServerResource);
                UINotifyMgr.Remove(UIFeatureLoading.CompleteServerResource);
                UINotifyMgr.Remove<bool>(UIFeatureLoading.LoadMap);
                LevelLoader.Instance.OnLoading -= UIFeatureLoading.OnLoadLevelProgressCallback;
                LevelLoader.Instance.OnLoadComplete -= UIFeatureLoading.OnLoadLevelCompleteCallback;
                UINotifyMgr.Remove<bool>(UIFeatureLoading.DownloadAssetBundleComplete);
                UINotifyMgr.Remove<float>(UIFeatureLoading.PrintDownloadAssetBundleProgress);
                UINotifyMgr.Remove<int>(UIFeatureCommon.ShowErrorCode);

                // test
                UINotifyMgr.Remove<bool>(UIFeatureModule_Cutscene.PreModuleCutscene);
                UINotifyMgr.Remove<bool>(UIFeatureModule_Cutscene.LoadModuleCutsceneUI);

                UINotifyMgr.Remove(UIHub.instance.CommonBack);
            }
        }

        /// <summary>
        /// `UIFeatureNew` is reached through its instance, while `UIFeatureUnlock` is called
        /// statically.
        /// </summary>
        public override void StartUIFeatures()
        {
            UIFeatureNew.instance.OnStart();
            UIFeatureUnlock.OnStart();
        }

        public override void UpdateUIFeatures()
        {
            // Per-frame work here is only the skill tip.
            UIFeatureSkillTip.OnUpdate();
        }

        /// <summary>
        /// Ends the same two features that `StartUIFeatures` starts.
        /// </summary>
        public override void EndUIFeatures()
        {
            UIFeatureNew.instance.OnEnd();
            UIFeatureUnlock.OnEnd();
        }

        /// <summary>
        /// Left empty, so resetting features does nothing here.
        /// </summary>
        protected override void ResetUIFeatures()
        {
            
        }

        /// <summary>
        /// Left empty, so resetting scenes does nothing here.
        /// </summary>
        protected override void ResetUIScenes()
        {
            
        }
    }
}
