/*
 * Routes the select-mission-pet panel's actions. Actions 1 and 2 both call DoMakeSureToSelctPet on
 * the binder named by arr[0], so either control ends in the same call. Action 3 calls Order on the
 * binder named by arr[1].
 */
using UnityEngine;
using System.Linq;
using WelriLix.Module.UI;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace WelriLix.Business.UI
{
    public partial class UIHandler
    {
		#region UIPanelType.SelectMissionPet
		
		[UIBinderAtt(UIPanelType.SelectMissionPet)]
		public UIBinder GetUIData4SelectMissionPet(int instanceID)
		{
			return new UIBinderSelectMissionPet(628, instanceID);
		}
		
		#region ActionRegion SelectMissionPet

		[UIActionAtt(1, UIPanelType.SelectMissionPet)]
		public void Close1_SelectMissionPet(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderSelectMissionPet>((int)arr[0]);
			get_handler.DoMakeSureToSelctPet();
		}

		[UIActionAtt(2, UIPanelType.SelectMissionPet)]
		public void Close2_SelectMissionPet(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderSelectMissionPet>((int)arr[0]);
			get_handler.DoMakeSureToSelctPet();
		}

		[UIActionAtt(3, UIPanelType.SelectMissionPet)]
		public void Order_SelectMissionPet(params object[] arr)
		{
			// The instance ID sits at index 1 here and arr[0] is not read, so the array must hold
			// at least two elements.
			var get_handler = UIHub.instance.GetBinder<UIBinderSelectMissionPet>((int)arr[1]);
			get_handler.Order ();
		}

		#endregion ActionRegion SelectMissionPet
		
		#endregion
	}
}
