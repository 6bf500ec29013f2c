/*
 * Shows one friend-help record with the helper's name and a button to claim its reward. A status
 * of 1 counts as already claimed and disables the button; any other status enables it. GetAward
 * only sends the claim request with the record id, and this class does not refresh its own state
 * afterwards.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using UnityEngine;
using GameSystem;

namespace WelriLix.Business.UI
{
    public class UIBinderItemFriendHelper : UIBinder
    {
        #region Define

        private const int Group_CalledHelp = 1;
        private const int Group_ExchangeStatusTxt = 2;
        private const int Group_ExchangeStatus = 3;
        private const int UIDi_InvitePlayerInfo = 4;

        #endregion

        #region Field

        private bool _HaveGetAward;

        private friends_help_info _FriendHelp;

        #endregion

        #region Property

        private string _CalledHelp
        {
            set
            {
                string des = DataParserHelper.getMessage(4696);
                // Replaces every "%name%" placeholder in the message with the helper's name; a
                // message without the placeholder is shown unchanged.
                des = des.Replace("%name%", value);
                onUpdateTxt(Group_CalledHelp, des);
            }
        }

        /// <summary>
        /// Enables or disables the claim button and switches its label between two messages, so the
        /// button text always matches its state.
        /// </summary>
        private bool HaveGetAward
        {
            get { return _HaveGetAward; }

            set
            {
                _HaveGetAward = value;
                if (_HaveGetAward == true)
                {
                    onUpdateState(Group_ExchangeStatus, UIStateType.Disable);
                    onUpdateTxt(Group_ExchangeStatusTxt, DataParserHelper.getMessage(4697));
                }
                else
                {
                    onUpdateState(Group_ExchangeStatus, UIStateType.Enable);
                    onUpdateTxt(Group_ExchangeStatusTxt, DataParserHelper.getMessage(4698));
                }
            }
        }

        #endregion

        #region Constructor

        public UIBinderItemFriendHelper(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        #endregion

        #region Method

        public override void OnStart(object info)
        {
            base.OnStart(info);

            _FriendHelp = info as friends_help_info;
            // Only status 1 is treated as claimed; any other value, including unknown ones, leaves
            // the button enabled.
            if (_FriendHelp.status == 1)
            {
                HaveGetAward = true;
            }
            else
            {
                HaveGetAward = false;
            }

            // Both lookups use target_character_id and throw if that character is missing from
            // dict_character_info.
            onUpdateSonItem<character_info>(UIDi_InvitePlayerInfo, DataStorage.Instance.dict_character_info[_FriendHelp.target_character_id]);
            _CalledHelp = DataStorage.Instance.dict_character_info[_FriendHelp.target_character_id].name;
        }

        public void GetAward()
        {
            Protocol_utility.FriendReceiveAssistIncome(_FriendHelp.id);
        }

        #endregion
    }
}
