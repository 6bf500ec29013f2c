/*
 * Handles the pet treasure hunt detail panel through five numbered actions and three
 * notifications. Actions 2 to 5 take the binder's instance ID from arr[0], while action 6 reads it
 * from arr[1], so its caller passes another value first. A U2U_UpdatePetHuntingDetail message
 * refreshes each open copy. Either a UI_AwardNormal_SuccAdventure message or a
 * Server_PetAdventureStart reply with code 0 closes the panel by type.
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
		#region UIPanelType.PetTreasureHuntDetail

		#region ActionRegion PetTreasureHuntDetail

		/// <summary>
		/// 加速结束UI跳转
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(2, UIPanelType.PetTreasureHuntDetail)]
		public void ToFeatureDetail_PetTreasureHuntDetail(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderPetTreasureHuntDetail>((int)arr[0]);
			get_handler.ToActiveSeekSkillDetail();
		}

		/// <summary>
		/// 时空卷轴
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(3, UIPanelType.PetTreasureHuntDetail)]
		public void QuickFinished_PetTreasureHuntDetail(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderPetTreasureHuntDetail>((int)arr[0]);
			get_handler.QuickFinished();
		}

		/// <summary>
		/// 开始寻宝
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(4, UIPanelType.PetTreasureHuntDetail)]
		public void StartSeek_PetTreasureHuntDetail(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderPetTreasureHuntDetail>((int)arr[0]);
			get_handler.StartSeek();
		}

		[UIActionAtt(5, UIPanelType.PetTreasureHuntDetail)]
		public void LineUp_PetTreasureHuntDetail(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderPetTreasureHuntDetail>((int)arr[0]);
			get_handler.LineUp();
		}

		/// <summary>
		/// 大宝箱奖励翻倍开关
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(6, UIPanelType.PetTreasureHuntDetail)]
		public void SelectDouble_PetTreasureHuntDetail(params object[] arr)
		{
			// Index 1, not 0, holds the instance ID here, and arr[0] is not read, so the array
			// needs at least two elements.
			var get_handler = UIHub.instance.GetBinder<UIBinderPetTreasureHuntDetail>((int)arr[1]);
			get_handler.SelectDouble();
		}

		#endregion ActionRegion PetTreasureHuntDetail



		#region Notify PetTreasureHuntDetail

		/// <summary>
		/// 注册本界面需要订阅的消息事件, Event Subscription
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_PetTreasureHuntDetail()
		{
			// The first two registrations use the untyped overload, so their callbacks take no
			// arguments; the third receives an int error code.
			UINotifyMgr.Register(UpdateHuntDetail_PetTreasureHuntDetail, "U2U_UpdatePetHuntingDetail");
			UINotifyMgr.Register(Close1_PetTreasureHuntDetail, "UI_AwardNormal_SuccAdventure");
			UINotifyMgr.Register<int>(Close2_PetTreasureHuntDetail, "Server_PetAdventureStart");
		}

		/// <summary>
		/// 注销本界面订阅的消息事件, Event UnSubscription
		/// </summary>
		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_PetTreasureHuntDetail()
		{
			// Removal has to use the same overload as registration: untyped for the first two,
			// Remove<int> for the third.
			UINotifyMgr.Remove(UpdateHuntDetail_PetTreasureHuntDetail);
			UINotifyMgr.Remove(Close1_PetTreasureHuntDetail);
			UINotifyMgr.Remove<int>(Close2_PetTreasureHuntDetail);
		}

		//更新寻宝详细
		private void UpdateHuntDetail_PetTreasureHuntDetail()
		{
			// Runs on every raise of the key, with no status to check.
			UIHub.instance.GetBinders<UIBinderPetTreasureHuntDetail>(UIPanelType.PetTreasureHuntDetail).ForEach(i => i.UpdateHuntDetail());
		}

		//关闭界面
		private void Close1_PetTreasureHuntDetail()
		{
			// Closes by panel type rather than by instance ID, so no binder lookup or arr argument
			// is needed.
			UIHub.instance.CloseUI(UIPanelType.PetTreasureHuntDetail);
		}

		//关闭界面
		private void Close2_PetTreasureHuntDetail(int errorCode)
		{
			if (errorCode == 0)
			{
				// Reuses the parameterless close so that both notifications take the same path; a
				// failed start leaves the panel open.
				Close1_PetTreasureHuntDetail();
			}
		}

		#endregion Notify PetTreasureHuntDetail

		#endregion

    }
}
