/*
 * Supplies only the binder factory for the RMB shop panel; no actions or notifications are defined
 * for it here.
 */
using UnityEngine;
using WelriLix.Module.UI;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace WelriLix.Business.UI
{
    public partial class UIHandler
    {
		#region UIPanelType.RMBShop

		[UIBinderAtt(UIPanelType.RMBShop)]
		public UIBinder GetUIData4RMBShop(int instanceID)
		{
			return new UIBinderRMBShop(2002, instanceID);
		}

		#endregion

	}
}
