/*
 * Routes three numbered actions of a fashion shop item to its binder. Action 1 calls BtnBuy,
 * action 2 calls Dresson and action 3 calls ShowDetail, each on the binder resolved from the
 * instance ID in arr[0].
 */
using UnityEngine;
using WelriLix.Module.UI;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace WelriLix.Business.UI
{
    public partial class UIHandler
    {
		#region UIPanelType.ItemShopFashion

		[UIBinderAtt(UIPanelType.ItemShopFashion)]
		public UIBinder GetUIData4ItemShopFashion(int instanceID)
		{
			return new UIBinderItemShopFashion(2005, instanceID);
		}

		#region ActionRegion ItemShopFashion

		[UIActionAtt(1, UIPanelType.ItemShopFashion)]
		public void BtnBuy_ItemShopFashion(params object[] arr)
		{
			// arr[0] must be a boxed int. The three actions differ only in which binder method
			// they call.
			var get_handler = UIHub.instance.GetBinder<UIBinderItemShopFashion>((int)arr[0]);
			get_handler.BtnBuy ();
		}

		[UIActionAtt(2, UIPanelType.ItemShopFashion)]
		public void Dress_ItemShopFashion(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderItemShopFashion>((int)arr[0]);
			get_handler.Dresson ();
		}

		[UIActionAtt(3, UIPanelType.ItemShopFashion)]
		public void SelectTab_ItemShopFashion(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderItemShopFashion>((int)arr[0]);
			get_handler.ShowDetail ();
		}

		#endregion ActionRegion ItemShopFashion

		#endregion

	}
}
