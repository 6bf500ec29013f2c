/*
 * Supplies the pet selection panel's binder factory and one action, number 1, which calls
 * OnBtnClose on the binder whose instance ID is the boxed int in arr[0].
 */
using UnityEngine;
using WelriLix.Module.UI;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace WelriLix.Business.UI
{
    public partial class UIHandler
    {
		#region UIPanelType.SelectPet
		
		[UIBinderAtt(UIPanelType.SelectPet)]
		public UIBinder GetUIData4SelectPet(int instanceID)
		{
			return new UIBinderSelectPet(604, instanceID);
		}
		
		#region ActionRegion SelectPet

		[UIActionAtt(1, UIPanelType.SelectPet)]
		public void Close_SelectPet(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderSelectPet>((int)arr[0]);
			get_handler.OnBtnClose();
		}

		#endregion ActionRegion SelectPet
		
		#endregion

    }
}
