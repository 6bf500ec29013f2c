/*
 * Shows a social card for one character, whose id is handed over in TD.val under
 * "UserDetail_InCharaInfo" and taken out again by OnStart. For another player's id it builds a
 * Player model through CharacterManager and recycles it in OnEnd. For the local player's own id it
 * reuses PlayerManager's player and does not recycle it. UpdateFriendStatus sets the add, shield,
 * private and challenge buttons from UIFeatureFriend, and the handlers send friend or block
 * requests or pass the id on to the props panel.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using GameSystem;
namespace WelriLix.Business.UI
{
    public class UIBinderCharaInfoSocial_S : UIBinder
    {
        public UIBinderCharaInfoSocial_S(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }
        private string _Name { set { onUpdateTxt(UITextType.Label_Name, value); } }
        private string _Char { set { onUpdateImg(UIImageType.Image_Char, value); } }

        /// <summary>
        /// Both this setter and IsFriend write the UIStateType_Button_Add group. UpdateFriendStatus
        /// assigns IsShield second, so its Hide or Show is the last state written to that button.
        /// </summary>
        bool _IsShield; private bool IsShield
        {
            get { return _IsShield; }
            set
            {
                _IsShield = value;
                if (_IsShield)
                {
                    onUpdateState(UIStateGroupType.UIStateType_Button_Add, UIStateType.Hide);
                    onUpdateTxt(UITextType.Label_Shield, DataParserHelper.getMessage(4732));
                }
                else
                {
                    onUpdateTxt(UITextType.Label_Shield, DataParserHelper.getMessage(4733));
                    onUpdateState(UIStateGroupType.UIStateType_Button_Add, UIStateType.Show);
                }
            }
        }

        bool _IsFriend; bool IsFriend { get { return _IsFriend; } set { _IsFriend = value; if (_IsFriend) { onUpdateTxt(UITextType.Label_Add, DataParserHelper.getMessage(4734)); onUpdateState(UIStateGroupType.UIStateType_Button_Add, UIStateType.Disable); } else { onUpdateState(UIStateGroupType.UIStateType_Button_Add, UIStateType.Enable); onUpdateTxt(UITextType.Label_Add, DataParserHelper.getMessage(4735)); } ; } }
        private string _Private { set { onUpdateTxt(UITextType.Label_Private, value); } }
        private string _Challenge { set { onUpdateTxt(UITextType.Label_Challenge, value); } }
        private string _DetailPro { set { onUpdateTxt(UITextType.Label_DetailPro, value); } }

        /// <summary>
        /// _CharaInfo is either a model created here or the shared local player; comparing _CharaId
        /// with PlayerUID decides which, and OnEnd repeats that comparison.
        /// </summary>
        Player _CharaInfo;
        int _CharaId;

        public override void OnStart()
        {
            base.OnStart();
            //初始化界面文字
            _Private = DataParserHelper.getMessage(4736);
            _Challenge = DataParserHelper.getMessage(4737);
            _DetailPro = DataParserHelper.getMessage(4740);

            // The key is removed after reading, so a later opening only gets an id if one is
            // stored again. Without it, name, icon, buttons and the friend sub-item are never set.
            if ((TD.val.ContainsKey("UserDetail_InCharaInfo")))
            {
                _CharaId = (int)TD.val["UserDetail_InCharaInfo"];      //这个id可能是自己
                TD.val.Remove("UserDetail_InCharaInfo");
                if (_CharaId != PlayerManager.Instance.PlayerUID)
                    _CharaInfo = CharacterManager.CreatePlayer(_CharaId);  //造一个角色的数据模型
                else
                    _CharaInfo = PlayerManager.Instance.player;

                // A null model skips every display step below, leaving name, icon and buttons
                // untouched.
                if (_CharaInfo != null)
                {
                    _Name = _CharaInfo.Name;
                    _Char = _CharaInfo.Icon.name;

                    // Code 0 is the only value for which UpdateFriendStatus does anything. A
                    // caller passing a nonzero code leaves the buttons as they are.
                    UpdateFriendStatus(0);

                    onUpdateSonItem(UIItemType.UIItemType_InfoSocialFriend, _CharaId);
                }
            }
        }
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        /// <summary>
        /// For the local player's own card all four buttons are hidden. For others, the friend and
        /// shield flags are read by PlayerUID, and private and challenge are set to Disable. The
        /// method needs a non-null _CharaInfo, which OnStart guarantees before calling it.
        /// </summary>
        public void UpdateFriendStatus(int errorCode)
        {
            if (errorCode == 0)
            {
                if (PlayerManager.Instance.PlayerUID == _CharaId)    //自己不显示按钮
                {
                    onUpdateState(UIStateGroupType.UIStateType_Button_Add, UIStateType.Hide);
                    onUpdateState(UIStateGroupType.UIStateType_Button_Shield, UIStateType.Hide);
                    onUpdateState(UIStateGroupType.UIStateType_Button_Private, UIStateType.Hide);
                    onUpdateState(UIStateGroupType.UIStateType_Button_Challenge, UIStateType.Hide);
                }
                else
                {
                    IsFriend = UIFeatureFriend.CharaIsMyFriend(_CharaInfo.PlayerUID);
                    IsShield = UIFeatureFriend.CheckHaveIsShield(_CharaInfo.PlayerUID);
                    onUpdateState(UIStateGroupType.UIStateType_Button_Private, UIStateType.Disable);
                    onUpdateState(UIStateGroupType.UIStateType_Button_Challenge, UIStateType.Disable);
                }
            }
        }

        //一些button逻辑
        public void AddFriend()
        {
            Protocol_utility.FriendApply(_CharaInfo.PlayerUID);
        }
        public void DoChallenge()
        {
        }
        public void DoPrivate()
        {
        }
        /// <summary>
        /// If the character is already shielded, it sends BlockCharacter and clears both friend
        /// collections in DataStorage. Otherwise, at 50 or more shielded characters it shows a
        /// notice with one confirm button and stops; below 50 it sends BlockCharacter. IsShield is
        /// not changed here.
        /// </summary>
        public void DoShield()
        {
            if (IsShield)
            {
                Protocol_utility.BlockCharacter(_CharaId);
                DataStorage.Instance.dict_friends_info_arr.Clear();
                DataStorage.Instance.my_friends_info_arr.Clear();
            }
            else
            {
                if (UIFeatureFriend.GetHaveShieldedCount() >= 50)
                {
                    UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4739), new Dictionary<UIEnum_CheckDlgBtnType, string>()
                    {
                        {UIEnum_CheckDlgBtnType.Confirm,DataParserHelper.getMessage(4015)},
                    }, null);
                    return;
                }
                Protocol_utility.BlockCharacter(_CharaId);
            }
        }

        public void ToDetailPro()
        {
            // UIBinderCharaProps reads and removes this key in its OnStart; without the key it
            // shows the local player instead.
            TD.val["UserProDetail_InCharaInfo"] = _CharaId;
            UIHub.instance.LoadUI(UIPanelType.CharaProps, null);
        }

        public override void OnEnd()
        {
            base.OnEnd();

            // Only the model created in OnStart is recycled; the local player's model from
            // PlayerManager is left alone.
            if (_CharaInfo != null && _CharaId != PlayerManager.Instance.PlayerUID)
            {
                _CharaInfo.Recycle();   //回收自己没用
            }
        }
    }
}
