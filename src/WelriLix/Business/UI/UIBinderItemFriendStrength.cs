/*
 * Shows one friend's strength buff: whether it has been used and, if not, which relationship
 * tier's buff is available. OnStart shows the friend and calls UpdateBuffStatus(0) to draw the
 * first state. StrengthBuf sends the request with the friend's id. UpdateBuffStatus, on a zero
 * code, re-reads the used flag and shows either the used tip or the tier explanation.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderItemFriendStrength : UIBinder
    {
        #region Define

        private const int UIDi_InvitePlayerInfo = 1;
        private const int Group_GetBufInfo = 2;
        private const int Group_UsableBtn = 3;
        private const int Group_BufExplanation_01 = 2;
        private const int Group_BufExplanation_02 = 3;
        private const int Group_StrengthHaveUsed = 4;
        private const int Group_StrengthHaveUsedTip = 5;
        private const int Group_BufDes_01 = 6;
        private const int Group_BufDes_02 = 7;

        #endregion

        #region Field

        private bool _HaveUserdStrengthBuf;

        private friends_info _FriendInfo;

        #endregion

        #region Property

        /// <summary>
        /// True shows the "used" group and hides the button and the buff info; false shows the
        /// button and the info and hides the "used" group.
        /// </summary>
        private bool HaveUserdStrengthBuf
        {
            get { return _HaveUserdStrengthBuf; }

            set
            {
                _HaveUserdStrengthBuf = value;
                if (_HaveUserdStrengthBuf == true)
                {
                    onUpdateState(Group_StrengthHaveUsed, UIStateType.Show);
                    onUpdateState(Group_UsableBtn, UIStateType.Hide);
                    onUpdateState(Group_GetBufInfo, UIStateType.Hide);
                }
                else
                {
                    onUpdateState(Group_StrengthHaveUsed, UIStateType.Hide);
                    onUpdateState(Group_GetBufInfo, UIStateType.Show);
                    onUpdateState(Group_UsableBtn, UIStateType.Show);
                }
            }
        }

        #endregion

        #region Constructor

        public UIBinderItemFriendStrength(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        #endregion

        #region Method

        public override void OnStart(object info)
        {
            base.OnStart(info);

            _FriendInfo = info as friends_info;

            onUpdateSonItem<character_info>(UIDi_InvitePlayerInfo, DataStorage.Instance.dict_character_info[_FriendInfo.target_character_id]);
            UpdateBuffStatus(0);
        }

        public void StrengthBuf()
        {
            // Only sends the request; the display changes when UpdateBuffStatus runs with a zero
            // code.
            Protocol_utility.FriendReceiveBuff(_FriendInfo.target_character_id);
        }

        public void UpdateBuffStatus(int errorCode)
        {
            if (errorCode != 0)
                return;

            // The used state is recomputed from friends_info on every call, so the row does not
            // rely on its earlier value.
            HaveUserdStrengthBuf = UIFeatureFriend.CheckFriendStrengthUsed(_FriendInfo);

            if (HaveUserdStrengthBuf)
            {
                onUpdateTxt(Group_StrengthHaveUsedTip, DataParserHelper.getMessage(4258));
            }
            else
            {
                // Both explanations are hidden first, so that at most one is shown after the tier
                // test.
                onUpdateState_ShowOrHide(Group_BufExplanation_01, false);
                onUpdateState_ShowOrHide(Group_BufExplanation_02, false);
                // Picks the tier from relationship_point. With lv1 = 100 and lv2 = 300: 150 shows
                // explanation 1 with the normal buff, 300 or more shows explanation 2 with the
                // diamond buff, and 50 shows neither.
                if (_FriendInfo.relationship_point >= PrototypeStorage.Instance.s_friend_setting.relationship_point_lv1 && _FriendInfo.relationship_point < PrototypeStorage.Instance.s_friend_setting.relationship_point_lv2)
                {
                    onUpdateState_ShowOrHide(Group_BufExplanation_01, true);
                    onUpdateTxt(Group_BufDes_01, UIFeatureFriend.GetBufDesByBufId(PrototypeStorage.Instance.s_friend_setting.normal_increase_buff_id));
                }
                else if (_FriendInfo.relationship_point >= PrototypeStorage.Instance.s_friend_setting.relationship_point_lv2)
                {
                    onUpdateState_ShowOrHide(Group_BufExplanation_02, true);
                    onUpdateTxt(Group_BufDes_02, UIFeatureFriend.GetBufDesByBufId(PrototypeStorage.Instance.s_friend_setting.diamond_increase_buff_id));
                }
            }
        }
        #endregion
    }
}
