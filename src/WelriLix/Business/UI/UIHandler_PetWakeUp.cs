/*
 * Wires the pet awakening panel, with one binder per instance. Action 1 calls OnBtnClose and
 * action 2 calls WakeUp on the binder named by arr[0]. A Server_PetAwake reply is passed to each
 * open copy.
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
		#region UIPanelType.PetWakeUp

		[UIBinderAtt(UIPanelType.PetWakeUp)]
		public UIBinder GetUIData4PetWakeUp(int instanceID)
		{
			return new UIBinderPetWakeUp(614, instanceID);
		}

		#region ActionRegion PetWakeUp

		/// <summary>
		/// 关闭自己unity-action
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(1, UIPanelType.PetWakeUp)]
		public void DisCharge_PetWakeUp(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderPetWakeUp>((int)arr[0]);
			get_handler.OnBtnClose();
		}

		/// <summary>
		/// 宠物觉醒界面-觉醒按钮
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(2, UIPanelType.PetWakeUp)]
		public void WakeUp_PetWakeUp(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderPetWakeUp>((int)arr[0]);
			// arr[0] must be the boxed int instance ID, as in the close action above.
			get_handler.WakeUp();
		}

		#endregion ActionRegion PetWakeUp



		#region Notify PetWakeUp

		/// <summary>
		/// 注册本界面需要订阅的消息事件, Event Subscription
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_PetWakeUp()
		{
			UINotifyMgr.Register<int>(ShowPetWakeUpSuccess_PetWakeUp, "Server_PetAwake");
		}

		/// <summary>
		/// 注销本界面订阅的消息事件, Event UnSubscription
		/// </summary>
		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_PetWakeUp()
		{
			UINotifyMgr.Remove<int>(ShowPetWakeUpSuccess_PetWakeUp);
		}

		/// <summary>
		/// 宠物觉醒成功
		/// </summary>
		private void ShowPetWakeUpSuccess_PetWakeUp(int errorCode)
		{
			// The error code is passed on rather than filtered, unlike most handlers here.
			// ShowPetWakeUpSuccess therefore also receives non-zero codes and has to handle them
			// itself.
			UIHub.instance.GetBinders<UIBinderPetWakeUp>(UIPanelType.PetWakeUp).ForEach(i => i.ShowPetWakeUpSuccess(errorCode));
		}

		#endregion Notify PetWakeUp

		#endregion

	}
}
