/*
 * Handles UI traffic for the guild screens in the UIHandler partial class. Methods tagged
 * UIBinderAtt build a new binder for a panel type and instance ID. Pairs tagged
 * Events4NotifyAtt(true/false) subscribe and unsubscribe handlers with UINotifyMgr, and
 * UIActionAtt methods handle numbered actions from a panel. Action handlers unbox entries of a
 * params object array by position; most take a binder index from slot 0, fetch that one binder
 * through UIHub.instance.GetBinder and call a single method on it. Notification handlers receive
 * an int error code, act only when it is 0, and reach every open instance of a panel type through
 * GetBinders to re-initialise or close it.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using WelriLix.Module.Effect;
using WelriLix.Business.UI;

namespace WelriLix.Business.UI
{
	 public sealed partial class UIHandler
    {
	 
		 #region UIBinderGuild


			//ItemCharaGuildApplyInfo//

			/// <summary>
			/// 通知注册
			/// </summary>
			[Events4NotifyAtt(true)]
			public void AddNotifyEvts_ItemCharaGuildApplyInfo()
			{
			}

			/// <summary>
			/// 通知注销
			/// </summary>
			[Events4NotifyAtt(false)]
			public void RemoveNotifyEvts_ItemCharaGuildApplyInfo()
			{
			}

			private void Set_ItemCharaGuildApplyInfo(string newParam)
			{
			}
				

		/// <summary>
		/// Action 1 of the apply-info item reads the binder index from slot 1, not slot 0, so arr
		/// must hold at least two entries and slot 1 must be a boxed int, or the cast throws.
		/// </summary>
		[UIActionAtt(1, UIPanelType.ItemCharaGuildApplyInfo)]
		public void Toggle_ItemCharaGuildApplyInfo(params object[] arr)
		{
			int index = (int)arr[1];
			// The toggle runs before the ApplyMember pass below, so that pass works on this item's
			// changed state.
			UIHub.instance.GetBinder<UIBinderItemCharaGuildApplyInfo>(index).MemberToggle();
			// Every open GuildLeader_ApplyMember binder is updated, not one chosen by index, and
			// arr plays no part in picking them.
			UIHub.instance.GetBinders<UIBinderGuildLeader_ApplyMember>(UIPanelType.GuildLeader_ApplyMember).ForEach(i=>i.UpdateIsAll());
		}

		/// <summary>
		/// Action 2 of the same panel reads its index from slot 0, so the two actions of this item
		/// expect different argument layouts.
		/// </summary>
		[UIActionAtt(2, UIPanelType.ItemCharaGuildApplyInfo)]
		public void ShowGuildCharaInfo_ItemCharaInfoByChara(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderItemCharaGuildApplyInfo>(index).GetCharaInfo();
		}
		//ItemCharaGuildApplyInfo//


		//ItemCharaGuildInfo//

		/// <summary>
		/// 获取界面数据
		/// </summary>
		[UIBinderAtt(UIPanelType.ItemCharaGuildInfo)]
		public UIBinder GetUIData4ItemCharaGuildInfo(int instanceID)
		{
			// Returns a new binder on every call. The first constructor argument is a fixed number
			// that differs per panel type, and instanceID is passed through unchanged.
			return new UIBinderItemCharaGuildInfo(74, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemCharaGuildInfo()
		{
		}

		/// <summary>
		/// 通知注销
		/// </summary>
		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemCharaGuildInfo()
		{
		}

		private void Set_ItemCharaGuildInfo(string newParam)
		{
		}

        /// <summary>
        /// Action 1 shows member detail for the item binder whose index is in arr[0]; actions 3 and
        /// 4 below follow the same lookup and forward to ManageMode and Capture.
        /// </summary>
        [UIActionAtt(1, UIPanelType.ItemCharaGuildInfo)]
        public void Check_ItemCharaGuildInfo(params object[] arr)
        {
            int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderItemCharaGuildInfo>(index).MemberDetailShow();
        }

        [UIActionAtt(3, UIPanelType.ItemCharaGuildInfo)]
        public void Check_ItemCharaGuildInfoManageMode(params object[] arr)
        {
            int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderItemCharaGuildInfo>(index).ManageMode();
        }

        [UIActionAtt(4, UIPanelType.ItemCharaGuildInfo)]
        public void Check_ItemCharaGuildInfoCapture(params object[] arr)
        {
            int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderItemCharaGuildInfo>(index).Capture();
        }
		
		//ItemCharaGuildInfo//


		//ItemCommonItem_GuildAvatar//
		
		/// <summary>
		/// 获取界面数据
		/// </summary>
		[UIBinderAtt(UIPanelType.ItemCommonItem_GuildAvatar)]
		public UIBinder GetUIData4ItemCommonItem_GuildAvatar(int instanceID)
		{
			return new UIBinderItemCommonItem_GuildAvatar(1823, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemCommonItem_GuildAvatar()
		{
		}

		/// <summary>
		/// 通知注销
		/// </summary>
		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemCommonItem_GuildAvatar()
		{
		}

		/// <summary>
		/// Action 1 confirms the avatar selection on the single item whose index is in arr[0].
		/// </summary>
		[UIActionAtt(1, UIPanelType.ItemCommonItem_GuildAvatar)]
		public void Recommended_ItemCommonItem_GuildAvatar(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderItemCommonItem_GuildAvatar>(index).ConfirmSelect();
		}
		
		//ItemCommonItem_GuildAvatar//


		//GuildFn_CopyMain//

			/// <summary>
			/// 获取界面数据
			/// </summary>
			[UIBinderAtt(UIPanelType.GuildFn_CopyMain)]
			public UIBinder GetUIData4GuildFn_CopyMain(int instanceID)
			{
				return new UIBinderGuildFn_CopyMain(1815, instanceID);
			}

			/// <summary>
			/// The copy main panel subscribes one handler, ComRefreshGuildCopy, to five
			/// notifications, and each of them carries an int error code.
			/// </summary>
			[Events4NotifyAtt(true)]
			public void AddNotifyEvts_GuildFn_CopyMain()
			{
				UINotifyMgr.Register<int>(ComRefreshGuildCopy, "Server_GuildStageGetProgress");
				UINotifyMgr.Register<int>(ComRefreshGuildCopy, "Server_FarmBoss");
				UINotifyMgr.Register<int>(ComRefreshGuildCopy, "Refresh_GuildFn_CopyMain");
				UINotifyMgr.Register<int>(ComRefreshGuildCopy, "Server_BuyDailyLimit");
				UINotifyMgr.Register<int>(ComRefreshGuildCopy, "Guild_Stage_Challenge_End");
			}

			/// <summary>
			/// 通知注销
			/// </summary>
			[Events4NotifyAtt(false)]
			public void RemoveNotifyEvts_GuildFn_CopyMain()
			{
				// Unregistration passes only the handler, with none of the five event names used
				// at registration.
				UINotifyMgr.Remove<int>(ComRefreshGuildCopy);
			}
			
			/// <summary>
			/// Shared handler for all five events. On error code 0 it calls Init on every open
			/// GuildFn_CopyMain binder, and any other code leaves the panels untouched. For
			/// example, a Server_BuyDailyLimit result of 0 re-initialises each open copy main
			/// panel, while a result of 3 does nothing.
			/// </summary>
			private void ComRefreshGuildCopy(int error_code)
			{
				if(error_code == 0)
				{
					UIHub.instance.GetBinders<UIBinderGuildFn_CopyMain>(UIPanelType.GuildFn_CopyMain).ForEach(i=>i.Init());
				}
			}
		/// <summary>
		/// Action 1 opens the preview plane on the binder whose index is in arr[0].
		/// </summary>
		[UIActionAtt(1, UIPanelType.GuildFn_CopyMain)]
		public void ChapterAward_GuildFn_CopyMain(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildFn_CopyMain>(index).OpenPreviewPlane();

		}

		/// <summary>
		/// Action 2 ignores arr and loads the shared SelectBuyCount panel for the guild stage daily
		/// purchase.
		/// </summary>
		[UIActionAtt(2, UIPanelType.GuildFn_CopyMain)]
		public void Add_GuildFn_CopyMain(params object[] arr)
		{
			// The purchase type is stored under the SelectBuyCount_EnumDefine key before LoadUI,
			// so it is already in TD.val when that panel is loaded.
			WelriLix.Module.Data.TD.val["SelectBuyCount_EnumDefine"] = ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_GUILD_STAGE;

			UIHub.instance.LoadUI(UIPanelType.SelectBuyCount);
		}

		/// <summary>
		/// Action 3 closes through the binder's own OnBtnClose rather than through
		/// UIHub.instance.CloseUI.
		/// </summary>
		[UIActionAtt(3, UIPanelType.GuildFn_CopyMain)]
		public void Close_GuildFn_CopyMain(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildFn_CopyMain>(index).OnBtnClose();
		}

		/// <summary>
		/// Action 4 takes no arguments and loads the chapter list panel, whose binder is built by
		/// GetUIData4GuildInfo_CopyChapter.
		/// </summary>
		[UIActionAtt(4, UIPanelType.GuildFn_CopyMain)]
		public void Chapter_GuildFn_CopyMain(params object[] arr)
		{
			UIHub.instance.LoadUI(UIPanelType.GuildInfo_CopyChapter);
		}
		
		//GuildFn_CopyMain//


		//GuildInfo_ChapterAwardPreview//


		[UIBinderAtt(UIPanelType.GuildInfo_ChapterAwardPreview)]
		public UIBinder GetBinder4GuildInfo_ChapterAwardPreview(int instanceID)
		{
			return new UIBinderGuildInfo_ChapterAwardPreview(1876, instanceID);
		}

		/// <summary>
		/// Closing is not index based here: every open ChapterAwardPreview binder receives
		/// OnBtnClose, and arr is ignored.
		/// </summary>
		[UIActionAtt(1, UIPanelType.GuildInfo_ChapterAwardPreview)]
		public void Close_GuildInfo_ChapterAwardPreview(params object[] arr)
		{
			UIHub.instance.GetBinders<UIBinderGuildInfo_ChapterAwardPreview>(UIPanelType.GuildInfo_ChapterAwardPreview).ForEach(i => i.OnBtnClose());
		}

		/// <summary>
		/// Action 2 resolves one binder from arr[0] and completes the guild task on it.
		/// </summary>
		[UIActionAtt(2, UIPanelType.GuildInfo_ChapterAwardPreview)]
		public void Award_GuildInfo_ChapterAwardPreview(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderGuildInfo_ChapterAwardPreview>((int)arr[0]).CompleteGuildTask();
		}
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_GuildInfo_ChapterAwardPreview()
		{

		}

		/// <summary>
		/// 通知注销
		/// </summary>
		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_GuildInfo_ChapterAwardPreview()
		{

		}

		//GuildInfo_ChapterAwardPreview//


		//GuildInfo_ChapterResetTips//


		[UIBinderAtt(UIPanelType.GuildInfo_ChapterResetTips)]
		public UIBinder GetBinder4GuildInfo_ChapterResetTips(int instanceID)
		{
			return new UIBinderGuildInfo_ChapterResetTips(1878, instanceID);
		}

		/// <summary>
		/// Close and confirm on the reset tips panel both act on all open instances and ignore arr,
		/// the same as the award preview close.
		/// </summary>
		[UIActionAtt(1, UIPanelType.GuildInfo_ChapterResetTips)]
		public void Close_GuildInfo_ChapterResetTips(params object[] arr)
		{
			UIHub.instance.GetBinders<UIBinderGuildInfo_ChapterResetTips>(UIPanelType.GuildInfo_ChapterResetTips).ForEach(i => i.OnBtnClose());
		}

		/// <summary>
		/// Confirm goes to each open instance, so with two instances open Comfirm runs twice.
		/// </summary>
		[UIActionAtt(2, UIPanelType.GuildInfo_ChapterResetTips)]
		public void Comfirm_GuildInfo_ChapterResetTips(params object[] arr)
		{
			UIHub.instance.GetBinders<UIBinderGuildInfo_ChapterResetTips>(UIPanelType.GuildInfo_ChapterResetTips).ForEach(i => i.Comfirm());

		}
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_GuildInfo_ChapterResetTips()
		{

		}

		/// <summary>
		/// 通知注销
		/// </summary>
		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_GuildInfo_ChapterResetTips()
		{

		}
		private void SetInfo_GuildInfo_ChapterResetTips(string strParam)
		{

		}
		//GuildInfo_ChapterResetTips//


		//GuildInfo_CopyAward//

		/// <summary>
		/// 获取界面数据
		/// </summary>
		[UIBinderAtt(UIPanelType.GuildInfo_CopyAward)]
		public UIBinder GetUIData4GuildInfo_CopyAward(int instanceID)
		{
			return new UIBinderGuildInfo_CopyAward(1875, instanceID);
		}

		/// <summary>
		/// Actions 1, 2, 3 and 5 of the copy award panel all close the binder at arr[0]. The
		/// attribute ID decides which action maps to which method, not the order of declaration.
		/// </summary>
		[UIActionAtt(1, 
		UIPanelType.GuildInfo_CopyAward)]
		public void Close_GGuildInfo_CopyAward(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildInfo_CopyAward>(index).OnBtnClose();
		}

		[UIActionAtt(2, 
		UIPanelType.GuildInfo_CopyAward)]
		public void Close2_GGuildInfo_CopyAward(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildInfo_CopyAward>(index).OnBtnClose();
		}


		[UIActionAtt(5, 
		UIPanelType.GuildInfo_CopyAward)]
		public void Close3_GGuildInfo_CopyAward(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildInfo_CopyAward>(index).OnBtnClose();
		}

		[UIActionAtt(3, 
		UIPanelType.GuildInfo_CopyAward)]
		public void Close4_GGuildInfo_CopyAward(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildInfo_CopyAward>(index).OnBtnClose();
		}

		/// <summary>
		/// Actions 4 and 6 both call OnGotoGulidStage on the binder at arr[0].
		/// </summary>
		[UIActionAtt(4, 
		UIPanelType.GuildInfo_CopyAward)]
		public void GotoGuildStage_GGuildInfo_CopyAward(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildInfo_CopyAward>(index).OnGotoGulidStage();
		}
		[UIActionAtt(6, 
		UIPanelType.GuildInfo_CopyAward)]
		public void GotoGuildStage2_GGuildInfo_CopyAward(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildInfo_CopyAward>(index).OnGotoGulidStage();

		}
		//GuildInfo_CopyAward//
		//GuildInfo_CopyChapter//
		
		/// <summary>
		/// 获取界面数据
		/// </summary>
		[UIBinderAtt(UIPanelType.GuildInfo_CopyChapter)]
		public UIBinder GetUIData4GuildInfo_CopyChapter(int instanceID)
		{
			return new UIBinderGuildInfo_CopyChapter(1873, instanceID);
		}

		/// <summary>
		/// Action 1 closes the chapter list binder named by arr[0].
		/// </summary>
		[UIActionAtt(1, 
		UIPanelType.GuildInfo_CopyChapter)]
		public void Close_GGuildInfo_CopyChapter(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildInfo_CopyChapter>(index).OnBtnClose();
		}
		
		//GuildInfo_CopyChapter//
		//GuildInfo_CopyMainStageDetail//

		/// <summary>
		/// 获取界面数据
		/// </summary>
		[UIBinderAtt(UIPanelType.GuildInfo_CopyMainStageDetail)]
		public UIBinder GetUIData4GuildInfo_CopyMainStageDetail(int instanceID)
		{
			return new UIBinderGuildInfo_CopyMainStageDetail(1872, instanceID);
		}
		
		/// <summary>
		/// The stage detail panel listens to Server_FarmBoss, the same event GuildFn_CopyMain
		/// refreshes on. One successful farm result therefore both re-initialises the copy main
		/// panels and closes the detail panels.
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_GuildInfo_CopyMainStageDetail()
		{
			UINotifyMgr.Register<int>(ComClose, "Server_FarmBoss");
		}
		
		/// <summary>
		/// 通知注销
		/// </summary>
		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_GuildInfo_CopyMainStageDetail()
		{
			UINotifyMgr.Remove<int>(ComClose);
		}

		/// <summary>
		/// Closes every open stage detail binder when the error code is 0. A non-zero code leaves
		/// them untouched by this handler.
		/// </summary>
		private void ComClose(int error_code)
		{
			if (error_code == 0)
			{
				UIHub.instance.GetBinders<UIBinderGuildInfo_CopyMainStageDetail>(UIPanelType.GuildInfo_CopyMainStageDetail).ForEach(i => i.OnBtnClose());
			}
		}


		/// <summary>
		/// Actions 1, 2 and 3 are close, challenge and farm, and each takes its binder index from
		/// arr[0].
		/// </summary>
		[UIActionAtt(1, UIPanelType.GuildInfo_CopyMainStageDetail)]
		public void Close_GuildInfo_CopyMainStageDetail(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildInfo_CopyMainStageDetail>(index).OnBtnClose();
		}

		[UIActionAtt(3, UIPanelType.GuildInfo_CopyMainStageDetail)]
		public void FarmBoss_GuildInfo_CopyMainStageDetail(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildInfo_CopyMainStageDetail>(index).FarmBoss();
		}

		[UIActionAtt(2, UIPanelType.GuildInfo_CopyMainStageDetail)]
		public void Challenge_GuildInfo_CopyMainStageDetail(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildInfo_CopyMainStageDetail>(index).Challenge();
		}
		//GuildInfo_CopyMainStageDetail//

		//GuildInfo_ItemCopyAward//

		/// <summary>
		/// 获取界面数据
		/// </summary>
		[UIBinderAtt(UIPanelType.GuildInfo_ItemCopyAward)]
		public UIBinder GetUIData4GuildInfo_ItemCopyAward(int instanceID)
		{
			return new UIBinderGuildInfo_ItemCopyAward(1879, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_GuildInfo_ItemCopyAward()
		{

		}

		/// <summary>
		/// 通知注销
		/// </summary>
		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_GuildInfo_ItemCopyAward()
		{

		}
		//GuildInfo_ItemCopyAward//
		//ItemGuild_ChapterAwardPreview//
		
		/// <summary>
		/// 获取界面数据
		/// </summary>
		[UIBinderAtt(UIPanelType.ItemGuild_ChapterAwardPreview)]
		public UIBinder GetBinder4ItemGuild_ChapterAwardPreview(int instanceID)
		{
			return new UIBinderItemGuild_ChapterAwardPreview(1877, instanceID);
		}

		//ItemGuild_ChapterAwardPreview//
		//ItemGuild_CopyChapterDetail//
		
		/// <summary>
		/// 获取界面数据
		/// </summary>
		[UIBinderAtt(UIPanelType.ItemGuild_CopyChapterDetail)]
		public UIBinder GetUIData4ItemGuild_CopyChapterDetail(int instanceID)
		{
			return new UIBinderItemGuild_CopyChapterDetail(1874, instanceID);
		}
		/// <summary>
		/// Action 1 shows the detail of the chapter item whose index is in arr[0].
		/// </summary>
		[UIActionAtt(1, UIPanelType.ItemGuild_CopyChapterDetail)]
		public void Detail_ItemGuild_CopyChapterDetail(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderItemGuild_CopyChapterDetail>(index).ShowDetail();
		}
		//ItemGuild_CopyChapterDetail//
		
		//ItemGuild_CopyMainStage//
		
		/// <summary>
		/// 获取界面数据
		/// </summary>
		[UIBinderAtt(UIPanelType.ItemGuild_CopyMainStage)]
		public UIBinder GetUIData4ItemGuild_CopyMainStage(int instanceID)
		{
			return new UIBinderItemGuild_CopyMainStage(1871, instanceID);
		}

		/// <summary>
		/// Action 1 shows the detail of the stage item at arr[0], the same pattern as the chapter
		/// item above.
		/// </summary>
		[UIActionAtt(1, UIPanelType.ItemGuild_CopyMainStage)]
		public void Detail_ItemGuild_CopyMainStage(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderItemGuild_CopyMainStage>(index).ShowDetail();
		}
		//ItemGuild_CopyMainStage//


		//GuildFn_PetMain//


			/// <summary>
			/// 获取界面数据
			/// </summary>
			[UIBinderAtt(UIPanelType.GuildFn_PetMain)]
			public UIBinder GetUIData4GuildFn_PetMai(int instanceID)
			{
				return new UIBinderGuildFn_PetMain(1817, instanceID);
			}

			/// <summary>
			/// Three donation events refresh the pet main panel, all through Refresh_PetMain.
			/// </summary>
			[Events4NotifyAtt(true)]
			public void AddNotifyEvts_GuildFn_PetMain()
			{
				UINotifyMgr.Register<int>(Refresh_PetMain, "Server_GuildDonateGetList");
				UINotifyMgr.Register<int>(Refresh_PetMain, "Server_GuildDonateRequest");
				UINotifyMgr.Register<int>(Refresh_PetMain, "Server_GuildDonateSend");
			}

			/// <summary>
			/// 通知注销
			/// </summary>
			[Events4NotifyAtt(false)]
			public void RemoveNotifyEvts_GuildFn_PetMain()
			{
				// As with the other panels, unregistration is keyed only by the handler.
				UINotifyMgr.Remove<int>(Refresh_PetMain);
			}

			/// <summary>
			/// On error code 0 it calls Init on every open GuildFn_PetMain binder, so a successful
			/// list fetch, request or send rebuilds the panel. Other codes are ignored.
			/// </summary>
			private void Refresh_PetMain(int error_code)
			{
				if (error_code == 0)
				{
					UIHub.instance.GetBinders<UIBinderGuildFn_PetMain>(UIPanelType.GuildFn_PetMain).ForEach(i => i.Init());
				}
			}



		/// <summary>
		/// Action 2 ignores arr and loads the apply-select panel.
		/// </summary>
		[UIActionAtt(2, UIPanelType.GuildFn_PetMain)]
		public void LaunchDonation_GuildFn_PetMai(params object[] arr)
		{
			UIHub.instance.LoadUI(UIPanelType.GuildPetInfo_ApplySelect);
		}

		[UIActionAtt(1, UIPanelType.GuildFn_PetMain)]
		public void Close_GuildFn_PetMai(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildFn_PetMain>(index).OnBtnClose();
		}
		
		//GuildFn_PetMain//


		//GuildPetInfo_ApplySelect//


			/// <summary>
			/// 获取界面数据
			/// </summary>
			[UIBinderAtt(UIPanelType.GuildPetInfo_ApplySelect)]
			public UIBinder GetUIData4GuildPetInfo_ApplySelect(int instanceID)
			{
				return new UIBinderGuildPetInfo_ApplySelect(1893, instanceID);
			}

			[Events4NotifyAtt(true)]
			public void AddNotifyEvts_GuildPetInfo_ApplySelect()
			{
				// Server_GuildDonateRequest is also registered by the pet main panel, so a
				// successful request both refreshes that panel and reaches this one.
				UINotifyMgr.Register<int>(Com_ApplySelect, "Server_GuildDonateRequest");
			}

			/// <summary>
			/// 通知注销
			/// </summary>
			[Events4NotifyAtt(false)]
			public void RemoveNotifyEvts_GuildPetInfo_ApplySelect()
			{
				UINotifyMgr.Remove<int>(Com_ApplySelect);
			}

			/// <summary>
			/// On error code 0 it closes the apply-select panel by type through
			/// UIHub.instance.CloseUI. Its close button instead goes through the binder's
			/// OnBtnClose.
			/// </summary>
			private void Com_ApplySelect(int error_code)
			{
				if(error_code == 0)
				{
					UIHub.instance.CloseUI(UIPanelType.GuildPetInfo_ApplySelect);
				}
			}

		[UIActionAtt(2, UIPanelType.GuildPetInfo_ApplySelect)]
		public void Confirm_GuildPetInfo_ApplySelect(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildPetInfo_ApplySelect>(index).Confirm();
		}

		[UIActionAtt(1, UIPanelType.GuildPetInfo_ApplySelect)]
		public void Close_GuildPetInfo_ApplySelect(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildPetInfo_ApplySelect>(index).OnBtnClose();

		}
		//GuildPetInfo_ApplySelect//


		//GuildPetInfo_DonationDetail//


			/// <summary>
			/// 获取界面数据
			/// </summary>
			[UIBinderAtt(UIPanelType.GuildPetInfo_DonationDetail)]
			public UIBinder GetUIData4GuildPetInfo_DonationDetail(int instanceID)
			{
				return new UIBinderGuildPetInfo_DonationDetail(1892, instanceID);
			}



		/// <summary>
		/// Action 1 of the donation detail panel calls OnBtnClose on the binder at arr[0].
		/// </summary>
		[UIActionAtt(1, UIPanelType.GuildPetInfo_DonationDetail)]
		public void Donation_GuildPetInfo_DonationDetail(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildPetInfo_DonationDetail>(index).OnBtnClose();
		}

		//GuildPetInfo_DonationDetail//


		//GuildPetInfo_ItemApplySelect//


			/// <summary>
			/// 获取界面数据
			/// </summary>
			[UIBinderAtt(UIPanelType.GuildPetInfo_ItemApplySelect)]
			public UIBinder GetUIData4GuildPetInfo_ItemApplySelect(int instanceID)
			{
				return new UIBinderGuildPetInfo_ItemApplySelect(1894, instanceID);
			}


		/// <summary>
		/// Here arr[0] is the boxed bool selection flag and arr[1] is the binder index. Swapping
		/// them makes a cast throw.
		/// </summary>
		[UIActionAtt(1, UIPanelType.GuildPetInfo_ItemApplySelect)]
		public void Select_GuildPetInfo_ItemApplySelect(params object[] arr)
		{
			int index = (int)arr[1];
			bool isSelect = (bool)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildPetInfo_ItemApplySelect>(index).Select(isSelect);
		}

		//GuildPetInfo_ItemApplySelect//



		//ItemGuildPetDonation//

		/// <summary>
		/// 获取界面数据
		/// </summary>
		[UIBinderAtt(UIPanelType.ItemGuildPetDonation)]
		public UIBinder GetUIData4ItemGuildPetDonation(int instanceID)
		{
			return new UIBinderItemGuildPetDonation(1891, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemGuildPetDonation()
		{

		}

		/// <summary>
		/// 通知注销
		/// </summary>
		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemGuildPetDonation()
		{
		}




		/// <summary>
		/// Action 2 donates and action 1 shows detail, each on the binder at arr[0].
		/// </summary>
		[UIActionAtt(2, UIPanelType.ItemGuildPetDonation)]
		public void Donation_ItemGuildPetDonation(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderItemGuildPetDonation>(index).Donation();
		}

		[UIActionAtt(1, UIPanelType.ItemGuildPetDonation)]
		public void Detail_ItemGuildPetDonation(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderItemGuildPetDonation>(index).ShowDetail();
		}

		//ItemGuildPetDonation//


		//GuildPray_Help//


			/// <summary>
			/// 获取界面数据
			/// </summary>
			[UIBinderAtt(UIPanelType.GuildPray_Help)]
			public UIBinder GetUIData4GuildPray(int instanceID)
			{
				return new UIBinderGuildPray_Help(1841, instanceID);
			}



		[UIActionAtt(1, UIPanelType.GuildPray_Help)]
		public void Close_GuildPray(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildPray_Help>(index).OnBtnClose();
		}

		//GuildPray_Help//


		//GuildPray_Log//


			/// <summary>
			/// 获取界面数据
			/// </summary>
			[UIBinderAtt(UIPanelType.GuildPray_Log)]
			public UIBinder GetUIData4GuildPray_Log(int instanceID)
			{
				return new UIBinderGuildPray_Log(1842, instanceID);
			}

			/// <summary>
			/// When Server_GuildPrayLog reports error code 0, the log panel re-runs InitPray on
			/// each open instance.
			/// </summary>
			[Events4NotifyAtt(true)]
			public void AddNotifyEvts_GuildPray_Log()
			{
				UINotifyMgr.Register<int>(ComPray_log, "Server_GuildPrayLog");
			}

			/// <summary>
			/// 通知注销
			/// </summary>
			[Events4NotifyAtt(false)]
			public void RemoveNotifyEvts_GuildPray_Log()
			{
				UINotifyMgr.Remove<int>(ComPray_log);
			}

			private void ComPray_log(int error_code)
			{
				if (error_code == 0)
				{
					UIHub.instance.GetBinders<UIBinderGuildPray_Log>(UIPanelType.GuildPray_Log).ForEach(i => i.InitPray());
				}
			}

		/// <summary>
		/// Actions 1 and 2 both close the log binder at arr[0].
		/// </summary>
		[UIActionAtt(1, UIPanelType.GuildPray_Log)]
		public void Close_GuildPray_Log(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildPray_Log>(index).OnBtnClose();
		}

		[UIActionAtt(2, UIPanelType.GuildPray_Log)]
		public void Back_GuildPray_Log(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildPray_Log>(index).OnBtnClose();
		}
		//GuildPray_Log//
		//GuildFn_PrayMain//
		
			/// <summary>
			/// 获取界面数据
			/// </summary>
			[UIBinderAtt(UIPanelType.GuildFn_PrayMain)]
			public UIBinder GetUIData4GuildPrey(int instanceID)
			{
				return new UIBinderGuildFn_PrayMain(1812, instanceID);
			}

			/// <summary>
			/// Prayer results and task completions both go to Complete_PrayMain.
			/// </summary>
			[Events4NotifyAtt(true)]
			public void AddNotifyEvts_GuildPray()
			{
				UINotifyMgr.Register<int>(Complete_PrayMain,"Server_GuildPray");
				UINotifyMgr.Register<int>(Complete_PrayMain, "Server_CompleteTask");
			}

			/// <summary>
			/// 通知注销
			/// </summary>
			[Events4NotifyAtt(false)]
			public void RemoveNotifyEvts_GuildPray()
			{
				UINotifyMgr.Remove<int>(Complete_PrayMain);
			}

			/// <summary>
			/// On error code 0 it calls OnStart on every open GuildFn_PrayMain binder, and non-zero
			/// codes leave it unchanged.
			/// </summary>
			private void Complete_PrayMain(int error_code)
			{
				if (error_code == 0)
				{
					UIHub.instance.GetBinders<UIBinderGuildFn_PrayMain>(UIPanelType.GuildFn_PrayMain).ForEach(i => i.OnStart());
				}
			}
		/// <summary>
		/// Action 1 passes the chest number in arr[0] and the binder index in arr[1]. For arr = {2,
		/// 0}, the binder at index 0 selects chest 2.
		/// </summary>
		[UIActionAtt(1, UIPanelType.GuildFn_PrayMain)]
		public void Chest_GuildPrey(params object[] arr)
		{

			int index = (int)arr[1];
			int chestIndex = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildFn_PrayMain>(index).SelectBtn(chestIndex);
		}


		/// <summary>
		/// Action 4 closes the binder at arr[0], while actions 2 and 3 ignore arr and load the help
		/// and log panels.
		/// </summary>
		[UIActionAtt(4, UIPanelType.GuildFn_PrayMain)]
		public void Close_GuildPrey(params object[] arr)
		{
			int index = (int)arr[0];
			UIHub.instance.GetBinder<UIBinderGuildFn_PrayMain>(index).OnBtnClose();
		}

		[UIActionAtt(2, UIPanelType.GuildFn_PrayMain)]
		public void Help_GuildPrey(params object[] arr)
		{
			UIHub.instance.LoadUI(UIPanelType.GuildPray_Help);
		}
		
		
		[UIActionAtt(3, UIPanelType.GuildFn_PrayMain)]
		public void Log_GuildPrey(params object[] arr)
		{
			UIHub.instance.LoadUI(UIPanelType.GuildPray_Log);
		}

		//GuildFn_PrayMain//

		//ItemGuildPray_LogDetail//


			/// <summary>
			/// 获取界面数据
			/// </summary>
			[UIBinderAtt(UIPanelType.ItemGuildPray_LogDetail)]
			public UIBinder GetUIData4ItemGuildPray_LogDetail(int instanceID)
			{
				return new UIBinderItemGuildPray_LogDetail(1844, instanceID);
			}



		//ItemGuildPray_LogDetail//


		//ItemGuildPray_Type//


			/// <summary>
			/// 获取界面数据
			/// </summary>
			[UIBinderAtt(UIPanelType.ItemGuildPray_Type)]
			public UIBinder GetUIData4ItemGuildPray_Type(int instanceID)
			{
				return new UIBinderItemGuildPray_Type(1843, instanceID);
			}

			/// <summary>
			/// Pray type items also subscribe to Server_GuildPray, so one prayer result reaches
			/// both these items and the pray main panel.
			/// </summary>
			[Events4NotifyAtt(true)]
			public void AddNotifyEvts_ItemGuildPray_Type()
			{
				UINotifyMgr.Register<int>(Complete_ItemGuildPray_Type, "Server_GuildPray");
			}

			/// <summary>
			/// 通知注销
			/// </summary>
			[Events4NotifyAtt(false)]
			public void RemoveNotifyEvts_ItemGuildPray_Type()
			{
				// Unregistration again passes only the handler.
				UINotifyMgr.Remove<int>(Complete_ItemGuildPray_Type);
			}

		//ItemGuildPray_Type//


		 #endregion  //UIBinderGuild

		 

	}
	
	
}
