/*
 * Shows one friend as a choosable row in a picker for help pets. The chosen friend id lives in
 * TD.val under "SelectedFriendIdInSelelctHelpPet", a key that all rows share. SelectUser writes
 * that key and asks the server for the friend's pets. UpdateSelectedStatus compares the key with
 * this row's id, so only the matching row shows the marker.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderItemFriendInfo : UIBinder
    {
        #region Define

        private const int Group_IsSelected = 1;
        private const int UIDi_InvitePlayerInfo = 2;

        #endregion

        #region Field

        private bool _IsSelect;

        private friends_info _FriendInfo;

        #endregion

        #region Property

        private bool IsSelect
        {
            get { return _IsSelect; }

            set
            {
                _IsSelect = value;
                if (_IsSelect == true)
                {
                    onUpdateState(Group_IsSelected, UIStateType.Show);
                }
                else
                {
                    onUpdateState(Group_IsSelected, UIStateType.Hide);
                }
            }
        }

        #endregion

        #region Constructor

        public UIBinderItemFriendInfo(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        #endregion

        #region Method

        public override void OnStart(object info)
        {
            base.OnStart(info);

            _FriendInfo = info as friends_info;
            // Throws if info is not a friends_info or if the target character is missing from
            // dict_character_info.
            onUpdateSonItem<character_info>(UIDi_InvitePlayerInfo, DataStorage.Instance.dict_character_info[_FriendInfo.target_character_id]);

            // Passes code 0 so the marker is drawn at start; if no friend has been chosen yet, the
            // marker keeps whatever state it starts with.
            UpdateSelectedStatus(0);
        }

        public void SelectUser()
        {
            // Clicking the friend who is already chosen does nothing, so no repeat pets request is
            // sent. The cast requires the stored value to be a boxed int.
            if (TD.val.ContainsKey("SelectedFriendIdInSelelctHelpPet") && (int)TD.val["SelectedFriendIdInSelelctHelpPet"] == _FriendInfo.target_character_id)
            { }
            else
            {
                // The key is written before the request, so rows that are refreshed afterwards
                // compare against the new id.
                TD.val["SelectedFriendIdInSelelctHelpPet"] = _FriendInfo.target_character_id;
                Protocol_utility.FriendGetPetsInfo(_FriendInfo.target_character_id);
            }
        }

        public void UpdateSelectedStatus(int errorCode)
        {
            if (errorCode != 0)
                return;

            // If the key is missing, IsSelect is not touched at all, unlike the pet row, which
            // clears it.
            if (TD.val.ContainsKey("SelectedFriendIdInSelelctHelpPet"))
            {
                if ((int)TD.val["SelectedFriendIdInSelelctHelpPet"] == _FriendInfo.target_character_id)
                {
                    IsSelect = true;
                }
                else
                {
                    IsSelect = false;
                }
            }
        }

        #endregion
    }
}
