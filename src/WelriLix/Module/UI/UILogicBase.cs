using System.Collections.Generic;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// The UI system's life: OnStart (from GameEntry.Start) registers the basic events, runs the
    /// panels' notification registrations and starts the features; OnUpdate ticks the features and
    /// the live binders; OnEnd undoes OnStart. Entering a scene ("*_UIScene-Enter") opens its
    /// default panels.
    /// </summary>
    public abstract class UILogicBase
    {
        /// <summary>
        /// scene -> UIPanelType values
        /// </summary>
        protected Dictionary<int, List<int>> scenePreloadPanels;
        protected Dictionary<int, List<int>> sceneDefaultPanels;

        public void OnStart()
        {
            UIScene.instance.SetDefaultPanels(sceneDefaultPanels);
            HandleBasicEvent(true);
            UIHub.instance.HandleNotifyEvts(true);
            StartUIFeatures();
        }

        public void OnUpdate()
        {
            UpdateUIFeatures();
            UIHub.instance.OnUpdate();
        }

        public void OnEnd()
        {
            EndUIFeatures();
            UIHub.instance.HandleNotifyEvts(false);
            HandleBasicEvent(false);
            ResetUIFeatures();
            ResetUIScenes();
        }

        protected virtual void HandleBasicEvent(bool isAdd)
        {
            if (isAdd)
            {
                UINotifyMgr.Register<int>(OnSceneEnter, "*_UIScene-Enter");
            }
            else
            {
                UINotifyMgr.Remove<int>(OnSceneEnter);
            }
        }

        void OnSceneEnter(int scene)
        {
            UIScene.instance.Enter(scene);
        }

        public virtual void StartUIFeatures()
        {
        }

        public virtual void UpdateUIFeatures()
        {
        }

        public virtual void EndUIFeatures()
        {
        }

        protected virtual void ResetUIFeatures()
        {
        }

        protected virtual void ResetUIScenes()
        {
        }
    }
}
