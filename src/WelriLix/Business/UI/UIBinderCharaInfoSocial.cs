/*
 * Binds a character's social card. OnStart reads the viewed character id from
 * TD.val["CharaInfo_CurCheck"], removes that key, and sets the friend and block controls through
 * UpdateFriendStatus. The IsFriend and IsShield setters write the flag and also the matching
 * button label and state, so assigning them is how the controls refresh. Both setters touch
 * element 4, and IsShield is assigned after IsFriend, so for a blocked character its Hide on
 * element 4 is the last word. DoShield sends a block request in both branches; when the character
 * is not yet blocked, it first checks a limit of 50.
 */
using System.Collections.Generic;
using WelriLix.Module.UI;
using WelriLix.Module.Guide;
using GameUI;
using WelriLix.Module.Data;
using GameSystem;

namespace WelriLix.Business.UI
{ 
    public class UIBinderCharaInfoSocial : UIBinder
    {
        #region 

        private bool _IsShield;
        private bool _IsFriend;
        private int _charaId;

        #endregion

        #region

        /// <summary>
        /// A blocked character has element 4 hidden and element 7 relabelled; unblocking shows
        /// element 4 again.
        /// </summary>
        private bool IsShield
        {
            get { return _IsShield; }
            set
            {
                _IsShield = value;
                if (_IsShield)
                {
                    this.onUpdateState(4, UIStateType.Hide);
                    this.onUpdateName(7, DataParserHelper.getMessage(4372));
                }
                else
                {
                    this.onUpdateName(7, DataParserHelper.getMessage(4373));
                    this.onUpdateState(4, UIStateType.Show);
                }
            }
        }

        /// <summary>
        /// A friend gets a disabled element 4 with message 4734; otherwise element 4 is enabled
        /// with message 4735.
        /// </summary>
        private bool IsFriend
        {
            get { return _IsFriend; }
            set
            {
                _IsFriend = value;
                if (_IsFriend)
                {
                    this.onUpdateName(4, DataParserHelper.getMessage(4734));
                    this.onUpdateState(4, UIStateType.Disable);
                }
                else
                {
                    this.onUpdateState(4, UIStateType.Enable);
                    this.onUpdateName(4, DataParserHelper.getMessage(4735));
                }
            }
        }
        #endregion

        #region

        public UIBinderCharaInfoSocial(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        public override void OnStart()
        {
            base.OnStart();
            this.onUpdateName(6, DataParserHelper.getMessage(4736));
            this.onUpdateName(5, DataParserHelper.getMessage(4737));
            UIFeatureUnlock.Add(44, this.insID, 8, 9, -1);
            SetLayout();
            // The opener must set this key before the panel starts. It is removed after reading,
            // so a later open cannot reuse a stale id.
            _charaId = (int)TD.val["CharaInfo_CurCheck"];
            this.onUpdateSonItem(2, _charaId);
            TD.val.Remove("CharaInfo_CurCheck");
            UpdateFriendStatus(0);
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);
        }

        private void SetLayout()
        {
            this.onUpdateTxt(1, DataParserHelper.getMessage(4738));
        }

        public void UpdateFriendStatus(int errorCode)
        {
            // A nonzero errorCode leaves all controls unchanged.
            if (errorCode == 0)
            {
                // Viewing your own card hides all four social controls, 4 to 7.
                if (_charaId == PlayerManager.Instance.PlayerUID)
                {
                    //是本人
                    this.onUpdateState(4, UIStateType.Hide);
                    this.onUpdateState(7, UIStateType.Hide);
                    this.onUpdateState(6, UIStateType.Hide);
                    this.onUpdateState(5, UIStateType.Hide);
                }
                else
                {
                    IsFriend = UIFeatureFriend.CharaIsMyFriend(_charaId);
                    IsShield = UIFeatureFriend.CheckHaveIsShield(_charaId);

                    // For other characters, elements 5 and 6 are always shown disabled, whatever
                    // the friend or block state.
                    this.onUpdateState(6, UIStateType.Disable);
                    this.onUpdateState(5, UIStateType.Disable);
                }
            }
        }

        /// <summary>
        /// 添加好友
        /// </summary>
        public void AddFriend()
        {
            Protocol_utility.FriendApply(_charaId);
        }

        /// <summary>
        /// 挑战该玩家
        /// </summary>
        public void DoChallenge()
        {
        }

        /// <summary>
        /// 私聊
        /// </summary>
        public void DoPrivate()
        {
        }


        public void DoShield()
        {
            //屏蔽//取消屏蔽
            if (IsShield)
            {
                // In the blocked branch, the block call is sent again and both friend caches are
                // cleared, so they are rebuilt on next use.
                Protocol_utility.BlockCharacter(_charaId);
                DataStorage.Instance.dict_friends_info_arr.Clear();
                DataStorage.Instance.my_friends_info_arr.Clear();
            }
            else
            {
                // The limit is strict: with 49 blocked characters the request is sent, and at 50 a
                // one-button notice dialog opens instead.
                if (UIFeatureFriend.GetHaveShieldedCount() < 50)
                {
                    Protocol_utility.BlockCharacter(_charaId);
                }
                else
                {
                    UIHub.instance.LoadCheckDialog_Notify(
                        DataParserHelper.getMessage(4739),
                        new Dictionary<UIEnum_CheckDlgBtnType, string>(){
                        {UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)},
                    });
                }
            }
        }
        #endregion
    }
}
