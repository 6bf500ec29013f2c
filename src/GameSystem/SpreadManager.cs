/*
 * Holds the player's spread data: a master player record, a URL copied from the spread setting
 * prototype, and a point balance kept in the currency system. It listens for the stored spread
 * info event. SpreadPlayer, declared outside the GameSystem namespace, is a plain record of a
 * character id and an IP string.
 */
using WelriLix.Util.Notify;

namespace GameSystem
{
    public class SpreadManager : IServerNotifyHandler
    {
        private SpreadPlayer _masterPlayer;

        private string _url;

        public SpreadManager() { }

        public SpreadPlayer MasterPlayer
        {
            get { return _masterPlayer; }
            set { _masterPlayer = value; }
        }

        public string URL
        {
            get { return _url; }
            set { _url = value; }
        }

        public int SpreadPoint
        {
            // There is no local field: each read and write goes through the SpreadPoint currency
            // obtained from CurrencyManager.
            get { return CurrencyManager.Instance.CreateOrGetCurrency<GameSystem.ItemSystem.Currency>(CurrencyType.SpreadPoint).Value; }
            set { CurrencyManager.Instance.CreateOrGetCurrency<GameSystem.ItemSystem.Currency>(CurrencyType.SpreadPoint).Value = value; }
        }

        public static SpreadManager Instances
        {
            get { return PlayerManager.Instance.SpreadMgr; }
        }

        public void UpdateByPrototype()
        {
            spread_setting s = PrototypeStorage.Instance.s_spread_setting;
            // Reads the prototype setting on each call and copies only its url.
            URL = s.url;
        }

        public void RegisterServerEvents()
        {
            // The same handler delegate is used in add and remove, so unregistering matches this
            // registration.
            NotifyMgr.AddListener("Storage_my_spread_info", OnSpreadInfoUpdate);
        }

        public void UnRegisterServerEvents()
        {
            NotifyMgr.RemoveListener("Storage_my_spread_info", OnSpreadInfoUpdate);
        }

        #region Event Callback

        private void OnSpreadInfoUpdate()
        {
        }

        #endregion
    }
}

public class SpreadPlayer
{
    private int _characterId;
    private string _ip;

    public SpreadPlayer()
    {
    }

    public int CharacterId
    {
        get { return _characterId; }
        set { _characterId = value; }
    }

    public string Ip
    {
        get { return _ip; }
        set { _ip = value; }
    }
}
