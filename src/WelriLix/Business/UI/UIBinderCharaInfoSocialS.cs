/*
 * Binds a second social card that also shows the character's name and icon and links to a detailed
 * properties panel. OnStart consumes TD.val["UserDetail_InCharaInfo"]. For another character it
 * builds a Player through CharacterManager.CreatePlayer; for the local player it uses the existing
 * player object, and OnEnd recycles only the built one. Friend and block controls refresh through
 * the IsFriend and IsShield setters, called from UpdateFriendStatus. The write-only properties
 * such as _Name forward each value straight to a UI element.
 */
using System.Collections.Generic;
using WelriLix.Module.UI;
using WelriLix.Module.Guide;
using GameUI;
using WelriLix.Module.Data;
using GameSystem;

namespace WelriLix.Business.UI
{ 
    public class UIBinderCharaInfoSocialS : UIBinder
    {
        #region 

        private bool _IsShield;
        private bool _IsFriend;
        /// <summary>
        /// Owned by this panel only when _CharaId differs from the local player's UID; OnEnd relies
        /// on that same comparison.
        /// </summary>
        private Player _CharaInfo;
        private int _CharaId;

        #endregion

        #region

        /// <summary>
        /// Write-only forwarders: _Name sets text element 2 and _Char sets image element 1.
        /// </summary>
        private string _Name { set { onUpdateTxt(2, value); } }
        private string _Char { set { onUpdateImg(1, value); } }

        private bool IsShield
        {
            get
            {
                return _IsShield;
            }
            set
            {
                // Blocking hides element 5 and relabels element 10; unblocking shows element 5
                // again.
                _IsShield = value;
                if (_IsShield)
                {
                    this.onUpdateState(5, UIStateType.Hide);
                    this.onUpdateTxt(10, DataParserHelper.getMessage(4732));
                }
                else
                {
                    this.onUpdateTxt(10, DataParserHelper.getMessage(4733));
                    this.onUpdateState(5, UIStateType.Show);
                }
            }
        }
        private bool IsFriend
        {
            get
            {
                return _IsFriend;
            }
            set
            {
                // Element 5 is shared with IsShield. Because IsShield is assigned after IsFriend,
                // a blocked friend ends with element 5 hidden.
                _IsFriend = value;
                if (_IsFriend)
                {
                    this.onUpdateTxt(4, DataParserHelper.getMessage(4734));
                    this.onUpdateState(5, UIStateType.Disable);
                }
                else
                {
                    this.onUpdateState(5, UIStateType.Enable);
                    this.onUpdateTxt(4, DataParserHelper.getMessage(4735));
                }
            }
        }

        private string _Private { set { onUpdateTxt(8, value); } }

        private string _Challenge { set { onUpdateTxt(6, value); } }

        private string _DetailPro { set { onUpdateTxt(12, value); } }

        #endregion

        #region life

        public UIBinderCharaInfoSocialS(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        public override void OnStart()
        {
            base.OnStart();
            _Private = DataParserHelper.getMessage(4736);
            _Challenge = DataParserHelper.getMessage(4737);
            _DetailPro = DataParserHelper.getMessage(4740);
            UIFeatureUnlock.Add(44, this.insID, 13, 14, -1);
            // Without the key, nothing is loaded and the panel keeps only its static labels.
            if (TD.val.ContainsKey("UserDetail_InCharaInfo"))
            {
                _CharaId = (int)TD.val["UserDetail_InCharaInfo"];
                TD.val.Remove("UserDetail_InCharaInfo");
                //判断是不是本人
                if (_CharaId != PlayerManager.Instance.PlayerUID)
                {
                    _CharaInfo = CharacterManager.CreatePlayer(_CharaId);
                }
                else
                {
                    _CharaInfo = PlayerManager.Instance.player;
                }
                // If CreatePlayer returns null, the name, icon, friend state and element 3 all
                // stay unset.
                if (_CharaInfo != null)
                {
                    _Name = _CharaInfo.Name;
                    _Char = _CharaInfo.Icon.name;
                    UpdateFriendStatus(0);
                    this.onUpdateSonItem(3, _CharaId);
                }
            }
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);
        }
        #endregion

        #region

        /// <summary>
        /// Needs _CharaInfo to be set; OnStart calls it only after that check. A nonzero errorCode
        /// changes nothing.
        /// </summary>
        public void UpdateFriendStatus(int errorCode)
        {
            if (errorCode == 0)
            {
                // On your own card the friend, challenge, private and block controls are hidden.
                if (PlayerManager.Instance.PlayerUID == _CharaInfo.PlayerUID)
                {
                    //是本人
                    this.onUpdateState(5, UIStateType.Hide);
                    this.onUpdateState(7, UIStateType.Hide);
                    this.onUpdateState(9, UIStateType.Hide);
                    this.onUpdateState(11, UIStateType.Hide);
                }
                else
                {
                    IsFriend = UIFeatureFriend.CharaIsMyFriend(_CharaInfo.PlayerUID);
                    IsShield = UIFeatureFriend.CheckHaveIsShield(_CharaInfo.PlayerUID);
                }
            }
        }

        /// <summary>
        /// 添加好友
        /// </summary>
        public void AddFriend()
        {
            Protocol_utility.FriendApply(_CharaInfo.PlayerUID);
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

        /// <summary>
        /// 屏蔽
        /// </summary>
        public void DoShield()
        {
            //屏蔽//取消屏蔽
            if (IsShield)
            {
                // Sent while already blocked; both friend caches are then cleared so they are
                // rebuilt.
                Protocol_utility.BlockCharacter(_CharaInfo.PlayerUID);
                DataStorage.Instance.dict_friends_info_arr.Clear();
                DataStorage.Instance.my_friends_info_arr.Clear();
            }
            else
            {
                // At 49 blocked characters the request goes out; at 50 a notice dialog with one
                // confirm button opens instead.
                if (UIFeatureFriend.GetHaveShieldedCount() < 50)
                {
                    Protocol_utility.BlockCharacter(_CharaInfo.PlayerUID);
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

        /// <summary>
        /// 查看详细属性
        /// </summary>
        public void ToDetailPro()
        {
            // The id is handed to the properties panel through TD.val before that panel loads.
            TD.val["UserProDetail_InCharaInfo"] = _CharaId;
            UIHub.instance.LoadUI(UIPanelType.CharaProps);
        }

        public override void OnEnd()
        {
            base.OnEnd();
            if (_CharaInfo != null)
            {
                // The local player object is shared with PlayerManager, so only a Player built in
                // OnStart is recycled.
                if (_CharaId != PlayerManager.Instance.PlayerUID)
                {
                    _CharaInfo.Recycle();
                }
            }
        }
        #endregion
    }
}
