/*
 * Routes UI button, input and server notifications to the binders of the friend, sweep-count and
 * helper-pet panels. Action methods take an object array whose items carry the binder instance id
 * (mostly in arr[0]), look that binder up through UIHub.instance.GetBinder and call one method on
 * it. Notification handlers are attached in an Events4NotifyAtt(true) method and detached in its
 * Events4NotifyAtt(false) twin; when a keyed event fires, the handler fans it out with GetBinders
 * to every open binder of its panel type, passing the int code through unchanged. Binder factories
 * marked UIBinderAtt build a fresh binder for a given instance id.
 */
using WelriLix.Module.UI;
using UnityEngine;

namespace WelriLix.Business.UI
{
	public sealed partial class UIHandler
	{
		#region SelectSweepNum
		/// <summary>
		/// arr[0] is the boxed instance id and arr[1] the boxed Btn_EvtTyp. A long press gives a
		/// pair: LongPress_Enter starts continuous adding and LongPress_Exit stops it, so the
		/// binder keeps adding until Exit arrives. A NormalClick adds a single step. Any other
		/// event type, or an array shorter than two, does nothing.
		/// </summary>
		[UIActionAtt((int)UIActionEvent.SelectSweepNum.Add, UIPanelType.SelectSweepNum)]
		public void Add_SelectSweepNum(params object[] arr)
		{
					if (arr.Length >= 2 && (Btn_EvtTyp)arr[1] == Btn_EvtTyp.LongPress_Enter)
			{
				UIHub.instance.GetBinder<UIBinderSelectSweepNum>((int)arr[0]).StartToAddSweepNum();
			}
			else if (arr.Length >= 2 && (Btn_EvtTyp)arr[1] == Btn_EvtTyp.LongPress_Exit)
			{
				UIHub.instance.GetBinder<UIBinderSelectSweepNum>((int)arr[0]).EndToAddSweepNum();
			}
			else if (arr.Length >= 2 && (Btn_EvtTyp)arr[1] == Btn_EvtTyp.NormalClick)
			{
				UIHub.instance.GetBinder<UIBinderSelectSweepNum>((int)arr[0]).AddSweepNum();
			}
		
		}
		
		/// <summary>
		/// Mirrors Add_SelectSweepNum with the reduce calls. For example a long press sends Enter
		/// then Exit, so StartToReduceSweepNum runs first and EndToReduceSweepNum later. A plain
		/// click sends NormalClick and ReduceSweepNum runs once.
		/// </summary>
		[UIActionAtt((int)UIActionEvent.SelectSweepNum.ReduceNum, UIPanelType.SelectSweepNum)]
		public void Reduce_SelectSweepNum(params object[] arr)
		{
					if (arr.Length >= 2 && (Btn_EvtTyp)arr[1] == Btn_EvtTyp.LongPress_Enter)
			{
				UIHub.instance.GetBinder<UIBinderSelectSweepNum>((int)arr[0]).StartToReduceSweepNum();
			}
			else if (arr.Length >= 2 && (Btn_EvtTyp)arr[1] == Btn_EvtTyp.LongPress_Exit)
			{
				UIHub.instance.GetBinder<UIBinderSelectSweepNum>((int)arr[0]).EndToReduceSweepNum();
			}
			else if (arr.Length >= 2 && (Btn_EvtTyp)arr[1] == Btn_EvtTyp.NormalClick)
			{
				UIHub.instance.GetBinder<UIBinderSelectSweepNum>((int)arr[0]).ReduceSweepNum();
			}
		
		}
		
		/// <summary>
		/// Only arr[0] is read. It must be a boxed int instance id, or the unboxing cast throws
		/// before the binder is reached.
		/// </summary>
		[UIActionAtt((int)UIActionEvent.SelectSweepNum.DoSweep, UIPanelType.SelectSweepNum)]
		public void DoSweeps_SelectSweepNum(params object[] arr)
		{
					UIHub.instance.GetBinder<UIBinderSelectSweepNum>((int)arr[0]).DoSweep();
		}
				
	
		[UIActionAtt((int)UIActionEvent.SelectSweepNum.Close, UIPanelType.SelectSweepNum)]
		public void Close_SelectSweepNum(params object[] arr)
		{
					UIHub.instance.GetBinder<UIBinderSelectSweepNum>((int)arr[0]).OnBtnClose();
		}
		
