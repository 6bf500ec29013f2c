// Stand-in for the Consolation plug-in: the developer console, reduced to its debug-panel switch.
namespace Consolation
{
    public class DeveloperConsole
    {
        static DeveloperConsole instance;

        public static DeveloperConsole Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DeveloperConsole();
                }
                return instance;
            }
        }

        public bool debugPanelVisible;

        public void SetDebugPanel(bool visible)
        {
            debugPanelVisible = visible;
        }
    }
}
