/*
 * Lets the player pick a friend's pet as helper: OnStart lists friends, chooses a starting friend
 * and asks for that friend's pets. The chosen friend and pet ids live in TD.val under
 * "SelectedFriendIdInSelelctHelpPet" and "SelectedPetIdInSelelctHelpPet". UpdatePetList takes the
 * pets reply, picks a default pet if none is chosen, and fills list slot 2. Closing with isConfirm
 * set either warns that the pet is already in use or sends it to the slot, and OnEnd clears both
 * keys.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderSelectHelpPet : UIBinder
    {
        public UIBinderSelectHelpPet(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        private string _Confirm { set { onUpdateTxt(3, value); } }

        private List<friends_info> _FriendList;
        private List<pet_info> _PetList;

        /// <summary>
        /// Public so other code can decide whether closing also confirms the chosen pet.
        /// </summary>
        public bool isConfirm = false;

        public override void OnStart()
        {
            base.OnStart();
            _Confirm = DataParserHelper.getMessage(4015);

            onUpdateTxt(5, DataParserHelper.getMessage(4700));
            onUpdateTxt(4, DataParserHelper.getMessage(4701));

            _FriendList = UIFeatureFriend.GetMyFriendStrengthLV3Lst();
            onUpdateLst(1, _FriendList);

            // With no friends nothing is selected and no pet request is sent.
            if (_FriendList.Count > 0)
            {
                bool haveFriendPet = UIFeatureFriend.CheckHaveFriendPet();
                if (haveFriendPet)
                {
                    pet_info usedPetInfo = UIFeatureFriend.GetUsedFriendPetInfo();
                    // The friend whose pet is already in use is preferred, but only while still a
                    // friend; otherwise the first friend in the list is used.
                    bool isMyFriend = UIFeatureFriend.CheckIsMyFriend(usedPetInfo.friend_id);
                    if (isMyFriend)
                    {
                        TD.val["SelectedFriendIdInSelelctHelpPet"] = usedPetInfo.friend_id;
                        Protocol_utility.FriendGetPetsInfo(usedPetInfo.friend_id);
                    }
                    else
                    {
                        TD.val["SelectedFriendIdInSelelctHelpPet"] = _FriendList[0].target_character_id;
                        Protocol_utility.FriendGetPetsInfo(_FriendList[0].target_character_id);
                    }
                }
                else
                {
                    TD.val["SelectedFriendIdInSelelctHelpPet"] = _FriendList[0].target_character_id;
                    Protocol_utility.FriendGetPetsInfo(_FriendList[0].target_character_id);
                }
            }
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            // Confirm runs before CloseUI, so it still sees the selection keys that OnEnd later
            // removes.
            if (isConfirm)
            {
                PetConfirm();
            }
            UIHub.instance.CloseUI(insID);
        }

        private void PetConfirm()
        {
            if (TD.val.ContainsKey("SelectedPetIdInSelelctHelpPet"))
            {
                pet_info usedPetInfo = UIFeatureFriend.GetUsedFriendPetInfo();
                // Picking the pet that is already in use only shows a notice with a single confirm
                // button.
                if (usedPetInfo != null &&
                    (int)TD.val["SelectedPetIdInSelelctHelpPet"] == usedPetInfo.pet_id)
                {
                    UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4699), new Dictionary<UIEnum_CheckDlgBtnType, string>
                        {
                            { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)}
                        }
                        );
                }
                else
                {
                    int instanceId = UIFeatureFriend.GetMyFriendPetInstanceIdByPetId((int)TD.val["SelectedPetIdInSelelctHelpPet"], (int)TD.val["SelectedFriendIdInSelelctHelpPet"]);
                    // A result of -1 means no instance was found for that pet and friend, and
                    // nothing is sent.
                    if (instanceId != -1)
                    {
                        Protocol_utility.FriendPetToSlot(instanceId);
                    }
                }
            }
        }

        public void UpdatePetList(int errorCode)
        {
            // Any non-zero error code leaves the pet list as it was.
            if (errorCode == 0)
            {
                if (TD.val.ContainsKey("SelectedFriendIdInSelelctHelpPet"))
                {
                    _PetList = UIFeatureFriend.GetMySelectedFriendPetInfo((int)TD.val["SelectedFriendIdInSelelctHelpPet"]);
                    // An earlier choice is kept; a default is picked only when none is stored.
                    if (!TD.val.ContainsKey("SelectedPetIdInSelelctHelpPet"))
                    {
                        pet_info usedPetInfo = UIFeatureFriend.GetUsedFriendPetInfo();
                        if (usedPetInfo != null)
                        {
                            TD.val["SelectedPetIdInSelelctHelpPet"] = usedPetInfo.pet_id;
                        }
                        else
                        {
                            // Without a pet in use, the first pet whose class is not already in
                            // the player's slot is chosen; if every class is, nothing is selected.
                            for (int i = 0; i < _PetList.Count; i++)
                            {
                                if (!UIFeatureFriend.CheckMyThisClassPetHaveInSlot(_PetList[i].pet_id))
                                {
                                    TD.val["SelectedPetIdInSelelctHelpPet"] = _PetList[i].pet_id;
                                    break;
                                }
                            }
                        }
                    }
                    onUpdateLst(2, _PetList);
                }
            }
        }

        public override void OnEnd()
        {
            base.OnEnd();
            // Clears both keys so the next opening starts with no friend or pet chosen.
            if (TD.val.ContainsKey("SelectedFriendIdInSelelctHelpPet"))
            {
                TD.val.Remove("SelectedFriendIdInSelelctHelpPet");
            }
            if (TD.val.ContainsKey("SelectedPetIdInSelelctHelpPet"))
            {
                TD.val.Remove("SelectedPetIdInSelelctHelpPet");
            }
        }
    }
}
