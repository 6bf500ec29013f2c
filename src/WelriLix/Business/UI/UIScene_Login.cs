/*
 * Runs the login flow as a lazily created singleton whose constructor subscribes its handlers to
 * server responses. CheckToLogin either logs in anonymously or shows a login panel. Anonymous
 * login creates a local account or logs into the stored one. Each server response then moves the
 * flow on: a successful login requests the character list, which opens character selection or
 * creation; account creation stores guest credentials and opens creation; and entering a character
 * closes the login panels, or ends the loading screen on failure. An approve_version above zero
 * selects LoginMain_BS instead of LoginMain throughout, and TD.obj carries the panel to reopen
 * after character creation.
 */
namespace WelriLix.Business.UI
{
    using GameSystem;
    using WelriLix.Module.Data;
    using WelriLix.Module.Guide;
    using WelriLix.Module.UI;
    using WelriLix.Util.Timers;
    using System;
    using System.Collections.Generic;

    public class UIScene_Login : IScene
    {
        private static UIScene_Login _instance;
        /// <summary>
        /// Password used both when creating the local guest account and when storing its
        /// credentials.
        /// </summary>
        private readonly string _localPsw = "123456";
        /// <summary>
        /// When above zero, this id replaces the slot's id that SelectChar4EnterGame returns.
        /// </summary>
        public int hacked_character_id;

        private UIScene_Login()
        {
            // Handlers are subscribed once, when the singleton is first created.
            this.HandleNotify(true);
        }

        private void HandleNotify(bool isAdd)
        {
            if (isAdd)
            {
                UINotifyMgr.Register(new Action<int>(this.LoginAccount), "Server_LoginAccount");
                UINotifyMgr.Register(new Action<int>(this.GetCharacters), "Server_GetCharacters");
                UINotifyMgr.Register(new Action<int>(this.CreateAccount), "Server_CreateAccount");
                UINotifyMgr.Register(new Action<int>(this.BindAccount), "Server_BindAccount");
                UINotifyMgr.Register(new Action<int>(this.EnterGame_LoginCharaSelect), "Server_EnterCharacter");
            }
            else
            {
                UINotifyMgr.Remove(new Action<int>(this.LoginAccount));
                UINotifyMgr.Remove(new Action<int>(this.GetCharacters));
                UINotifyMgr.Remove(new Action<int>(this.CreateAccount));
                UINotifyMgr.Remove(new Action<int>(this.BindAccount));
                UINotifyMgr.Remove(new Action<int>(this.EnterGame_LoginCharaSelect));
            }
        }

        private void GetCharacters(int errorCode)
        {
            if (errorCode == 0)
            {
                // With saved slots, the player picks a character. With none, the return panel is
                // recorded and character creation opens.
                if (AccountManager.Instance.PlayerSlots.Count > 0)
                {
                    UIHub.instance.LoadUI(UIPanelType.LoginCharaSelect, null);
                }
                else
                {
                    if (PrototypeStorage.Instance.s_shop_setting.approve_version > 0)
                    {
                        TD.obj["UI_ClickFrom_CreateChara"] = UIPanelType.LoginMain_BS;
                    }
                    else
                    {
                        TD.obj["UI_ClickFrom_CreateChara"] = UIPanelType.LoginMain;
                    }
                    this.CreateCharaProf();
                }
            }
        }

        public bool IsMainMenuDefaultPanel(int tpy)
        {
            switch (tpy)
            {
                // Only these two panel ids count as default panels for this scene.
                case 0x900:
                case 0x8fd:
                    return true;
            }
            return false;
        }

