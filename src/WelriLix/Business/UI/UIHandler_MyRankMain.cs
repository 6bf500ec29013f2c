/*
 * Ties the personal rank panel to UIHandler. A binder is made per instance, and action 1 calls
 * OnBtnClose on the binder named in arr[0]. A successful Server_GetMyLeaderBoard reply reruns
 * OnStart on each open copy. RankMain's action 2 sends that request and then loads this panel, so
 * this panel is refreshed by the reply to that request.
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
		#region UIPanelType.MyRankMain

		[UIBinderAtt(UIPanelType.MyRankMain)]
		public UIBinder GetUIData4MyRankMain(int instanceID)
		{
			return new UIBinderMyRankMain(951, instanceID);
		}

		#region Notify MyRankMain

		/// <summary>
		/// 注册本界面需要订阅的消息事件, Event Subscription
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_MyRankMain()
		{
			UINotifyMgr.Register<int>(Complete_MyRankMain, "Server_GetMyLeaderBoard");
		}

		/// <summary>
		/// 注销本界面订阅的消息事件, Event UnSubscription
		/// </summary>
		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_MyRankMain()
		{
			UINotifyMgr.Remove<int>(Complete_MyRankMain);
		}

		//完成请求排名信息更新
		private void Complete_MyRankMain(int error_code)
		{
			if(error_code == 0)
			{
				// OnStart is called again as the refresh step, once for each binder of this panel
				// type.
				UIHub.instance.GetBinders<UIBinderMyRankMain>(UIPanelType.MyRankMain).ForEach (i => i.OnStart ());
			}
		}

		#endregion Notify MyRankMain

		#region ActionRegion MyRankMain

		[UIActionAtt(1, UIPanelType.MyRankMain)]
		public void CloseMyRankMain(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderMyRankMain>((int)arr[0]);
			get_handler.OnBtnClose ();
		}

		#endregion ActionRegion MyRankMain

		#endregion

    }
}
