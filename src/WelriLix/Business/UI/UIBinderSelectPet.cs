/*
 * Fills the pet picker for the slot index handed over under "PetSlotIndex_PetSlot". Slot 3 lists
 * pets that are not in the fight slot, while other slots list pets that are not in any slot. The
 * page type picks one of two layouts, depending on whether the slot already holds a pet.
 */
using System.Collections.Generic;
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using WelriLix.Business;

namespace WelriLix.Business.UI
{
	public class UIBinderSelectPet : UIBinder
	{
		private List<pet_info> petlst;


		public UIBinderSelectPet(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
		{
		}

		private string _Title
		{
			set
			{
				onUpdateTxt(1, value);
			}
		}

		private int _PageType;

		/// <summary>
		/// Pages 0 and 2 (slot occupied) show state 2; pages 1 and 3 (slot empty) show state 3.
		/// Both are hidden first so that only one stays visible.
		/// </summary>
		private int PageType
		{
			set
			{
				_PageType = value;
				onUpdateState(2, UIStateType.Hide);
				onUpdateState(3, UIStateType.Hide);
				switch (_PageType)
				{
					case 0://上阵宠物页面
						onUpdateState(2, UIStateType.Show);
						break;
					case 1://无宠物上阵
						onUpdateState(3, UIStateType.Show);
                            break;
					case 2:
						onUpdateState(2, UIStateType.Show);
						break;
					case 3:
						onUpdateState(3, UIStateType.Show);
						break;
				}
			}
			get
			{
				return _PageType;
			}
		}

		public override void OnStart()
		{
			base.OnStart();
			// The key is read without a presence check, so it must be set before this panel opens.
			int currentSlotIndex = (int)TD.val["PetSlotIndex_PetSlot"];
			pet_info currentslotPet = UIFeaturePet.CheckSlotHavePet(currentSlotIndex);
			if (currentSlotIndex == 3)
			{
				if (currentslotPet != null)
				{
					PageType = 2;
				}
				else
				{
					PageType = 3;
				}
				petlst = UIFeaturePet.GetAllMyPetsNotInFightSlot();
				_Title = DataParserHelper.getMessage(4522);
			}
			else
			{
				if (currentslotPet != null)
				{
					PageType = 0;
				}
				else
				{
					PageType = 1;
				}
				petlst = UIFeaturePet.GetAllMyPetsNotInSlots();
				_Title = DataParserHelper.getMessage(4523);
			}
			// Occupied pages also show the current pet in item 6 and use list 4; empty pages use
			// list 5.
			if (PageType == 0 || PageType == 2)//需要上阵至的位置有宠物
			{
				onUpdateSonItem(6, currentslotPet);
				onUpdateLst(4, petlst);
			}
			else if (PageType == 1 || PageType == 3)//需要上阵至的位置没有宠物
			{
				onUpdateLst(5, petlst);
			}
		}

		public override void OnBtnClose()
		{
			base.OnBtnClose();
			UIHub.instance.CloseUI(insID);
		}
	}
}
