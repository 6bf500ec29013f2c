/*
 * Connects the pet treasure hunting main panel. There is one binder per instance, plus three
 * numbered actions that call OnBtnClose, CheckMenu and AddMission. One notification refreshes each
 * open copy whenever the Storage_my_pet_adventure_info_arr key is raised. The attribute numbers,
 * not the source order, decide which action is which: action 2 closes and action 1 switches tabs.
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
		#region UIPanelType.PetTreasureHuntingMain

		[UIBinderAtt(UIPanelType.PetTreasureHuntingMain)]
		public UIBinder GetUIData4PetTreasureHuntingMain(int instanceID)
		{
			return new UIBinderPetTreasureHuntingMain(626, instanceID);
		}

		#region ActionRegion PetTreasureHuntingMain

		/// <summary>
		/// 退出界面
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(2, UIPanelType.PetTreasureHuntingMain)]
		public void Close_PetTreasureHuntingMain(params object[] arr)
		{
			var get_handler = UIHub.instance.GetBinder<UIBinderPetTreasureHuntingMain>((int)arr[0]);
			get_handler.OnBtnClose ();
		}

		/// <summary>
		/// tab菜单切换
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(1, UIPanelType.PetTreasureHuntingMain)]
		public void CheckMenu_PetTreasureHuntingMain(params object[] arr)
		{
			// For tab clicks, arr[0] is the tab index and arr[1] the instance ID. For example, {2,
			// 17} calls CheckMenu(2) on binder 17; both values must be boxed ints.
			var get_handler = UIHub.instance.GetBinder<UIBinderPetTreasureHuntingMain>((int)arr[1]);
			get_handler.CheckMenu ((int)arr[0]);
		}

		/// <summary>
		/// 增加槽位
		/// </summary>
		/// <param name="arr"></param>
		[UIActionAtt(3, UIPanelType.PetTreasureHuntingMain)]
		public void AddMission_PetTreasureHuntingMain(params object[] arr)
		{
			// Add-slot clicks carry only the instance ID, in arr[0].
			var get_handler = UIHub.instance.GetBinder<UIBinderPetTreasureHuntingMain>((int)arr[0]);
			get_handler.AddMission ();
		}

		#endregion ActionRegion PetTreasureHuntingMain



		#region Notify PetTreasureHuntingMain

		/// <summary>
		/// 注册本界面需要订阅的消息事件, Event Subscription
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_PetTreasureHuntingMain()
		{
			// Uses the parameterless overload, so no error code reaches the refresh.
			UINotifyMgr.Register(AdventureRefresh_PetTreasureHuntingMain, "Storage_my_pet_adventure_info_arr");
		}
		
		/// <summary>
		/// 注销本界面订阅的消息事件, Event UnSubscription
		/// </summary>
		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_PetTreasureHuntingMain()
		{
			UINotifyMgr.Remove(AdventureRefresh_PetTreasureHuntingMain);
		}

		//刷新寻宝信息ui
		private void AdventureRefresh_PetTreasureHuntingMain()
		{
			// AdventureRefresh runs for every binder of this panel type each time the storage key
			// is raised.
			UIHub.instance.GetBinders<UIBinderPetTreasureHuntingMain>(UIPanelType.PetTreasureHuntingMain).ForEach (i => i.AdventureRefresh ());
		}

		#endregion Notify PetTreasureHuntingMain

		#endregion

    }
}
