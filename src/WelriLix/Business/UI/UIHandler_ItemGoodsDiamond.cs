/*
 * Connects the diamond goods item to UIHandler, with one UIBinderItemGoodsDiamond per instance.
 * Action 2 calls onBuyItem on the binder chosen by the boxed int instance ID in arr[0]. A
 * successful Server_ShopBuyIAP reply calls ReBuyDiamond on each open copy, so every shown item
 * refreshes after a purchase.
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
		#region UIPanelType.ItemGoodsDiamond
		
		[UIBinderAtt(UIPanelType.ItemGoodsDiamond)]
		public UIBinder GetUIData4ItemGoodsDiamond(int instanceID)
		{
			return new UIBinderItemGoodsDiamond(2003, instanceID);
		}
		
		#region Notify ItemGoodsDiamond

		/// <summary>
		/// 注册本界面需要订阅的消息事件, Event Subscription
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemGoodsDiamond()
		{
			UINotifyMgr.Register<int>(CompleteBuyIAP, "Server_ShopBuyIAP");
		}

		/// <summary>
		/// 注销本界面订阅的消息事件, Event UnSubscription
		/// </summary>
		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemGoodsDiamond()
		{
			UINotifyMgr.Remove<int>(CompleteBuyIAP);
		}

		//钻石购买成功--》刷新余额
		private void CompleteBuyIAP(int error_code)
		{
			// Only error code 0 refreshes; a failed purchase reply leaves every item as it was.
			if(error_code == 0)
			{
				UIHub.instance.GetBinders<UIBinderItemGoodsDiamond>(UIPanelType.ItemGoodsDiamond).ForEach (i=>i.ReBuyDiamond ());
			}
		}
		
		#endregion Notify ItemGoodsDiamond
		
		#region ActionRegion ItemGoodsDiamond
		
		[UIActionAtt(2, UIPanelType.ItemGoodsDiamond)]
		public void onBuyGoodsDiamondItem(params object[] arr)
		{
			// The action number 2 comes from the attribute, so the UI control has to raise that
			// number to reach this method.
			var get_handler = UIHub.instance.GetBinder<UIBinderItemGoodsDiamond>((int)arr[0]);
			get_handler.onBuyItem ();
		}
		
		#endregion ActionRegion ItemGoodsDiamond
		
		#endregion

    }
}
