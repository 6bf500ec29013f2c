/*
 * Binds a pet_info entry in the pet selection panel. OnStart checks whether the pet sits in the
 * slot named by TD.val["PetSlotIndex_PetSlot"], and sets the bottom link text and the carry badge
 * from that. DisCharge acts on the same flag: it moves the pet into that slot or out to slot 0,
 * then closes the SelectPet panel. A pet that matches the friend assist pet gets a notice dialog
 * instead and is not moved.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Module.UI;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
	public class UIBinderItemPet : UIBinder
	{
		private bool _Carry;

		private bool _IsInCurrentSlot;

		private pet_info pet;


		public UIBinderItemPet (int uiPanelType, int instanceID) : base (uiPanelType, instanceID)
		{

		}

		//底部链接文本
		private string _DisCharge { set { onUpdateTxt (2, value); } }

		//携带标识
		private bool Carry {
			get{ return _Carry; }
			set { _Carry = value;
				if (_Carry) {
					onUpdateTxt (3, DataParserHelper.getMessage (4511));
					onUpdateState (3, UIStateType.Show);
				} else {
					onUpdateState (3, UIStateType.Hide);
				}
			}
		}

		override public void OnStart (object info)
		{
			base.OnStart ();
			pet = info as pet_info;
			if (pet.slot == (int)TD.val ["PetSlotIndex_PetSlot"]) {
				_IsInCurrentSlot = true;
			} else {
				_IsInCurrentSlot = false;
			}
			if (_IsInCurrentSlot) {
				_DisCharge = DataParserHelper.getMessage (4512);
				Carry = false;
			} else {
				_DisCharge = DataParserHelper.getMessage (4513);
				// When the pet is outside the current slot, the carry badge shows only for slots
				// other than 0 and 3.
				if (pet.slot != 0 && pet.slot != 3) {
					Carry = true;
				} else {
					Carry = false;
				}
			}
			onUpdateSonItem (1, pet);
		}

		/// <summary>
		/// 上阵或者下阵
		/// </summary>
		public void DisCharge ()
		{
			// SaveCharacterAttribute runs before the slot change on both branches; removing the
			// pet means moving it to slot 0.
			if (_IsInCurrentSlot) {
				//下阵
				UIFeatureCommon.SaveCharacterAttribute ();
				Protocol_character.PetToSlot (pet.pet_id, 0);
				UIHub.instance.CloseUI (UIPanelType.SelectPet);
			} else {
				UIFeatureCommon.SaveCharacterAttribute ();
				//如果是在好友助战那里，那么就提示
				pet_info friendPet = UIFeatureFriend.GetUsedFriendPetInfo ();
				if (friendPet != null) {
					if (friendPet.pet_id == pet.pet_id) {
						//组织一个弹窗
						UIHub.instance.LoadCheckDialog_Notify (DataParserHelper.getMessage (4465), new Dictionary<UIEnum_CheckDlgBtnType, string> () {
							{ UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage (4015) }
						}, null);
					} else {
						//上阵
						Protocol_character.PetToSlot (pet.pet_id, (int)TD.val ["PetSlotIndex_PetSlot"]);
						UIHub.instance.CloseUI (UIPanelType.SelectPet);
					}	
				} else {
					//上阵
					Protocol_character.PetToSlot (pet.pet_id, (int)TD.val ["PetSlotIndex_PetSlot"]);
					UIHub.instance.CloseUI (UIPanelType.SelectPet);
				}	
			}
		}
	}
}
