/*
 * Shows one incoming friend request and lets the player accept or refuse it. OnStart registers a
 * "new" marker key with UIFeatureNew, fills the texts and shows the applicant's character_info.
 * OnEnd removes that same key with the same insID and category 2. AcceptFriend blocks at the
 * friend cap, and RefuseFriend sends the refusal and drops the request from local data at once.
 */
using System.Collections.Generic;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public class UIBinderItemFriendApply : UIBinder
    {
        #region Define

        private const int UIDi_InvitePlayerInfo = 1;
        private const int Group_New = 2;
        private const int Group_Accept = 4;
        private const int UIDi_Refuse = 6;
        private const int Group_ApplyDes = 7;

        #endregion

        #region Field

        private bool _IsNew;

        private friends_info _FriendInfo;

        /// <summary>
        /// Starts empty, so if OnStart returns early, OnEnd removes an empty key rather than a
        /// stale one.
        /// </summary>
        private string _NewFriendApplyKey = string.Empty;

        #endregion

        #region Property

        private bool IsNew
        {
            get { return _IsNew; }
            set
            {
                _IsNew = value;
                if (_IsNew == true)
                {
                    onUpdateState(Group_New, UIStateType.Show);
                }
                else
                {
                    onUpdateState(Group_New, UIStateType.Hide);
                }
            }
        }

        private string _ApplyDes { set { onUpdateTxt(Group_ApplyDes, value); } }

        private string _Accpet { set { onUpdateTxt(Group_Accept, value); } }

        private string _Refuse { set { onUpdateTxt(UIDi_Refuse, value); } }

        #endregion

        #region Constructor

        public UIBinderItemFriendApply(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        #endregion

        #region Method

        public override void OnStart(object info)
        {
            base.OnStart(info);

            _FriendInfo = info as friends_info;
            // With no friends_info the item stays blank: nothing is registered and no texts are
            // set.
            if (_FriendInfo == null)
            {
                return;
            }

            // The key is "19_" plus the applicant id; for example, applicant 1234 gives "19_1234",
            // and OnEnd must rebuild nothing because it reuses this field.
            _NewFriendApplyKey = "19_" + _FriendInfo.my_character_id.ToString();
            UIFeatureNew.instance.Add(_NewFriendApplyKey, this.insID, 2, false);

            _ApplyDes = DataParserHelper.getMessage(4692);
            _Accpet = DataParserHelper.getMessage(4693);
            _Refuse = DataParserHelper.getMessage(4694);

            // The dictionary indexer throws if the applicant's character is not already in
            // dict_character_info.
            onUpdateSonItem<character_info>(UIDi_InvitePlayerInfo, DataStorage.Instance.dict_character_info[_FriendInfo.my_character_id]);
        }

        public void AcceptFriend()
        {
            // At or above friend_max, for example 50 friends with a cap of 50, only an info dialog
            // with a Confirm button and no callback appears, and no request is sent.
            if (UIFeatureFriend.GetMyFriendCharaInfoLst().Count >= PrototypeStorage.Instance.s_friend_setting.friend_max)
            {
                UIHub.instance.LoadCheckDialog_Notify(
                    DataParserHelper.getMessage(4695),
                    new Dictionary<UIEnum_CheckDlgBtnType, string>()
                    {
                        { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)},
                    },
                    null);
            }
            else
            {
                // The second argument is 1 for accept; RefuseFriend passes 0 through the same
                // call.
                Protocol_utility.FriendAccept(_FriendInfo.id, 1);
            }
        }

        public void RefuseFriend()
        {
            Protocol_utility.FriendAccept(_FriendInfo.id, 0);
            // The local entry keyed by the applicant id is removed right after the refusal is
            // sent, without waiting for any reply.
            DataStorage.Instance.dict_friends_info_arr.Remove(_FriendInfo.my_character_id);
        }

        public override void OnEnd()
        {
            base.OnEnd();
            UIFeatureNew.instance.Remove(_NewFriendApplyKey, this.insID, 2, false);
        }

        #endregion
    }
}