		#endregion
		#region AddFriend
		/// <summary>
		/// The returned binder carries the given instanceID, the id that action methods later read
		/// from arr[0] to find it again.
		/// </summary>
		[UIBinderAtt(UIPanelType.AddFriend)]
		public UIBinder GetUIData4AddFriend(int instanceID)
		{
			return new UIBinderAddFriend(1905, instanceID);
		}

		/// <summary>
		/// One search result notification keyed "Server_FriendSearch" reaches every open AddFriend
		/// binder. The matching Remove below must name the same handler so it is detached when the
		/// panel's events are torn down.
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_AddFriend()
		{
			UINotifyMgr.Register<int>(UpdateSearchLst_AddFriend, "Server_FriendSearch");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_AddFriend()
		{
			UINotifyMgr.Remove<int>(UpdateSearchLst_AddFriend);
		}

		/// <summary>
		/// The int is the server's error code, passed to each binder unchanged so that each binder
		/// decides how to show success or failure. If no AddFriend panel is open, the list is empty
		/// and nothing happens.
		/// </summary>
		private void UpdateSearchLst_AddFriend(int errorcode)
		{
			{
				UIHub.instance.GetBinders<UIBinderAddFriend>(UIPanelType.AddFriend).ForEach(i => { i.UpdateSearchLst(errorcode); });
			}
		}
		[UIActionAtt((int)UIActionEvent.AddFriend.ReplaceFriendLst, UIPanelType.AddFriend)]
		public void ReplaceFriendLst_AddFriend(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderAddFriend>((int)arr[0]).ReplaceFriendLst();
		}
		[UIActionAtt((int)UIActionEvent.AddFriend.Search, UIPanelType.AddFriend)]
		public void SearchFriend_AddFriend(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderAddFriend>((int)arr[0]).SearchFriend();
		}
		[UIActionAtt((int)UIActionEvent.AddFriend.CloseAddFriend, UIPanelType.AddFriend)]
		public void CloseAddFriend_AddFriend(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderAddFriend>((int)arr[0]).OnBtnClose();
		}
		/// <summary>
		/// The argument layout differs from the other actions: arr[0] is the entered text, arr[1]
		/// the input event type and arr[2] the instance id. Only Complete events store the text, so
		/// typing updates nothing until the input finishes. arr[0] must be non-null because
		/// ToString is called on it.
		/// </summary>
		[UIActionAtt((int)UIActionEvent.AddFriend.Imput_UserNameOrId, UIPanelType.AddFriend)]
		public void Imput_UserNameOrId_AddFriend(params object[] arr)
		{
			if ((int)(Ipt_EvtTyp)arr[1] == (int)Ipt_EvtTyp.Complete)
			{
				UIHub.instance.GetBinder<UIBinderAddFriend>((int)arr[2]).SetInputName(arr[0].ToString());
			}
		}

		#endregion
		#region FriendMain
		[UIBinderAtt(UIPanelType.FriendMain)]
		public UIBinder GetUIData4FriendMain(int instanceID)
		{
			return new UIBinderFriendMain(1901, instanceID);
		}

		/// <summary>
		/// Eight subscriptions, each paired with a Remove in RemoveNotifyEvts_FriendMain; add or
		/// drop keys in both places together. "SelectFriendToDelete" is the one key that carries no
		/// error code, so it uses the non-generic Register.
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_FriendMain()
		{
			UINotifyMgr.Register<int>(UpdateFriendLst_FriendMain, "Server_FriendGetMyFriends");
			UINotifyMgr.Register(UpdateDeleteBtnStatus_FriendMain, "SelectFriendToDelete");
			UINotifyMgr.Register<int>(UpdateDeleteFriendLst_FriendMain, "Server_FriendDelete");
			UINotifyMgr.Register<int>(ShowSendGiftSuccessWindow_FriendMain, "Server_FriendSendGift");
			UINotifyMgr.Register<int>(ShowReceiveGiftSuccessWindow_FriendMain, "Server_FriendReceiveGift");
			UINotifyMgr.Register<int>(UpdateFriendApplyLst_FriendMain, "Server_FriendGetApplyList");
			UINotifyMgr.Register<int>(UpdateFriendApplyLstByAcceptOrRefuse_FriendMain, "Server_FriendAccept");
			UINotifyMgr.Register<int>(UpdateFriendPetToSlot_FriendMain, "Server_FriendPetToSlot");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_FriendMain()
		{
			UINotifyMgr.Remove<int>(UpdateFriendLst_FriendMain);
			UINotifyMgr.Remove(UpdateDeleteBtnStatus_FriendMain);
			UINotifyMgr.Remove<int>(UpdateDeleteFriendLst_FriendMain);
			UINotifyMgr.Remove<int>(ShowSendGiftSuccessWindow_FriendMain);
			UINotifyMgr.Remove<int>(ShowReceiveGiftSuccessWindow_FriendMain);
			UINotifyMgr.Remove<int>(UpdateFriendApplyLst_FriendMain);
			UINotifyMgr.Remove<int>(UpdateFriendApplyLstByAcceptOrRefuse_FriendMain);
			UINotifyMgr.Remove<int>(UpdateFriendPetToSlot_FriendMain);
		}

		private void UpdateFriendLst_FriendMain(int errorCode)
		{
			{
				UIHub.instance.GetBinders<UIBinderFriendMain>(UIPanelType.FriendMain).ForEach(i => { i.UpdateMyFriendLst(errorCode); });
			}
		}
		
		/// <summary>
		/// Runs for every open FriendMain binder when a friend is picked for deletion, so the
		/// delete button state follows the current selection.
		/// </summary>
		public void UpdateDeleteBtnStatus_FriendMain()
		{
			{
				UIHub.instance.GetBinders<UIBinderFriendMain>(UIPanelType.FriendMain).ForEach(i => { i.UpdateDeleteBtnStatus(); });
			}
		}
		public void UpdateDeleteFriendLst_FriendMain(int errorCode)
		{
			{
				UIHub.instance.GetBinders<UIBinderFriendMain>(UIPanelType.FriendMain).ForEach(i => { i.UpdateDeleteFriendLst(errorCode); });
			}
		}
		/// <summary>
		/// "Server_FriendSendGift" also reaches ItemFriend and ItemReceivedGift handlers, so one
		/// send-gift response updates the main panel and every open row of those two kinds.
		/// </summary>
		public void ShowSendGiftSuccessWindow_FriendMain(int errorCode)
		{
			{
				UIHub.instance.GetBinders<UIBinderFriendMain>(UIPanelType.FriendMain).ForEach(i => { i.ShowSendGiftSuccessWindow(errorCode); });
			}
		}
		public void ShowReceiveGiftSuccessWindow_FriendMain(int errorCode)
		{
			{
				UIHub.instance.GetBinders<UIBinderFriendMain>(UIPanelType.FriendMain).ForEach(i => { i.ShowReceiveGiftSuccessWindow(errorCode); });
			}
		}
		/// <summary>
		/// Both "Server_FriendGetApplyList" and "Server_FriendAccept" end in the same binder call,
		/// UpdateFriendApplyLst, so fetching the list and accepting or refusing an apply refresh
		/// the list the same way.
		/// </summary>
		private void UpdateFriendApplyLst_FriendMain(int errorCode)
		{
			{
				UIHub.instance.GetBinders<UIBinderFriendMain>(UIPanelType.FriendMain).ForEach(i => { i.UpdateFriendApplyLst(errorCode); });
			}
		}
		private void UpdateFriendApplyLstByAcceptOrRefuse_FriendMain(int errorCode)
		{
			{
				UIHub.instance.GetBinders<UIBinderFriendMain>(UIPanelType.FriendMain).ForEach(i => { i.UpdateFriendApplyLst(errorCode); });
			}
		}
		private void UpdateFriendPetToSlot_FriendMain(int errorCode)
		{
			{
				UIHub.instance.GetBinders<UIBinderFriendMain>(UIPanelType.FriendMain).ForEach(i => { i.UpdateFriendPetToSlot(errorCode); });
			}
		}
		/// <summary>
		/// Unlike most actions here, arr[0] is the tab index and arr[1] the instance id. For
		/// example {2, 17} selects tab 2 on binder 17.
		/// </summary>
		[UIActionAtt((int)UIActionEvent.FriendMain.SelectTab, UIPanelType.FriendMain)]
		public void SelectTab_FriendMain(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderFriendMain>((int)arr[1]).SelectTab((int)arr[0]);
		}
		[UIActionAtt((int)UIActionEvent.FriendMain.Close, UIPanelType.FriendMain)]
		public void Close_FriendMain(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderFriendMain>((int)arr[0]).OnBtnClose();
		}
		/// <summary>
		/// Ignores arr and opens the AddFriend panel through LoadUI. It does not go through the
		/// current FriendMain binder.
		/// </summary>
		[UIActionAtt((int)UIActionEvent.FriendMain.AddFriend, UIPanelType.FriendMain)]
		public void AddFriend_FriendMain(params object[] arr)
		{
			UIHub.instance.LoadUI(UIPanelType.AddFriend);
		}
		[UIActionAtt((int)UIActionEvent.FriendMain.ShowDeleteFriendUI, UIPanelType.FriendMain)]
		public void ShowDeleteFriendUI_FriendMain(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderFriendMain>((int)arr[0]).ShowDeleteFriendUI();
		}
		[UIActionAtt((int)UIActionEvent.FriendMain.DeleteFriend, UIPanelType.FriendMain)]
		public void DeleteFriend_FriendMain(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderFriendMain>((int)arr[0]).DeleteFriend();
		}
		/// <summary>
		/// Also ignores arr and opens SelectHelpPet. That panel's Confirm and Close actions below
		/// set isConfirm before closing.
		/// </summary>
		[UIActionAtt((int)UIActionEvent.FriendMain.ReplacePet, UIPanelType.FriendMain)]
		public void ReplacePet_FriendMain(params object[] arr)
		{
			UIHub.instance.LoadUI(UIPanelType.SelectHelpPet);
		}
		/// <summary>
		/// Goes back by hiding the delete-friend view on the same binder, the reverse of
		/// ShowDeleteFriendUI_FriendMain.
		/// </summary>
		[UIActionAtt((int)UIActionEvent.FriendMain.BackTo, UIPanelType.FriendMain)]
		public void BackTo_FriendMain(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderFriendMain>((int)arr[0]).HideDeleteFriendUI();
		}
		[UIActionAtt((int)UIActionEvent.FriendMain.GetAllAward, UIPanelType.FriendMain)]
		public void GetAllAward_FriendMain(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderFriendMain>((int)arr[0]).GetAllAward();
		}
		[UIActionAtt((int)UIActionEvent.FriendMain.RefuseAllFriendApply, UIPanelType.FriendMain)]
		public void RefuseAllFriendApply_FriendMain(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderFriendMain>((int)arr[0]).RefuseAllFriendApply();
		}
		[UIActionAtt((int)UIActionEvent.FriendMain.AcceptAllFriendApply, UIPanelType.FriendMain)]
		public void AcceptAllFriendApply_FriendMain(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderFriendMain>((int)arr[0]).AcceptAllFriendApply();
		}
		[UIActionAtt((int)UIActionEvent.FriendMain.FrontToFriendShipStrengthDes, UIPanelType.FriendMain)]
		public void ToFriendShipStrengthDes_FriendMain(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderFriendMain>((int)arr[0]).ToFriendShipStrengthDes();
		}

		#endregion
		#region ItemAddFriend
		[UIBinderAtt(UIPanelType.ItemAddFriend)]
		public UIBinder GetUIData4ItemAddFriend(int instanceID)
		{
			return new UIBinderItemAddFriend(1906, instanceID);
		}

		/// <summary>
		/// "Server_FriendApply" updates every open ItemAddFriend row, not just the one whose button
		/// sent the request. Each binder gets the same error code.
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemAddFriend()
		{
			UINotifyMgr.Register<int>(UpdateFriendStatus_ItemAddFriend, "Server_FriendApply");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemAddFriend()
		{
			UINotifyMgr.Remove<int>(UpdateFriendStatus_ItemAddFriend);
		}

		private void UpdateFriendStatus_ItemAddFriend(int errorCode)
		{
			{
				UIHub.instance.GetBinders<UIBinderItemAddFriend>(UIPanelType.ItemAddFriend).ForEach(i => { i.UpdateFriendStatus(errorCode); });
			}
		}
		[UIActionAtt((int)UIActionEvent.ItemAddFriend.AddFriend, UIPanelType.ItemAddFriend)]
		public void AddFriend_ItemAddFriend(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItemAddFriend>((int)arr[0]).AddFriend();
		}

		#endregion
		#region ItemDeleteFriend
		[UIBinderAtt(UIPanelType.ItemDeleteFriend)]
		public UIBinder GetUIData4ItemDeleteFriend(int instanceID)
		{
			return new UIBinderItemDeleteFriend(1907, instanceID);
		}

		/// <summary>
		/// No notifications are attached for this row type, so the Add and Remove pair are both
		/// empty and must stay symmetric if one is added.
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemDeleteFriend()
		{
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemDeleteFriend()
		{
		}
		private void Complete_ItemDeleteFriend(string newName)
		{
		}
		/// <summary>
		/// The instance id is read from arr[1] here, not arr[0]. arr[0] is not used by this method.
		/// </summary>
		[UIActionAtt((int)UIActionEvent.ItemDeleteFriend.SelectDeleteFriend, UIPanelType.ItemDeleteFriend)]
		public void SelectDeleteFriend_ItemDeleteFriend(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItemDeleteFriend>((int)arr[1]).SelectDeleteFriend();
		}

		#endregion
		#region ItemFriend
		[UIBinderAtt(UIPanelType.ItemFriend)]
		public UIBinder GetUIData4ItemFriend(int instanceID)
		{
			return new UIBinderItemFriend(1902, instanceID);
		}

		/// <summary>
		/// Shares the "Server_FriendSendGift" key with FriendMain and ItemReceivedGift. Each
		/// subscriber is removed on its own when its panel's events are torn down.
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemFriend()
		{
			UINotifyMgr.Register<int>(UpdateSendGiftStatus_ItemFriend, "Server_FriendSendGift");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemFriend()
		{
			UINotifyMgr.Remove<int>(UpdateSendGiftStatus_ItemFriend);
		}

		/// <summary>
		/// The handler's name speaks of send-gift status, but the binder call also refreshes the
		/// say-hello flag.
		/// </summary>
		private void UpdateSendGiftStatus_ItemFriend(int errorCode)
		{
			{
				UIHub.instance.GetBinders<UIBinderItemFriend>(UIPanelType.ItemFriend).ForEach(i => { i.UpdateSendGiftAndSayHelloFlag(errorCode); });
			}
		}
		/// <summary>
		/// Only starts the request on the clicked row's binder. The row's displayed state changes
		/// later, when "Server_FriendSendGift" comes back through UpdateSendGiftStatus_ItemFriend.
		/// </summary>
		[UIActionAtt((int)UIActionEvent.ItemFriend.SendGift, UIPanelType.ItemFriend)]
		public void SendGift_ItemFriend(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItemFriend>((int)arr[0]).ClickSendGift();
		}
		[UIActionAtt((int)UIActionEvent.ItemFriend.SayHello, UIPanelType.ItemFriend)]
		public void SayHello_ItemFriend(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItemFriend>((int)arr[0]).ClickSayHello();
		}

		#endregion
		#region ItemFriendApply
		[UIBinderAtt(UIPanelType.ItemFriendApply)]
		public UIBinder GetUIData4ItemFriendApply(int instanceID)
		{
			return new UIBinderItemFriendApply(1913, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemFriendApply()
		{
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemFriendApply()
		{
		}
		private void Complete_ItemFriendApply(string newName)
		{
		}
		/// <summary>
		/// Accept and Refuse each act on the row whose binder id is in arr[0]. FriendMain's list
		/// refresh arrives through the "Server_FriendAccept" notification.
		/// </summary>
		[UIActionAtt((int)UIActionEvent.ItemFriendApply.AcceptFriend, UIPanelType.ItemFriendApply)]
		public void AcceptFriend_ItemFriendApply(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItemFriendApply>((int)arr[0]).AcceptFriend();
		}
		[UIActionAtt((int)UIActionEvent.ItemFriendApply.RefuseFriend, UIPanelType.ItemFriendApply)]
		public void RefuseFriend_ItemFriendApply(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItemFriendApply>((int)arr[0]).RefuseFriend();
		}

		#endregion
		#region ItemFriendHelper
		[UIBinderAtt(UIPanelType.ItemFriendHelper)]
		public UIBinder GetUIData4ItemFriendHelper(int instanceID)
		{
			return new UIBinderItemFriendHelper(1904, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemFriendHelper()
		{
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemFriendHelper()
		{
		}
		private void Complete_ItemFriendHelper(string newName)
		{
		}
		[UIActionAtt((int)UIActionEvent.ItemFriendHelper.GetAward, UIPanelType.ItemFriendHelper)]
		public void GetAward_ItemFriendHelper(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItemFriendHelper>((int)arr[0]).GetAward();
		}

		#endregion
		#region ItemFriendInfo
		[UIBinderAtt(UIPanelType.ItemFriendInfo)]
		public UIBinder GetUIData4ItemFriendInfo(int instanceID)
		{
			return new UIBinderItemFriendInfo(1910, instanceID);
		}

		/// <summary>
		/// "Server_FriendGetPetsInfo" is also handled by SelectHelpPet, so one pets-info response
		/// refreshes the selected state of these rows and the pet list.
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemFriendInfo()
		{
			UINotifyMgr.Register<int>(UpdateSelectStatusList_ItemFriendInfo, "Server_FriendGetPetsInfo");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemFriendInfo()
		{
			UINotifyMgr.Remove<int>(UpdateSelectStatusList_ItemFriendInfo);
		}

		private void UpdateSelectStatusList_ItemFriendInfo(int errorCode)
		{
			{
				UIHub.instance.GetBinders<UIBinderItemFriendInfo>(UIPanelType.ItemFriendInfo).ForEach(i => { i.UpdateSelectedStatus(errorCode); });
			}
		}
		[UIActionAtt((int)UIActionEvent.ItemFriendInfo.SelectUser, UIPanelType.ItemFriendInfo)]
		public void SelectUser_ItemFriendInfo(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItemFriendInfo>((int)arr[0]).SelectUser();
		}

		#endregion
		#region ItemFriendPetInfo

		[UIBinderAtt(UIPanelType.ItemFriendPetInfo)]
		public UIBinder GetUIData4ItemFriendPetInfo(int instanceID)
		{
			return new UIBinderItemFriendPetInfo(1911, instanceID);
		}

		/// <summary>
		/// "SelectedPetInFriendPetInfo" carries no argument, so it uses the non-generic Register
		/// and Remove pair.
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemFriendPetInfo()
		{
			UINotifyMgr.Register(UpdateSelectStatus_ItemFriendPetInfo, "SelectedPetInFriendPetInfo");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemFriendPetInfo()
		{
			UINotifyMgr.Remove(UpdateSelectStatus_ItemFriendPetInfo);
		}

		/// <summary>
		/// Every open pet row re-reads its selection. When one row becomes selected, the others can
		/// then update their own state.
		/// </summary>
		private void UpdateSelectStatus_ItemFriendPetInfo()
		{
			{
				UIHub.instance.GetBinders<UIBinderItemFriendPetInfo>(UIPanelType.ItemFriendPetInfo)
					.ForEach(i => { i.UpdateSelectStatus(); });
			}
		}

		[UIActionAtt((int) UIActionEvent.ItemFriendPetInfo.SelectPet, UIPanelType.ItemFriendPetInfo)]
		public void SelectPet_ItemFriendPetInfo(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItemFriendPetInfo>((int) arr[0]).SelectPet();
		}

		#endregion
		#region ItemFriendStrength
		[UIBinderAtt(UIPanelType.ItemFriendStrength)]
		public UIBinder GetUIData4ItemFriendStrength(int instanceID)
		{
			return new UIBinderItemFriendStrength(1908, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemFriendStrength()
		{
			UINotifyMgr.Register<int>(UpdateBuffStatus_ItemFriendStrength, "Server_FriendReceiveBuff");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemFriendStrength()
		{
			UINotifyMgr.Remove<int>(UpdateBuffStatus_ItemFriendStrength);
		}

		/// <summary>
		/// Buff results from "Server_FriendReceiveBuff" reach every open strength row with the same
		/// error code.
		/// </summary>
		private void UpdateBuffStatus_ItemFriendStrength(int errorCode)
		{
			{
				UIHub.instance.GetBinders<UIBinderItemFriendStrength>(UIPanelType.ItemFriendStrength).ForEach(i => { i.UpdateBuffStatus(errorCode); });
			}
		}
		[UIActionAtt((int)UIActionEvent.ItemFriendStrength.StrengthBuf, UIPanelType.ItemFriendStrength)]
		public void StrengthBuf_ItemFriendStrength(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItemFriendStrength>((int)arr[0]).StrengthBuf();
		}
		/// <summary>
		/// A second button for the same row. It passes arr through to
		/// StrengthBuf_ItemFriendStrength, so both buttons end in the same StrengthBuf call on the
		/// binder in arr[0].
		/// </summary>
		[UIActionAtt((int)UIActionEvent.ItemFriendStrength.StrengthBuf1, UIPanelType.ItemFriendStrength)]
		public void StrengthBuf1_ItemFriendStrength(params object[] arr)
		{
			StrengthBuf_ItemFriendStrength(arr);
		}

		#endregion
		#region ItemReceivedGift
		[UIBinderAtt(UIPanelType.ItemReceivedGift)]
		public UIBinder GetUIData4ItemReceivedGift(int instanceID)
		{
			return new UIBinderItemReceivedGift(1903, instanceID);
		}

		/// <summary>
		/// Subscribes to two keys, one for sending and one for receiving, each with its own binder
		/// refresh. Both are detached together in RemoveNotifyEvts_ItemReceivedGift.
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemReceivedGift()
		{
			UINotifyMgr.Register<int>(UpdateSendStatus_ItemReceivedGift, "Server_FriendSendGift");
			UINotifyMgr.Register<int>(UpdateReceivedStatus_ItemReceivedGift, "Server_FriendReceiveGift");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemReceivedGift()
		{
			UINotifyMgr.Remove<int>(UpdateSendStatus_ItemReceivedGift);
			UINotifyMgr.Remove<int>(UpdateReceivedStatus_ItemReceivedGift);
		}

		private void UpdateSendStatus_ItemReceivedGift(int errorCode)
		{
			{
				UIHub.instance.GetBinders<UIBinderItemReceivedGift>(UIPanelType.ItemReceivedGift).ForEach(i => { i.UpdateSendStatus(errorCode); });
			}
		}
		private void UpdateReceivedStatus_ItemReceivedGift(int errorCode)
		{
			{
				UIHub.instance.GetBinders<UIBinderItemReceivedGift>(UIPanelType.ItemReceivedGift).ForEach(i => { i.UpdateReceivedStatus(errorCode); });
			}
		}
		/// <summary>
		/// The normal-gift and diamond-gift actions both call ClickReceivedGift on the binder in
		/// arr[0]. Any difference between the two must come from state the binder holds.
		/// </summary>
		[UIActionAtt((int)UIActionEvent.ItemReceivedGift.ReceivedNormalGift, UIPanelType.ItemReceivedGift)]
		public void ReceivedNormalGift_ItemReceivedGift(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItemReceivedGift>((int)arr[0]).ClickReceivedGift();
		}
		[UIActionAtt((int)UIActionEvent.ItemReceivedGift.ReceivedDiamondGift, UIPanelType.ItemReceivedGift)]
		public void ReceivedDiamondGift_ItemReceivedGift(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItemReceivedGift>((int)arr[0]).ClickReceivedGift();
				}
		/// <summary>
		/// The SayHello action on a received-gift row calls ClickInReturn, not a say-hello method.
		/// </summary>
		[UIActionAtt((int)UIActionEvent.ItemReceivedGift.SayHello, UIPanelType.ItemReceivedGift)]
		public void SayHello_ItemReceivedGift(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItemReceivedGift>((int)arr[0]).ClickInReturn();
		}

		#endregion
		#region SelectHelpPet
		[UIBinderAtt(UIPanelType.SelectHelpPet)]
		public UIBinder GetUIData4SelectHelpPet(int instanceID)
		{
			return new UIBinderSelectHelpPet(1909, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_SelectHelpPet()
		{
			// Shares "Server_FriendGetPetsInfo" with ItemFriendInfo. Both handlers run for one
			// response, each on its own binders.
			UINotifyMgr.Register<int>(UpdatePetList_SelectHelpPet, "Server_FriendGetPetsInfo");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_SelectHelpPet()
		{
			UINotifyMgr.Remove<int>(UpdatePetList_SelectHelpPet);
		}

		private void UpdatePetList_SelectHelpPet(int errorCode)
		{
			{
				UIHub.instance.GetBinders<UIBinderSelectHelpPet>(UIPanelType.SelectHelpPet).ForEach(i => { i.UpdatePetList(errorCode); });
			}
		}
		/// <summary>
		/// isConfirm must be set before OnBtnClose, so that the closing logic sees this close as a
		/// confirmation. Each line looks the binder up again with the same id from arr[0].
		/// </summary>
		[UIActionAtt((int)UIActionEvent.SelectHelpPet.Confirm, UIPanelType.SelectHelpPet)]
		public void PetConfirm_SelectHelpPet(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderSelectHelpPet>((int)arr[0]).isConfirm = true;
			UIHub.instance.GetBinder<UIBinderSelectHelpPet>((int)arr[0]).OnBtnClose();
		}
		/// <summary>
		/// Clears isConfirm before closing, so a flag left true by an earlier confirm is not read
		/// as a confirmation of this plain close.
		/// </summary>
		[UIActionAtt((int)UIActionEvent.SelectHelpPet.Close, UIPanelType.SelectHelpPet)]
		public void Close_SelectHelpPet(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderSelectHelpPet>((int)arr[0]).isConfirm = false;
			UIHub.instance.GetBinder<UIBinderSelectHelpPet>((int)arr[0]).OnBtnClose();
		}

		#endregion

		#region ItemCharaGuildApplyInfo

		/// <summary>
		/// Only a binder factory is defined for this panel. It has no notification pair and no
		/// actions in this region.
		/// </summary>
		[UIBinderAtt(UIPanelType.ItemCharaGuildApplyInfo)]
		public UIBinder GetUIData4ItemCharaGuildApplyInfo(int instanceID)
		{
			return new UIBinderItemCharaGuildApplyInfo(075, instanceID);
		}

		#endregion
	}
}
