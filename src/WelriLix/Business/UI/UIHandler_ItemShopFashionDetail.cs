/*
 * Drives the fashion detail panel. Three numbered actions forward close, buy and dress clicks to
 * the binder found by the instance ID in arr[0]. Two server replies, Server_ShopBuyDress and
 * Server_EquipDressWear, call ReBtnBuy and ReDresson on each open copy when they report error code
 * 0. The binder's BtnBuy and Dresson thus have counterparts ReBtnBuy and ReDresson that are driven
 * from the replies.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Module.UI;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace WelriLix.Business.UI
{
    public partial class UIHandler
    {
		#region UIPanelType.ItemShopFashionDetail

		[UIBinderAtt(UIPanelType.ItemShopFashionDetail)]
		public UIBinder GetUIData4ItemShopFashionDetail(int instanceID)
		{
			return new UIBinderItemShopFashionDetail(2006, instanceID);
		}

		#region Notify ItemShopFashionDetail

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemShopFashionDetail()
		{
			UINotifyMgr.Register<int>(CompleteFashionDetail, "Server_ShopBuyDress");
			UINotifyMgr.Register<int>(CompleteDressDetail, "Server_EquipDressWear");
		}


		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemShopFashionDetail()
		{
			// Each Register above has a matching Remove here, keyed by the same method group, so
			// that subscribing and unsubscribing stay balanced.
			UINotifyMgr.Remove<int>(CompleteFashionDetail);
			UINotifyMgr.Remove<int>(CompleteDressDetail);
		}

		//购买成功--》刷新按钮状态
		private void CompleteFashionDetail(int error_code)
		{
			// A non-zero code skips the refresh, so the buy button keeps the state it had before
			// the reply.
			if(error_code == 0)
			{
				UIHub.instance.GetBinders<UIBinderItemShopFashionDetail>(UIPanelType.ItemShopFashionDetail).ForEach (i=>i.ReBtnBuy ());
			}
		}

		//装备成功--》刷新按钮状态
		private void CompleteDressDetail(int error_code)
		{
			// The equip reply is filtered in the same way; only code 0 reaches ReDresson.
			if(error_code == 0)
			{
				UIHub.instance.GetBinders<UIBinderItemShopFashionDetail>(UIPanelType.ItemShopFashionDetail).ForEach (i=>i.ReDresson ());
			}
		}

		#endregion Notify ItemShopFashionDetail

		#region ActionRegion ItemShopFashionDetail

		/// <summary>
		/// 购买button
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(2, UIPanelType.ItemShopFashionDetail)]
		public void BtnBuy_ItemShopFashionDetail(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderItemShopFashionDetail>((int)arr[0]);
			get_handler.BtnBuy ();
		}

		/// <summary>
		/// 装备button
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(3, UIPanelType.ItemShopFashionDetail)]
		public void Dress_ItemShopFashionDetail(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderItemShopFashionDetail>((int)arr[0]);
			get_handler.Dresson ();
		}

		/// <summary>
		/// The attribute number picks the handler, not the order in the source: 1 closes, 2 buys
		/// and 3 dresses.
		/// </summary>
		[UIActionAtt(1, UIPanelType.ItemShopFashionDetail)]
		public void Close_ItemShopFashionDetail(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderItemShopFashionDetail>((int)arr[0]);
			get_handler.OnBtnClose ();
		}

		#endregion ActionRegion ItemShopFashionDetail

		#endregion

	}
}
