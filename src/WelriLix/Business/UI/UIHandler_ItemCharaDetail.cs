/*
 * Links the rank character detail panel to UIHandler. A factory builds its binder per instance,
 * and a Server_GetCharacterDetail reply calls ReOpenMyRank on each open copy. Action 1 calls
 * OpenMyRank on the binder named by the instance ID in arr[0].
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
		#region UIPanelType.ItemCharaDetail

		[UIBinderAtt(UIPanelType.ItemCharaDetail)]
		public UIBinder GetUIData4ItemRankCharaDetail(int instanceID)
		{
			return new UIBinderItemCharaDetail(902, instanceID);
		}

		#region Notify ItemCharaDetail
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemCharaDetail()
		{
			UINotifyMgr.Register<int>(ComReOpenMyRank, "Server_GetCharacterDetail");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemCharaDetail()
		{
			UINotifyMgr.Remove<int>(ComReOpenMyRank);
		}

		//完成请求我的排名信息更新
		private void ComReOpenMyRank(int error_code)
		{
			// No error code check is made here, unlike the arena handler on the same key, so
			// ReOpenMyRank also runs for non-zero codes.
			UIHub.instance.GetBinders<UIBinderItemCharaDetail>(UIPanelType.ItemCharaDetail).ForEach(i=>i.ReOpenMyRank ());
		}

		#endregion Notify ItemCharaDetail



		#region ActionRegion ItemCharaDetail

		[UIActionAtt(1, UIPanelType.ItemCharaDetail)]
		public void JumpToCharaInfo(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderItemCharaDetail>((int)arr[0]);
			get_handler.OpenMyRank ();
		}

		#endregion ActionRegion ItemCharaDetail

		#endregion

    }
}
