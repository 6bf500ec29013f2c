/*
 * Wires tower, market, shop, mission and pet panels to their binders and events. Methods tagged
 * UIBinderAtt build a new binder for a panel type from a fixed number and the instance ID they are
 * given. UIActionAtt methods take the binder's instance ID from the boxed arguments, fetch that
 * binder with UIHub.instance.GetBinder and forward the click to one binder method.
 * Events4NotifyAtt(true) and (false) pairs register and remove UINotifyMgr handlers keyed by
 * event-name strings, and those handlers fan out to each binder that GetBinders returns for a
 * panel type. Most int-carrying handlers treat an error code of 0 as success and ignore any other
 * code.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Module.UI;
using GameSystem;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler 
    {
		/// <summary>
		/// Calls Updatefloor on each ItemTowerFloor binder that GetBinders returns; when no such
		/// binder exists, the ForEach runs zero times and nothing happens.
		/// </summary>
		private void UpdateFloor_ItemTowerFloor() {
			UIHub.instance.GetBinders<UIBinderItemTowerFloor> (UIPanelType.ItemTowerFloor).ForEach (i => {
				i.Updatefloor ();
			});
		}

		#region UIPanelType.ItemTowerLayer

		/// <summary>
		/// Each call returns a fresh binder built from the fixed first argument 1403 and the
		/// caller's instanceID, so two calls with the same ID give two distinct objects.
		/// </summary>
		[UIBinderAtt (UIPanelType.ItemTowerLayer)]
		public UIBinder GetUIData4ItemFloorLayer(int instanceID){
			return new UIBinderItemTowerLayer (1403, instanceID);
		}

		/// <summary>
		/// arr[0] must be a boxed int holding the binder's instance ID. An empty arr throws
		/// IndexOutOfRangeException, and a non-int element makes the (int) cast throw
		/// InvalidCastException before the binder is looked up.
		/// </summary>
		[UIActionAtt (1, UIPanelType.ItemTowerLayer)]
		public void DoEnter_ItemTowerLayer(params object[] arr){
			UIHub.instance.GetBinder<UIBinderItemTowerLayer> ((int)arr[0]).EnterFloor ();
		}

		#endregion

		#region UIPanelType.ItemTowerStageDetail

		[UIBinderAtt(UIPanelType.ItemTowerStageDetail)]
		public UIBinder GetUIData4ItemTowerStageDetail(int instanceID){
			return new UIBinderItemTowerStageDetail (1406, instanceID);
		}

		/// <summary>
		/// Within one panel type the first UIActionAtt number tells actions apart: here 2 means
		/// challenge and 1 means sweep, so swapping the numbers swaps what the two buttons do.
		/// </summary>
		[UIActionAtt (2, UIPanelType.ItemTowerStageDetail)]
		public void DoChallenge_ItemTowerStageDetail(params object[] arr){
			UIHub.instance.GetBinder<UIBinderItemTowerStageDetail> ((int)arr[0]).DoChallenge ();
		}

		[UIActionAtt (1, UIPanelType.ItemTowerStageDetail)]
		public void DoSweep_ItemTowerStageDetail(params object[] arr){
			UIHub.instance.GetBinder<UIBinderItemTowerStageDetail> ((int)arr[0]).DoSweep ();
		}

		/// <summary>
		/// Removal at 53 passes the same method group on the same instance, so the delegate
		/// compares equal to the registered one and is found.
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemTowerStageDetail(){
			UINotifyMgr.Register (RefreshLayer_ItemTowerStageDetail, "SkyTowner_refresh");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemTowerStageDetail(){
			UINotifyMgr.Remove (RefreshLayer_ItemTowerStageDetail);
		}

		/// <summary>
		/// Runs when "SkyTowner_refresh" is raised. The string must match the sender's name
		/// character for character, including its spelling, or the buttons are never recomputed.
		/// </summary>
		private void RefreshLayer_ItemTowerStageDetail() {
			UIHub.instance.GetBinders<UIBinderItemTowerStageDetail> (UIPanelType.ItemTowerStageDetail).ForEach (i => {
				i.UpdateChallengeButtonOrSweepButton ();
			});
		}

		#endregion

		#region UIPanelType.TowerFloor

		[UIBinderAtt(UIPanelType.TowerFloor)]
		public UIBinder GetUIData4TowerFloor(int instanceID){
			return new UIBinderTowerFloor (1405, instanceID);
		}

		/// <summary>
		/// Actions 1 and 2 both end in OnBtnClose, so either bound button closes the panel.
		/// </summary>
		[UIActionAtt (1, UIPanelType.TowerFloor)]
		public void CloseTowerFloor(params object[] arr){
			UIHub.instance.GetBinder<UIBinderTowerFloor> ((int)arr[0]).OnBtnClose ();
		}

		[UIActionAtt (2, UIPanelType.TowerFloor)]
		public void Close1_TowerFloor(params object[] arr){
			UIHub.instance.GetBinder<UIBinderTowerFloor> ((int)arr [0]).OnBtnClose ();
		}

		[UIActionAtt (3, UIPanelType.TowerFloor)]
		public void BuyChallengeTimes_TowerFloor(params object[] arr){
			UIHub.instance.GetBinder<UIBinderTowerFloor> ((int)arr [0]).BuyChallengeTimes ();
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_TowerFloor(){
			// Two sources drive the same refresh. The int-carrying "Server_BuyDailyLimit" goes
			// straight to the handler, while the parameterless storage event needs the no-argument
			// wrapper at 109, because the non-generic Register takes a handler with no parameters.
			UINotifyMgr.Register<int> (UpdateChallengeTimes_TowerFloor, "Server_BuyDailyLimit");
			UINotifyMgr.Register (UpdateChallengeTimes_TowerFloor1, "Storage_my_character_daily_info");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_TowerFloor(){
			UINotifyMgr.Remove<int> (UpdateChallengeTimes_TowerFloor);
			UINotifyMgr.Remove (UpdateChallengeTimes_TowerFloor1);
		}

		/// <summary>
		/// Only errorCode 0 refreshes the remaining challenge counts; a failed purchase (for
		/// example code 5) leaves the shown counts as they were.
		/// </summary>
		void UpdateChallengeTimes_TowerFloor(int errorCode)
		{
			if (errorCode == 0) {
				UIHub.instance.GetBinders<UIBinderTowerFloor> (UIPanelType.TowerFloor).ForEach (i => {
					i.UpdateEnableChallengeTimes ();
				});
			}
		}

		/// <summary>
		/// Passes 0 so that a daily-info storage change always counts as success and triggers the
		/// refresh.
		/// </summary>
		void UpdateChallengeTimes_TowerFloor1()
		{
			UpdateChallengeTimes_TowerFloor (0);
		}

		#endregion



		#region UIPanelType.TowerMain

		[UIBinderAtt(UIPanelType.TowerMain)]
		public UIBinder GetUIData4Map_TowerMain(int instanceID){
			return new UIBinderTowerMain (1401, instanceID);
		}

		[UIActionAtt (1, UIPanelType.TowerMain)]
		public void CloseMap_TowerMain(params object[] arr){
			UIHub.instance.GetBinder<UIBinderTowerMain> ((int)arr[0]).OnBtnClose ();
		}

		[UIActionAtt (2, UIPanelType.TowerMain)]
		public void BuyChallengeTimes_Map_TowerMain(params object[] arr){
			UIHub.instance.GetBinder<UIBinderTowerMain> ((int)arr[0]).BuyChallengeTimes ();
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_Map_TowerMain(){
			// The floor event carries an int floor ID; the two challenge-count events reuse the
			// same pattern as TowerFloor, with their own handlers for this panel.
			UINotifyMgr.Register<int> (SelectFloor_TowerMain, "Map_Tower_Select-Floor");
			UINotifyMgr.Register<int> (UpdateChallengeTimes_TowerMain, "Server_BuyDailyLimit");
			UINotifyMgr.Register (UpdateChallengeTimes_TowerMain1, "Storage_my_character_daily_info");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_Map_TowerMain(){
			UINotifyMgr.Remove<int> (SelectFloor_TowerMain);
			UINotifyMgr.Remove<int> (UpdateChallengeTimes_TowerMain);
			UINotifyMgr.Remove (UpdateChallengeTimes_TowerMain1);
		}

		/// <summary>
		/// The payload is forwarded unchanged: a notification carrying 3 calls SelectFloor(3) on
		/// each open TowerMain binder.
		/// </summary>
		void SelectFloor_TowerMain(int floorID){
			UIHub.instance.GetBinders<UIBinderTowerMain> (UIPanelType.TowerMain).ForEach (i => {
				i.SelectFloor (floorID);
			});
		}

		/// <summary>
		/// Same success rule as the TowerFloor handler: only code 0 calls
		/// UpdateEnableChallengeTimes.
		/// </summary>
		void UpdateChallengeTimes_TowerMain(int errorCode)
		{
			if (errorCode == 0) {
				UIHub.instance.GetBinders<UIBinderTowerMain> (UIPanelType.TowerMain).ForEach (i => {
					i.UpdateEnableChallengeTimes ();
				});
			}
		}

		/// <summary>
		/// Lets the parameterless storage event reuse the int handler by passing the success code
		/// 0.
		/// </summary>
		void UpdateChallengeTimes_TowerMain1()
		{
			UpdateChallengeTimes_TowerMain (0);
		}

		#endregion


		#region UIPanelType.ItemMarketGoods

		[UIBinderAtt(UIPanelType.ItemMarketGoods)]
		public UIBinder GetUIData4ItemMarketGoods(int instanceID){
			return new UIBinderItemMarketGoods (1702, instanceID);
		}

		[Events4NotifyAtt (true)]
		public void AddNotifyEvts_ItemMarketGoods(){
			// Only a purchase result reaches this panel; its handler reacts to the result code and
			// does not touch any binder.
			UINotifyMgr.Register<int> (Complete_ItemMarketGoods, "Server_MarketBuy");
		}

		[Events4NotifyAtt (false)]
		public void RemoveNotifyEvts_ItemMarketGoods(){
			UINotifyMgr.Remove<int> (Complete_ItemMarketGoods);
		}

		/// <summary>
		/// On success it shows a floating tip whose text comes from message 4410, passing 400f to
		/// Show. A nonzero code shows nothing.
		/// </summary>
		void Complete_ItemMarketGoods(int errorCode){
			if (errorCode == 0) {
				UIHudText_ValsChangeTip.instance.Show (DataParserHelper.getMessage (4410), 400f);
			}

		}


		[UIActionAtt (2, UIPanelType.ItemMarketGoods)]
		public void OnBuyGoods_ItemMarketGoods(params object[] arr){
			UIHub.instance.GetBinder<UIBinderItemMarketGoods> ((int)arr[0]).onBuyItem ();
		}

		[UIActionAtt (1, UIPanelType.ItemMarketGoods)]
		public void ShowDetail_ItemMarketGoods(params object[] arr){
			UIHub.instance.GetBinder<UIBinderItemMarketGoods> ((int)arr[0]).ShowDetail();
		}

		#endregion

		#region UIPanelType.ItemShop

		[UIBinderAtt(UIPanelType.ItemShop)]
		public UIBinder GetUIData4ItemShop(int instanceID){
			return new UIBinderItemShop (1800, instanceID);
		}

		[Events4NotifyAtt (true)]
		public void AddNotifyEvts_ItemShop(){

		}

		[Events4NotifyAtt (false)]
		public void RemoveNotifyEvts_ItemShop(){

		}

		/// <summary>
		/// 查看道具详情
		/// </summary>
		/// <param name="arr">Arr.</param>
		[UIActionAtt (1, UIPanelType.ItemShop)]
		public void CheckItemShop(params object[] arr){
			UIHub.instance.GetBinder<UIBinderItemShop> ((int)arr[0]).OnItemShopButton();
		}

		[UIActionAtt (2, UIPanelType.ItemShop)]
		public void onBuyShopItem(params object[] arr){
			UIHub.instance.GetBinder<UIBinderItemShop> ((int)arr [0]).onBuyItem ();
		}

		#endregion

		#region UIPanelType.MarketMain

		[UIBinderAtt(UIPanelType.MarketMain)]
		public UIBinder GetUIData4MarketMain(int instanceID){
			return new UIBinderMarketMain (1701, instanceID);
		}


		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_MarketMain(){
			// A market refresh and a market buy both route to CompleteRefresh_MarketMain, so a
			// successful purchase also rebuilds the market view. A chest opening has its own
			// handler.
			UINotifyMgr.Register<int> (CompleteRefresh_MarketMain, "Server_MarketRefresh");
			UINotifyMgr.Register<int> (CompleteGet_MarketMain, "Server_MarketChestOpen");
			UINotifyMgr.Register<int> (CompleteRefresh_MarketMain, "Server_MarketBuy");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_MarketMain(){
			UINotifyMgr.Remove<int> (CompleteRefresh_MarketMain);
			UINotifyMgr.Remove<int> (CompleteGet_MarketMain);
			UINotifyMgr.Remove<int> (CompleteRefresh_MarketMain);
		}

		/// <summary>
		/// On code 0, init is re-run on each MarketMain binder so it rebuilds from current data.
		/// Other codes leave the view untouched.
		/// </summary>
		void CompleteRefresh_MarketMain(int errorCod){
			if (errorCod == 0) {
				UIHub.instance.GetBinders<UIBinderMarketMain> (UIPanelType.MarketMain).ForEach (i => {
					i.init ();
				});
			}
		}

		/// <summary>
		/// After a successful chest-open response, each MarketMain binder runs GetActivityAward.
		/// This is separate from the button action at 285, which calls BtnGetActivityAward.
		/// </summary>
		void CompleteGet_MarketMain(int errorCod){
			if (errorCod == 0) {
				UIHub.instance.GetBinders<UIBinderMarketMain> (UIPanelType.MarketMain).ForEach (i => {
					i.GetActivityAward ();
				});
			}
		}

		/// <summary>
		/// Action numbers map as follows: 1 claims the activity award, 2 closes, 3 refreshes and 4
		/// shows info. The binder is always taken from arr[0].
		/// </summary>
		[UIActionAtt (2, UIPanelType.MarketMain)]
		public void Close_Map_MarketMain(params object[] arr){
			UIHub.instance.GetBinder<UIBinderMarketMain> ((int)arr[0]).OnBtnClose ();
		}

		[UIActionAtt (1, UIPanelType.MarketMain)]
		public void GetActivityAward_MarketMain(params object[] arr){
			UIHub.instance.GetBinder<UIBinderMarketMain> ((int)arr[0]).BtnGetActivityAward ();
		}

		[UIActionAtt (3, UIPanelType.MarketMain)]
		public void Refresh_MarketMain(params object[] arr){
			UIHub.instance.GetBinder<UIBinderMarketMain> ((int)arr[0]).BtnRefresh();
		}


		[UIActionAtt (4, UIPanelType.MarketMain)]
		public void ShowInfo_MarketMain(params object[] arr){
			UIHub.instance.GetBinder<UIBinderMarketMain> ((int)arr [0]).ShowInfo ();
		}

		#endregion


		#region UIPanelType.Market_Help

		[UIBinderAtt(UIPanelType.Market_Help)]
		public UIBinder GetUIData4Market_Help(int instanceID){
			return new UIBinderMarket_Help (1703, instanceID);
		}


		/// <summary>
		/// Help panel has a single action, close, and no notify handlers.
		/// </summary>
		[UIActionAtt (1, UIPanelType.Market_Help)]
		public void Close_Market_Help(params object[] arr){
			UIHub.instance.GetBinder<UIBinderMarket_Help> ((int)arr[0]).OnBtnClose ();
		}




		#endregion


		#region UIPanelType.ItemMission

		[UIBinderAtt(UIPanelType.ItemMission)]
		public UIBinder GetUIData4ItemMission(int instanceID){
			return new UIBinderItemMission (1602, instanceID);
		}

		[Events4NotifyAtt (true)]
		public void AddNotifyEvts_ItemMission(){
			// Quest completion and quest update use two separate handlers that do the same thing.
			// The int event reports the task-completion server result.
			UINotifyMgr.Register<Quest> (UpdateMission_ItemMission, "game_quest_complete");
			UINotifyMgr.Register<Quest> (UpdateMission_ItemMission2, "game_quest_update");
			UINotifyMgr.Register<int> (UpdateBtn_ItemMission, "Server_CompleteTask");
		}

		[Events4NotifyAtt (false)]
		public void RemoveNotifyEvts_ItemMission(){
			UINotifyMgr.Remove<Quest> (UpdateMission_ItemMission);
			UINotifyMgr.Remove<Quest> (UpdateMission_ItemMission2);
			UINotifyMgr.Remove<int> (UpdateBtn_ItemMission);
		}

		/// <summary>
		/// Hands the quest object unchanged to each ItemMission binder's UpdateMission.
		/// </summary>
		void UpdateMission_ItemMission(Quest quest){
			UIHub.instance.GetBinders<UIBinderItemMission> (UIPanelType.ItemMission).ForEach (i => {
				i.UpdateMission(quest);
			});
		}

		void UpdateMission_ItemMission2(Quest quest){
			UIHub.instance.GetBinders<UIBinderItemMission> (UIPanelType.ItemMission).ForEach (i => {
				i.UpdateMission(quest);
			});
		}

		/// <summary>
		/// Returns at once on code 0, so UpdateButtonEnable runs only when the server reports a
		/// nonzero code.
		/// </summary>
		void UpdateBtn_ItemMission(int errorcode){
			if (errorcode == 0) {
				return;
			}
			UIHub.instance.GetBinders<UIBinderItemMission> (UIPanelType.ItemMission).ForEach (i => {
				i.UpdateButtonEnable();
			});
		}


		[UIActionAtt (1, UIPanelType.ItemMission)]
		public void GetMissionAward_ItemMission(params object[] arr){
			UIHub.instance.GetBinder<UIBinderItemMission> ((int)arr[0]).GetMissionAward ();
		}

		/// <summary>
		/// Action 1 claims the mission award and action 2 navigates to the mission layer, both on
		/// the binder named by arr[0].
		/// </summary>
		[UIActionAtt (2, UIPanelType.ItemMission)]
		public void GoToMissionLayer_ItemMission(params object[] arr){
			UIHub.instance.GetBinder<UIBinderItemMission> ((int)arr[0]).GoToMissionLayer ();
		}


		#endregion

		#region UIPanelType.MissionMain

		[UIBinderAtt(UIPanelType.MissionMain)]
		public UIBinder GetUIData4MissionMain(int instanceID){
			return new UIBinderMissionMain (1601, instanceID);
		}

		[Events4NotifyAtt (true)]
		public void AddNotifyEvts_MissionMain(){
			// Only quest updates are handled here; completion events go to ItemMission alone.
			UINotifyMgr.Register<Quest> (UpdateMission_MissionMain, "game_quest_update");
		}

		[Events4NotifyAtt (false)]
		public void RemoveNotifyEvts_MissionMain(){
			UINotifyMgr.Remove<Quest> (UpdateMission_MissionMain);
		}

		/// <summary>
		/// A null quest throws at quest.Rewarded. For a rewarded quest, lastComplete is first set
		/// to quest.Id on every MissionMain binder, and only then does a second pass call
		/// UpdateMission, so each binder redraws with the stamp already in place. An unrewarded
		/// quest updates ItemMission binders instead of MissionMain ones.
		/// </summary>
		void UpdateMission_MissionMain(Quest quest){
			if (quest.Rewarded) {
				UIHub.instance.GetBinders<UIBinderMissionMain> (UIPanelType.MissionMain).ForEach (i => {
					i.lastComplete = quest.Id;
				});
				UIHub.instance.GetBinders<UIBinderMissionMain> (UIPanelType.MissionMain).ForEach (i => {
					i.UpdateMission ();
				});
			} else{
				UIHub.instance.GetBinders<UIBinderItemMission> (UIPanelType.ItemMission).ForEach (i => {
					i.UpdateMission(quest);
				});
			}
		}

		[UIActionAtt (1, UIPanelType.MissionMain)]
		public void Close_MissionMain(params object[] arr){
			UIHub.instance.GetBinder<UIBinderMissionMain> ((int)arr[0]).OnBtnClose ();
		}

		/// <summary>
		/// Argument order differs from the other actions: arr[0] is the tab index and arr[1] the
		/// instance ID. lastComplete is reset to -1 before SelectTab, so the stamp left by the last
		/// rewarded quest is cleared before the new tab draws.
		/// </summary>
		[UIActionAtt (3, UIPanelType.MissionMain)]
		public void SelectTapsMenus_MissionMain(params object[] arr){
			UIHub.instance.GetBinder<UIBinderMissionMain> ((int)arr[1]).lastComplete = -1;
			UIHub.instance.GetBinder<UIBinderMissionMain> ((int)arr[1]).SelectTab ((int)arr[0]);
		}

		[UIActionAtt (2, UIPanelType.MissionMain)]
		public void GetActivityAward_MissionMain(params object[] arr){
			UIHub.instance.GetBinder<UIBinderMissionMain> ((int)arr[0]).GetActivityAward ();
		}

		#endregion
		#region UIPanelType.FeedPet

		[UIBinderAtt(UIPanelType.FeedPet)]
		public UIBinder GetUIData4FeedPet(int instanceID){
			return new UIBinderFeedPet (620, instanceID);
		}

		/// <summary>
		/// Despite the method name, action 1 here only calls OnBtnClose.
		/// </summary>
		[UIActionAtt (1, UIPanelType.FeedPet)]
		public void DisCharge_FeedPet(params object[] arr){
			UIHub.instance.GetBinder<UIBinderFeedPet> ((int)arr[0]).OnBtnClose ();
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_FeedPet(){
			// A feed result and a pet-info result both refresh through OnUpdatePet on success. The
			// long-press event carries no code and uses its own refresh.
			UINotifyMgr.Register<int> (OnUpdatePet_FeedPet, "Server_PetFeed");
			UINotifyMgr.Register (OnUpdatePetByLongPressedFeed_FeedPet, "u2u_LongPressedFeedFood");
			UINotifyMgr.Register<int> (OnUpdatePetExp_FeedPet, "Server_PetGetInfo");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_FeedPet(){
			UINotifyMgr.Remove<int> (OnUpdatePet_FeedPet);
			UINotifyMgr.Remove (OnUpdatePetByLongPressedFeed_FeedPet);
			UINotifyMgr.Remove<int> (OnUpdatePetExp_FeedPet);
		}

		void OnUpdatePet_FeedPet(int errorCode)
		{
			if (errorCode == 0) {
				UIHub.instance.GetBinders<UIBinderFeedPet> (UIPanelType.FeedPet).ForEach (i => {
					i.OnUpdatePet ();
				});
			}
		}

		/// <summary>
		/// No result code is involved, so each long-press tick refreshes each FeedPet binder
		/// without any success check.
		/// </summary>
		void OnUpdatePetByLongPressedFeed_FeedPet()
		{
			UIHub.instance.GetBinders<UIBinderFeedPet> (UIPanelType.FeedPet).ForEach (i => {
				i.OnUpdatePetByFeedFood ();
			});
		}

		/// <summary>
		/// Same body as OnUpdatePet_FeedPet, kept as a separate method so each event keeps its own
		/// delegate for Remove.
		/// </summary>
		void OnUpdatePetExp_FeedPet(int errorCode){
			if (errorCode == 0) {
				UIHub.instance.GetBinders<UIBinderFeedPet> (UIPanelType.FeedPet).ForEach (i => {
					i.OnUpdatePet ();
				});
			}
		}
		#endregion

		#region UIPanelType.ItemFeedItem

		[UIBinderAtt(UIPanelType.ItemFeedItem)]
		public UIBinder GetUIData4ItemFeedItem(int instanceID){
			return new UIBinderItemFeedItem (621, instanceID);
		}

		/// <summary>
		/// arr[1] is a Btn_EvtTyp that selects the feeding mode. LongPress_Enter starts continuous
		/// feeding, LongPress_Exit stops it, and NormalClick feeds once. With fewer than two
		/// arguments, or any other event type, the method does nothing.
		/// </summary>
		[UIActionAtt (1, UIPanelType.ItemFeedItem)]
		public void FeedPet_ItemFeedItem(params object[] arr){
			if (arr.Length >= 2 && ((Btn_EvtTyp)arr [1]) == Btn_EvtTyp.LongPress_Enter) {
				UIHub.instance.GetBinder<UIBinderItemFeedItem> ((int)arr [0]).StartToLongPressedFeed ();
			} else if(arr.Length >= 2 && ((Btn_EvtTyp)arr[1]) == Btn_EvtTyp.LongPress_Exit){
				UIHub.instance.GetBinder<UIBinderItemFeedItem>((int)arr[0]).ClosedLongPressedFeed();
			} else if(arr.Length >= 2 && ((Btn_EvtTyp)arr[1]) == Btn_EvtTyp.NormalClick){
				UIHub.instance.GetBinder<UIBinderItemFeedItem> ((int)arr [0]).FeedPet ();
			}
		}
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemFeedItem(){

		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemFeedItem(){

		}

		void UpdateFee_ItemFeedItem(int errorCode)
		{
		}

		#endregion

		#region UIPanelType.ItemFightSkilInPetDetail

		/// <summary>
		/// This panel and the fight skill, special and attribute panels below only get a binder
		/// factory. Their notify hooks register nothing.
		/// </summary>
		[UIBinderAtt(UIPanelType.ItemFightSkilInPetDetail)]
		public UIBinder GetUIData4ItemFightSkilInPetDetail(int instanceID){
			return new UIBinderItemFightSkilInPetDetail (641, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemFightSkilInPetDetail(){

		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemFightSkilInPetDetail(){
		
		}

		#endregion

		#region UIPanelType.ItemFightSkill

		[UIBinderAtt(UIPanelType.ItemFightSkill)]
		public UIBinder GetUIData4ItemFightSkill(int instanceID){
			return new UIBinderItemFightSkill (606, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemFightSkill(){

		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemFightSkill(){

		}

		#endregion

		#region UIPanelType.ItemFightSpecial

		[UIBinderAtt(UIPanelType.ItemFightSpecial)]
		public UIBinder GetUIData4ItemFightSpecial(int instanceID){
			return new UIBinderItemFightSpecial (603, instanceID);
		}
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemFightSpecial(){

		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemFightSpecial(){

		}

		#endregion

		#region UIPanelType.ItemFightAttr

		[UIBinderAtt(UIPanelType.ItemFightAttr)]
		public UIBinder GetUIData4ItemFightAttr(int instanceID){
			return new UIBinderItemFightAttr (638, instanceID);
		}
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemFightAttr(){

		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemFightAttr(){

		}

		#endregion

		#region UIPanelType.ItemMissionAward

		[UIBinderAtt(UIPanelType.ItemMissionAward)]
		public UIBinder GetUIData4ItemMissionAward(int instanceID){
			return new UIBinderItemMissionAward (632, instanceID);
		}

		/// <summary>
		/// Only action for this panel, forwarding to ToDetail on the binder named by arr[0].
		/// </summary>
		[UIActionAtt (1, UIPanelType.ItemMissionAward)]
		public void ToDetail_ItemMissionAward(params object[] arr){
			UIHub.instance.GetBinder<UIBinderItemMissionAward> ((int)arr[0]).ToDetail ();
		}
		#endregion


		#region UIPanelType.ItemMonster

		/// <summary>
		/// Factory only: no actions or notify hooks are bound for ItemMonster.
		/// </summary>
		[UIBinderAtt(UIPanelType.ItemMonster)]
		public UIBinder GetUIData4ItemMonster(int instanceID){
			return new UIBinderItemMonster (633, instanceID);
		}

		#endregion
		#region UIPanelType.ItemOtherPetInfo

		/// <summary>
		/// Builds the binder for another player's pet info with fixed argument 117 and the caller's
		/// instanceID; the paired hooks at 615 and 620 register nothing.
		/// </summary>
		[UIBinderAtt(UIPanelType.ItemOtherPetInfo)]
		public UIBinder GetUIData4ItemOtherPetInfo(int instanceID){
			return new UIBinderItemOtherPetInfo (117, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemOtherPetInfo(){

		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemOtherPetInfo(){

		}

		#endregion
		#region UIPanelType.ItemPet

		[UIBinderAtt(UIPanelType.ItemPet)]
		public UIBinder GetUIData4ItemPet(int instanceID){
			return new UIBinderItemPet (605, instanceID);
		}

		/// <summary>
		/// Unlike FeedPet's action 1, this one calls the binder's DisCharge rather than closing the
		/// panel.
		/// </summary>
		[UIActionAtt (1, UIPanelType.ItemPet)]
		public void DisCharge_ItemPet(params object[] arr){
			UIHub.instance.GetBinder<UIBinderItemPet> ((int)arr[0]).DisCharge ();
		}
		#endregion


		#region UIPanelType.ItemPetAndMonster

		[UIBinderAtt(UIPanelType.ItemPetAndMonster)]
		public UIBinder GetUIData4ItemPetAndMonster(int instanceID){
			return new UIBinderItemPetAndMonster (634, instanceID);
		}

		/// <summary>
		/// Action 1 forwards to AddPet on the binder identified by arr[0].
		/// </summary>
		[UIActionAtt (1, UIPanelType.ItemPetAndMonster)]
		public void AddPet_ItemPetAndMonster(params object[] arr){
			UIHub.instance.GetBinder<UIBinderItemPetAndMonster> ((int)arr[0]).AddPet ();
		}

		#endregion


		#region UIPanelType.ItemPetAwardItem

		/// <summary>
		/// Factory with fixed argument 639; the notify hooks at 662 and 667 are empty, so this
		/// panel reacts to no events.
		/// </summary>
		[UIBinderAtt(UIPanelType.ItemPetAwardItem)]
		public UIBinder GetUIData4ItemPetAwardItem(int instanceID){
			return new UIBinderItemPetAwardItem (639, instanceID);
		}

		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemPetAwardItem(){

		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_ItemPetAwardItem(){

		}

		#endregion


		#region UIPanelType.ItemPetInfo

		[UIBinderAtt(UIPanelType.ItemPetInfo)]
		public UIBinder GetUIData4ItemPetInfo(int instanceID){
			return new UIBinderItemPetInfo (103, instanceID);
		}

		/// <summary>
		/// Subscribes two parameterless handlers, one to the pet-info storage event and one to the
		/// item-info storage event, so the pet info panel redraws when either store changes.
		/// </summary>
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_ItemPetInfo(){
			UINotifyMgr.Register(UpdatePetinfo_ItemPetInfo1, "Storage_my_pet_info_arr");
			UINotifyMgr.Register(UpdatePetinfo_ItemPetInfo2, "Storage_my_item_info_arr");
		}
		#endregion
    }
}
