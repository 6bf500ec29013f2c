using System.Collections.Generic;

namespace WelriLix.Module.UI
{
    /// <summary>
    /// The current UI scene and the panels each scene opens when it is entered ("*_UIScene-Enter"
    /// with the scene number).
    /// </summary>
    public class UIScene
    {
        private static UIScene _instance;
        public static UIScene instance
        {
            get
            {
                if (_instance == null) _instance = new UIScene();
                return _instance;
            }
        }

        public IScene current { get; set; }

        /// <summary>
        /// The scene last entered, -1 before any.
        /// </summary>
        public int curScene = -1;

        private Dictionary<int, List<int>> sceneDefaultPanels = new Dictionary<int, List<int>>();

        public void SetDefaultPanels(Dictionary<int, List<int>> panels)
        {
            sceneDefaultPanels = new Dictionary<int, List<int>>(panels);
        }

        public void UpdateDefaultPanels(int scene, List<int> panelTypes)
        {
            sceneDefaultPanels[scene] = panelTypes;
        }

        public bool IsSceneDefaultUI(int panelType)
        {
            List<int> panels;
            return sceneDefaultPanels.TryGetValue(curScene, out panels) && panels.Contains(panelType);
        }

        /// <summary>
        /// Opens the scene's default panels that are not open yet; on a change of scene the last
        /// scene's panels, stacked and default, close first.
        /// </summary>
        public void Enter(int scene)
        {
            List<int> panels;
            if (scene != curScene)
            {
                UIHub.instance.ClearExceptSceneDefault();
            }
            if (scene != curScene && sceneDefaultPanels.TryGetValue(curScene, out panels))
            {
                foreach (var p in panels)
                {
                    UIHub.instance.CloseUI((WelriLix.Business.UI.UIPanelType)p);
                }
            }
            curScene = scene;
            if (sceneDefaultPanels.TryGetValue(scene, out panels))
            {
                foreach (var p in panels)
                {
                    if (UIHub.instance.GetHolders((WelriLix.Business.UI.UIPanelType)p).Count == 0)
                    {
                        UIHub.instance.LoadUI(p);
                    }
                }
            }
        }
    }
}