        private void LoginAccount(int errorCode)
        {
            // On success, the login panel closes and the character list is requested with the
            // account token; the reply arrives in GetCharacters.
            if (errorCode == 0)
            {
                if (PrototypeStorage.Instance.s_shop_setting.approve_version > 0)
                {
                    UIHub.instance.CloseUI(UIPanelType.LoginMain_BS);
                }
                else
                {
                    UIHub.instance.CloseUI(UIPanelType.LoginMain);
                }
                string account_token = DataStorage.Instance.my_account_info.account_token;
                Protocol_login.GetCharacters(account_token);
            }
            else if (PrototypeStorage.Instance.s_shop_setting.approve_version > 0)
            {
                // On failure, the login panel is loaded again only if no holder for it exists, so
                // repeated failures do not stack copies.
                if (UIHub.instance.GetHolders(UIPanelType.LoginMain_BS).Count == 0)
                {
                    UIHub.instance.LoadUI(UIPanelType.LoginMain_BS, null);
                }
            }
            else if (UIHub.instance.GetHolders(UIPanelType.LoginMain).Count == 0)
            {
                UIHub.instance.LoadUI(UIPanelType.LoginMain, null);
            }
        }

        public void CheckToLogin()
        {
            UIHub.instance.LoadUI(UIPanelType.LoginBg, null);
            // A stored LoginType is honoured only when approve_version is zero or below. Value 0
            // logs in anonymously, and any other value leaves only the background panel loaded.
            if (LD.Has("LoginType") && (PrototypeStorage.Instance.s_shop_setting.approve_version <= 0))
            {
                switch (LD.GetInt("LoginType"))
                {
                    case 0:
                        this.LoginByAnonymous();
                        break;
                }
            }
            else if (PrototypeStorage.Instance.s_shop_setting.approve_version > 0)
            {
                UIHub.instance.LoadUI(UIPanelType.LoginMain_BS, null);
            }
            else
            {
                UIHub.instance.LoadUI(UIPanelType.LoginMain, null);
            }
        }

        public void CheckToReloadLoginMainOrCharaSelectUI()
        {
            // The cast needs the key set by GetCharacters or CreateAccount. Removing the key
            // afterwards means each recorded panel is reopened only once.
            UIPanelType tpy = (UIPanelType) TD.obj["UI_ClickFrom_CreateChara"];
            UIHub.instance.LoadUI(tpy, null);
            TD.obj.Remove("UI_ClickFrom_CreateChara");
        }

        public bool ClearLocalAccountData()
        {
            // Drops the stored guest credentials, login type and selected slot index, then empties
            // the cached character and equip slot data; the result is always true.
            LD.Remove("Account-guest");
            LD.Remove("Account-psw");
            LD.Remove("LoginType");
            LD.Remove("Login-Chara-Select-Idx");
            DataStorage.Instance.dict_character_info.Clear();
            DataStorage.Instance.dict_equipslot_info_arr.Clear();
            return true;
        }

        public void CleanLoginScene()
        {
            uint delay = 500;
            // After the 500 delay, the callback closes the background, starts the game and removes
            // its own watcher by name.
            TimeWatcher.instance.AddWatcher("UI_Login_CleanScene", delay, false, delegate {
                UIHub.instance.CloseUI(UIPanelType.LoginBg);
                this.RealStartEnterGame();
                TimeWatcher.instance.RemoveWatcher("UI_Login_CleanScene");
            }, true);
        }

        private void CreateAccount(int errorCode)
        {
            if (errorCode == 0)
            {
                UIHub.instance.CloseUI((PrototypeStorage.Instance.s_shop_setting.approve_version > 0) ? UIPanelType.LoginMain_BS : UIPanelType.LoginMain);
                // CreateLocalAccount recorded the create type before sending the request. Type 0
                // stores the account name with the local password so that LoginLocalAccount can
                // reuse them.
                int num = (int) TD.val["AccountCreateType"];
                if (num == 0)
                {
                    LD.Set("Account-guest", DataStorage.Instance.my_account_info.account);
                    LD.Set("Account-psw", this._localPsw);
                }
                if (PrototypeStorage.Instance.s_shop_setting.approve_version > 0)
                {
                    TD.obj["UI_ClickFrom_CreateChara"] = UIPanelType.LoginMain_BS;
                }
                else
                {
                    TD.obj["UI_ClickFrom_CreateChara"] = UIPanelType.LoginMain;
                }
                this.CreateCharaProf();
            }
        }

