/*
 * Wires the ranking main panel. A Server_GetTopLeaderBoard reply with code 0 calls RefreshRank on
 * each open copy. Three numbered actions close the panel, jump to the personal rank panel and
 * switch tabs. The arena item panel listens for the same reply key, so one top-leaderboard reply
 * updates both.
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
		#region UIPanelType.RankMain

		[UIBinderAtt(UIPanelType.RankMain)]
		public UIBinder GetUIData4RankMain(int instanceID)
		{
			return new UIBinderRankMain(901, instanceID);
		}

		#region Notify RankMain

		/// <summary>
		/// 注册本界面需要订阅的消息事件, Event Subscription
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_RankMain()
		{
			UINotifyMgr.Register<int>(Refresh_GuildsRank_RankMain, "Server_GetTopLeaderBoard");	
		}

		/// <summary>
		/// 注销本界面订阅的消息事件, Event UnSubscription
		/// </summary>
		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_RankMain()
		{
			UINotifyMgr.Remove<int>(Refresh_GuildsRank_RankMain);
		}

		private void Refresh_GuildsRank_RankMain(int error_code)
		{
			if(error_code == 0)
			{
				UIHub.instance.GetBinders<UIBinderRankMain>(UIPanelType.RankMain).ForEach (i => i.RefreshRank ());
			}
		}

		#endregion Notify RankMain

		#region ActionRegion RankMain

		[UIActionAtt(1, UIPanelType.RankMain)]
		public void CloseRankMain(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderRankMain>((int)arr[0]);
			get_handler.OnBtnClose ();
		}

		[UIActionAtt(2, UIPanelType.RankMain)]
		public void RankMain_2MyRank(params object[] arr)
		{
			// The request goes out before the panel loads. MyRankMain then reruns OnStart when the
			// Server_GetMyLeaderBoard reply arrives with code 0. The argument 1 is passed through
			// unchanged.
			Protocol_utility.GetMyLeaderBoard (1); //个人详细

			UIHub.instance.LoadUI(UIPanelType.MyRankMain, null);
		}

		[UIActionAtt(3, UIPanelType.RankMain)]
		public void RankMain_TabsMenu(params object[] arr)
		{
			// arr[0] is the tab index and arr[1] the instance ID, so {1, 5} calls SelectTab(1) on
			// binder 5.
			var get_handler = UIHub.instance.GetBinder<UIBinderRankMain>((int)arr[1]);
			get_handler.SelectTab((int)arr[0]);
		}

		#endregion ActionRegion RankMain

		#endregion

    }
}
