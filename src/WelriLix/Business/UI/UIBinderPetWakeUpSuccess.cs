/*
 * Shows the awakening result. OnStart sets the fixed texts and, when a pet id was handed over
 * under "PetId_PetWakeUp", the pet's icon, then removes that entry. Closing this panel also closes
 * the PetWakeUp panel.
 */
using UnityEngine;
using WelriLix.Module.UI;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
    public class UIBinderPetWakeUpSuccess : UIBinder
    {
		public UIBinderPetWakeUpSuccess(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
		{

		}

		private string _WakeUpIcon
		{
			set
			{
				onUpdateImg(1, value);
			}
		}

		private string _WakeUpDes
		{
			set
			{
				onUpdateTxt(2, value);
			}
		}

		private string _MakeSure
		{
			set
			{
				onUpdateTxt(3, value);
			}
		}

		public override void OnStart()
		{
			base.OnStart();

			_MakeSure = DataParserHelper.getMessage(4015);
			_WakeUpDes = DataParserHelper.getMessage(4097);
			// Without the id, the icon is left unset.
			if (TD.val.ContainsKey("PetId_PetWakeUp"))
			{
				_WakeUpIcon = UIFeaturePet.GetPetIcon((int)TD.val["PetId_PetWakeUp"]);
				TD.val.Remove("PetId_PetWakeUp");
			}

		}

		public override void OnBtnClose()
		{
			base.OnBtnClose();
			UIHub.instance.CloseUI(insID);
			UIHub.instance.CloseUI(UIPanelType.PetWakeUp);
		}
    }
}
