
/*
 * Two lazily created singletons fan event registration out to other managers. ServerEventsHandler
 * covers server events on DatabaseManager, GameEntrance and AccountManager. UIEventsHandler covers
 * only GameEntrance's UI events.
 */
namespace GameSystem
{
    public class ServerEventsHandler
    {
        private static ServerEventsHandler _instance;
        public static ServerEventsHandler Instance
        {
            get
            {
                // Created on first access; no member here clears it afterwards.
                if (_instance == null)
                {
                    _instance = new ServerEventsHandler();
                }
                return _instance;
            }
        }

        public void RegisterEvents()
        {
            // Registers in the order database, game entrance, account; unregistering uses the same
            // order, not the reverse.
            DatabaseManager.Instance.RegisterServerEvents();
            GameEntrance.Instance.RegisterServerEvents();
            AccountManager.Instance.RegisterServerEvents();
        }

        public void UnRegisterEvents()
        {
            DatabaseManager.Instance.UnRegisterServerEvents();
            GameEntrance.Instance.UnRegisterServerEvents();
            AccountManager.Instance.UnRegisterServerEvents();
        }
    }

    public class UIEventsHandler
    {
        private static UIEventsHandler _instance;
        public static UIEventsHandler Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Created on first access; no member here clears it afterwards.
                    _instance = new UIEventsHandler();
                }
                return _instance;
            }
        }

        public void RegisterUIEvents()
        {
            GameEntrance.Instance.RegisterUIEvents();
        }

        public void UnRegisterUIEvents()
        {
            GameEntrance.Instance.UnRegisterUIEvents();
        }
    }
}
