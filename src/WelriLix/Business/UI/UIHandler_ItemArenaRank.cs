/*
 * Connects the arena ranking item panel to the shared UIHandler. A factory builds one
 * UIBinderItemArenaRank per instance ID. Three server replies and three hero-model click messages
 * fan out to each binder that GetBinders returns for this panel type, while three numbered actions
 * reach a single binder looked up by the instance ID in arr[0]. The methods marked
 * Events4NotifyAtt(true) and (false) add and remove subscriptions as a pair, so a new handler has
 * to go into both.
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
		#region UIPanelType.ItemArenaRank

		[UIBinderAtt(UIPanelType.ItemArenaRank)]
		public UIBinder GetUIData4ItemArenaRank(int instanceID)
		{
			// A fresh binder is built on each call, and 903 is handed to it unchanged together
			// with the instance ID.
			return new UIBinderItemArenaRank(903, instanceID);
		}

		#region Notify ItemArenaRank

		/// <summary>
		/// 注册本界面需要订阅的消息事件, Event Subscription
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemArenaRank()
		{
			UINotifyMgr.Register<int>(UpdateArenaRankLst_ItemArenaRank, "Server_GetTopLeaderBoard");
			UINotifyMgr.Register<int>(UpdateMyArenaRank_ItemArenaRank, "Server_GetMyLeaderBoard");
			// The ItemCharaDetail handler also listens on Server_GetCharacterDetail, so one
			// character-detail reply reaches both panels.
			UINotifyMgr.Register<int>(ShowAvter_ItemArenaRank, "Server_GetCharacterDetail");
			//item点击事件
			UINotifyMgr.Register<PointerEventData>(OnPointerClick1_ItemArenaRank, "u2u_hero_model_1_ItemArenaRank");
			UINotifyMgr.Register<PointerEventData>(OnPointerClick2_ItemArenaRank, "u2u_hero_model_2_ItemArenaRank");
			UINotifyMgr.Register<PointerEventData>(OnPointerClick3_ItemArenaRank, "u2u_hero_model_3_ItemArenaRank");
		}

		/// <summary>
		/// 注销本界面订阅的消息事件, Event UnSubscription
		/// </summary>
		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemArenaRank()
		{
			// Removal names only the delegate and type argument, so each method group and generic
			// type here must match its Register call above.
			UINotifyMgr.Remove<int>(UpdateArenaRankLst_ItemArenaRank);
			UINotifyMgr.Remove<int>(UpdateMyArenaRank_ItemArenaRank);
			UINotifyMgr.Remove<int>(ShowAvter_ItemArenaRank);
			UINotifyMgr.Remove<PointerEventData>(OnPointerClick1_ItemArenaRank);
			UINotifyMgr.Remove<PointerEventData>(OnPointerClick2_ItemArenaRank);
			UINotifyMgr.Remove<PointerEventData>(OnPointerClick3_ItemArenaRank);
		}

		//更新竞技场人物列表信息
		private void UpdateArenaRankLst_ItemArenaRank(int error_code)
		{
			// Only error code 0 refreshes the ladder; with any other code it keeps what it showed
			// before.
			if (error_code == 0)
			{
				UIHub.instance.GetBinders<UIBinderItemArenaRank>(UIPanelType.ItemArenaRank).ForEach (i=>i.InitLadder());
			}
		}

		//更新我的排名信息
		private void UpdateMyArenaRank_ItemArenaRank(int error_code)
		{
			if (error_code == 0)
			{
				UIHub.instance.GetBinders<UIBinderItemArenaRank>(UIPanelType.ItemArenaRank).ForEach (i=>i.InitMyRank());
			}
		}
		
		//刷新我的详细信息面板
		private void ShowAvter_ItemArenaRank(int errorCode)
		{
			if(errorCode == 0)
			{
				UIHub.instance.GetBinders<UIBinderItemArenaRank>(UIPanelType.ItemArenaRank).ForEach (i=>i.ShowAvter());
			}
		}

		public void OnPointerClick1_ItemArenaRank(PointerEventData _data)
		{
			// The pointer data is not read, so a click on hero model 1 plays model 1's animation
			// on each open copy.
			UIHub.instance.GetBinders<UIBinderItemArenaRank>(UIPanelType.ItemArenaRank).ForEach (i=>i.PlayAnim3DModel1());
		}

		public void OnPointerClick2_ItemArenaRank(PointerEventData _data)
		{
			UIHub.instance.GetBinders<UIBinderItemArenaRank>(UIPanelType.ItemArenaRank).ForEach (i=>i.PlayAnim3DModel2());
		}
		
		public void OnPointerClick3_ItemArenaRank(PointerEventData _data)
		{
			UIHub.instance.GetBinders<UIBinderItemArenaRank>(UIPanelType.ItemArenaRank).ForEach (i=>i.PlayAnim3DModel3());
		}
		
		#endregion Notify ItemArenaRank



		#region ActionRegion ItemArenaRank

		[UIActionAtt(1, UIPanelType.ItemArenaRank)]
		public void ShowAvter1_ItemArenaRank(params object[] arr)
		{
			// arr[0] must be the boxed int instance ID, or the cast throws InvalidCastException.
			// The binder is used directly, so that instance must still be registered with UIHub.
			var get_handler = UIHub.instance.GetBinder<UIBinderItemArenaRank>((int)arr[0]);
			get_handler.ShowAvter1 ();
		}

		[UIActionAtt(2, UIPanelType.ItemArenaRank)]
		public void ShowAvter2_ItemArenaRank(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderItemArenaRank>((int)arr[0]);
			get_handler.ShowAvter2 ();
		}

		[UIActionAtt(3, UIPanelType.ItemArenaRank)]
		public void ShowAvter3_ItemArenaRank(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderItemArenaRank>((int)arr[0]);
			get_handler.ShowAvter3 ();
		}

		#endregion ActionRegion ItemArenaRank

		#endregion

    }
}
