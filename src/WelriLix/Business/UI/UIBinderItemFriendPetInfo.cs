/*
 * Shows one of a friend's pets as a choosable row in the help-pet picker. A pet counts as unusable
 * when CheckMyThisClassPetHaveInSlot returns true for its pet_id. The choice lives in
 * TD.val["SelectedPetIdInSelelctHelpPet"]. SelectPet writes that key and broadcasts
 * "SelectedPetInFriendPetInfo". UpdateSelectStatus redraws this row's selection marker and "can't
 * use" overlay from the key.
 */
using System.Collections.Generic;
using WelriLix.Module.Data;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderItemFriendPetInfo : UIBinder
    {
        #region Define

        private const int Group_IsSelected = 1;
        private const int UIDi_FriendPetUnit = 2;
        private const int Group_FriendPetCantUse = 3;
        private const int UIDi_HavedTxt = 4;

        #endregion

        #region Field

        private bool _IsSelect;

        private pet_info _PetInfo;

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

        public UIBinderItemFriendPetInfo(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        #endregion

        #region Method

        public override void OnStart(object info)
        {
            base.OnStart(info);

            _PetInfo = info as pet_info;
            onUpdateTxt(UIDi_HavedTxt, DataParserHelper.getMessage(4463));
            // Hands the pet_info to the child unit in slot 2 for display; the text in
            // UIDi_HavedTxt is fixed.
            onUpdateSonItem<pet_info>(UIDi_FriendPetUnit, _PetInfo);
            UpdateSelectStatus();
        }

        public void SelectPet()
        {
            // An unusable pet cannot be chosen; clicking it opens an info dialog with only a
            // Confirm button instead.
            if (UIFeatureFriend.CheckMyThisClassPetHaveInSlot(_PetInfo.pet_id) == false)
            {
                // Choosing the pet that is already chosen returns early, so no broadcast goes out.
                // The cast requires a boxed int.
                if (TD.val.ContainsKey("SelectedPetIdInSelelctHelpPet") && (int)TD.val["SelectedPetIdInSelelctHelpPet"] == _PetInfo.pet_id)
                {
                    return;
                }
                else
                {
                    TD.val["SelectedPetIdInSelelctHelpPet"] = _PetInfo.pet_id;
                    // The broadcast comes after the write, so listeners that read the key see the
                    // new pet id.
                    UINotifyMgr.Broadcast("SelectedPetInFriendPetInfo");
                }
            }
            else
            {
                UIHub.instance.LoadCheckDialog_Notify(
                    DataParserHelper.getMessage(4464),
                    new Dictionary<UIEnum_CheckDlgBtnType, string>()
                    {
                        { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)},
                    },
                    null);
            }
        }

        /// <summary>
        /// Covers three cases. An unusable pet gets the marker off and the overlay on. A usable pet
        /// whose id matches the key gets the marker on. A usable pet with no key or another id gets
        /// the marker off.
        /// </summary>
        public void UpdateSelectStatus()
        {
            if (UIFeatureFriend.CheckMyThisClassPetHaveInSlot(_PetInfo.pet_id) == false)
            {
                onUpdateState_ShowOrHide(Group_FriendPetCantUse, false);
                if (TD.val.ContainsKey("SelectedPetIdInSelelctHelpPet"))
                {
                    if ((int)TD.val["SelectedPetIdInSelelctHelpPet"] == _PetInfo.pet_id)
                    {
                        IsSelect = true;
                    }
                    else
                    {
                        IsSelect = false;
                    }
                }
                else
                {
                    IsSelect = false;
                }
            }
            else
            {
                IsSelect = false;
                onUpdateState_ShowOrHide(Group_FriendPetCantUse, true);
            }
        }
        #endregion
    }
}