        private void BindAccount(int errorCode)
        {
            if (errorCode == 0)
            {
                int num = (int) TD.val["AccountCreateType"];
                UIHub.instance.LoadUI(UIPanelType.LoginCharaSelect, null);
            }
        }

        public void CreateCharaProf()
        {
            UIHub.instance.LoadUI(UIPanelType.CharaCreate, null);
        }

        public void CreateLocalAccount()
        {
            string account = "[auto]";
            string password = this._localPsw;
            int num = 0;
            // Recorded before sending, so the CreateAccount response handler knows which kind of
            // account was made.
            TD.val["AccountCreateType"] = num;
            Protocol_login.CreateAccount(account, password, num, string.Empty);
        }

        public void EnterCharacterSelect(int curCharaID)
        {
            // The current player's info becomes the active player before the enter request. The
            // loading screen starts at 0.01 while the server reply goes to
            // EnterGame_LoginCharaSelect.
            PlayerManager.Instance = AccountManager.Instance.CurrentPlayer.PlayerInfo;
            string account_token = DataStorage.Instance.my_account_info.account_token;
            Protocol_login.EnterCharacter(account_token, curCharaID);
            UIFeatureLoading.LoadingMapResource(0.01f);
        }

        private void EnterGame_LoginCharaSelect(int errcode)
        {
            if (errcode == 0)
            {
                // On success, statistics are synced, unlocks are initialised and the selection and
                // creation panels are closed; on failure, the loading screen is completed instead.
                SystemStatistic.SyncVersion();
                SystemStatistic.SyncLoadingTime();
                SystemStatistic.SyncDeviceInfo();
                SystemUnlockManager.initial();
                UIHub.instance.CloseUI(UIPanelType.LoginCharaSelect);
                UIHub.instance.CloseUI(UIPanelType.CharaCreate);
            }
            else
            {
                UIFeatureLoading.CompleteMapResource();
            }
        }

        public void GetServerData()
        {
            UIHub.instance.LoadUI(UIPanelType.Loading, null);
            UINotifyMgr.Broadcast("ui_check_server_assets");
        }

        public void LoginByAnonymous()
        {
            // Without a stored guest account a new one is created; otherwise the stored account
            // and password are used.
            if (!LD.Has("Account-guest"))
            {
                this.CreateLocalAccount();
            }
            else
            {
                this.LoginLocalAccount();
            }
        }

        public void LoginLocalAccount()
        {
            string account = LD.GetString("Account-guest");
            string password = LD.GetString("Account-psw");
            // Storing LoginType 0 makes the next CheckToLogin log in anonymously, unless
            // approve_version is above zero.
            LD.Set("LoginType", 0);
            Protocol_login.LoginAccount(account, password);
        }

        public void OnEnter()
        {
            UIScene.instance.current = this;
        }

        public void OnExit()
        {
            UIScene.instance.current = null;
        }

        public int SelectChar4EnterGame(int idxInPlayerSlot)
        {
            int charaId = -1;
            List<PlayerSlot> slots = AccountManager.Instance.PlayerSlots;
            // Returns -1 when there are no slots or the index is past the end. For example, with
            // two slots, index 1 selects and returns the second slot's UID, while index 2 returns
            // -1. The index must not be negative.
            if ((slots.Count > 0) && (idxInPlayerSlot < slots.Count))
            {
                charaId = slots[idxInPlayerSlot].PlayerInfo.player.PlayerUID;
                AccountManager.Instance.SelectPlayer(charaId);
            }
            // The override changes only the returned id; the slot chosen above stays selected in
            // AccountManager.
            if (this.hacked_character_id > 0)
            {
                charaId = this.hacked_character_id;
            }
            return charaId;
        }

        public void RealStartEnterGame()
        {
            // Guide conditions are registered and ui_login_end is broadcast before GameManager
            // enters the game.
            Module_Guide.instance.RegistCondition4Guide();
            UINotifyMgr.Broadcast("ui_login_end");
            GameManager.Instance.EnterGame();
        }

        public static UIScene_Login instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new UIScene_Login();
                }
                return _instance;
            }
        }
    }
}
