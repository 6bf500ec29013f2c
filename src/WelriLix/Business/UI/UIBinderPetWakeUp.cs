/*
 * Shows the awakening panel for a pet handed over under "WakeUpPet_InPetDetail". OnStart takes and
 * removes that entry, then fills the before and after icons, the rule texts from the awaken
 * settings and the fragment count. WakeUp passes the same pet to UIFeaturePet.DoPetWakeUp,
 * ShowPetWakeUpSuccess opens the success panel on error code 0, and OnEnd sends a tip-read request
 * for the pet.
 */
using UnityEngine;
using WelriLix.Module.UI;
using WelriLix.Util;
using WelriLix.Module.Data;
using System;

namespace WelriLix.Business.UI
{
	public class UIBinderPetWakeUp : UIBinder 
	{
		/// <summary>
		/// Set only in OnStart from the handed-over entry. It stays null when no entry was given,
		/// and then none of the pet fields are filled.
		/// </summary>
		private pet_info pet;

		public UIBinderPetWakeUp(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
		{
		}

		private string _WakeUpBefore
		{
			set
			{
				onUpdateImg(1, value);
			}
		}

		private string _WakeUpAfter
		{
			set
			{
				onUpdateImg(2, value);
			}
		}

		private string _WakeUpDes
		{
			set
			{
				onUpdateTxt(3, value);
			}
		}

		private string _WakeUpDes1
		{
			set
			{
				onUpdateTxt(9, value);
			}
		}

		private string _WakeUpDes2
		{
			set
			{
				onUpdateTxt(10, value);
			}
		}

		private string _WakeUpDes3
		{
			set
			{
				onUpdateTxt(11, value);
			}
		}

		private string _WakeUpDes4
		{
			set
			{
				onUpdateTxt(12, value);
			}
		}



		private string _BtnWakeUpTxt
		{
			set
			{
				onUpdateTxt(4, value);
			}
		}

		private string _Piece
		{
			set
			{
				onUpdateTxt(6, value);
			}
		}

		private string _WakeUpTitle
		{
			set
			{
				onUpdateTxt(7, value);
			}
		}

		private string _Icon
		{
			set
			{
				onUpdateImg(5, value);
			}
		}

		public override void OnStart()
		{
			base.OnStart();
			_BtnWakeUpTxt = DataParserHelper.getMessage(4093);
			_WakeUpTitle = DataParserHelper.getMessage(4094);

			if (TD.obj.ContainsKey("WakeUpPet_InPetDetail"))
			{
				pet = (pet_info)TD.obj["WakeUpPet_InPetDetail"];
				// Removing the entry means it is consumed once; a later open without a new entry
				// gets no pet.
				TD.obj.Remove("WakeUpPet_InPetDetail");
			}
			if (pet != null)
			{
				_WakeUpBefore = UIFeaturePet.GetPetIconBeforeWakeUp(pet);
				_WakeUpAfter = UIFeaturePet.GetPetIconAfterWakeUp(pet);

				string s1 = DataParserHelper.getMessage(4095);
				s1 = s1.Replace("%num1%", PrototypeStorage.Instance.s_pet_awaken_setting.star_limit.ToString());
				s1 = s1.Replace("%num2%", PrototypeStorage.Instance.s_pet_awaken_setting.level_limit.ToString());
				s1 = s1.Replace("%num3%", PrototypeStorage.Instance.s_pet_awaken_setting.reborn_limit.ToString());
				string wakeUpCondition = s1;

				string s2 = DataParserHelper.getMessage(4098);
				s2 = s2.Replace("%num1%", PrototypeStorage.Instance.s_pet_awaken_setting.level_max.ToString());

				string s3 = DataParserHelper.getMessage(4099);
				s3 = s3.Replace("%num2%", PrototypeStorage.Instance.s_pet_awaken_setting.star_max.ToString());

				_WakeUpDes = DataParserHelper.getMessage(4096);
				_WakeUpDes1 = s2;
				_WakeUpDes2 = s3;
				_WakeUpDes3 = DataParserHelper.getMessage(4100);
				_WakeUpDes4 = DataParserHelper.getMessage(4101);
				// Shows owned fragments over the cost: 3 held with a cost of 10 gives "3/10".
				_Piece = UIFeaturePet.GetPetWakeUpFragMentCurrentCount() + "/" + PrototypeStorage.Instance.s_pet_awaken_setting.fragment_cost;
				_Icon = UIFeatureCommon.GetItemIcon(PrototypeStorage.Instance.s_pet_awaken_setting.fragment_item_id);
			}
		}

		public override void OnBtnClose()
		{
			base.OnBtnClose();
			UIHub.instance.CloseUI(insID);
		}

		public void WakeUp()
		{
			UIFeaturePet.DoPetWakeUp(pet);
		}

		public void ShowPetWakeUpSuccess(int errorCode)
		{
			// Any nonzero code leaves this panel as it is, with no success view.
			if (errorCode == 0)
			{
				UIHub.instance.LoadUI(UIPanelType.PetWakeUpSuccess, null);
			}
		}

		/// <summary>
		/// Does nothing when no pet was handed over. It
		/// marks tip 16 for this pet as read only when it is still pending.
		/// </summary>
		public override void OnEnd()
		{
			base.OnEnd();
			if (pet == null)
			{
				return;
			}
			// The tip key joins 16 and the pet id: pet 42 gives "16_42".
			string key = "16_" + pet.pet_id;
			if (UIFeatureTips.getTipsValue(key) > 0)
			{
				Protocol_character.TipsRead(16, pet.pet_id.ToString());
			}
		}
	}
}
