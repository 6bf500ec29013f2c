/*
 * Routes shop, sign-in, splash, star-array, condition, reward and story UI traffic to the binder
 * objects that UIHub keeps per panel. Each panel region can have up to three parts. A method
 * tagged UIBinderAtt builds that panel's binder from a fixed number and an instance id. A pair
 * tagged Events4NotifyAtt(true/false) registers and removes UINotifyMgr handlers by event name.
 * Methods tagged UIActionAtt(n, panel) receive a params array whose int entries pick the binder
 * instance and, for tab or chapter menus, an index. Most notification handlers pass on work only
 * when the int error code is 0, and then fan it out to every binder of the panel type through
 * GetBinders.
 */
using WelriLix.Business.UI;
using WelriLix.Module.UI;
using System.Collections.Generic;
using UnityEngine;


namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        #region UIPanelType.RMBShop

		/// <summary>
		/// Subscribing half of the RMBShop pair, with RemoveNotifyEvts_RMBShop as the other half;
		/// ShopBuyDress and EquipDressWear both feed ChangeHonor, so a zero code from either leads
		/// to Changehonor on the open shop binders.
		/// </summary>
		[Events4NotifyAtt(true)]
        public void AddNotifyEvts_RMBShop()
        {
            UINotifyMgr.Register<int>(Refresh, "Server_ShopBuyIAP");
            UINotifyMgr.Register<int>(this.GoldChange, "Server_ShopGoldExchange");
            UINotifyMgr.Register<int>(this.OpenChest, "Server_ShopOpenChest");
            UINotifyMgr.Register<int>(this.ChangeHonor, "Server_ShopBuyDress");
            UINotifyMgr.Register<int>(this.ChangeHonor, "Server_EquipDressWear");
        }
       
		/// <summary>
		/// Handlers are removed by delegate alone, with no event name; ChangeHonor is named once
		/// here even though it is registered under two event names above.
		/// </summary>
		[Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_RMBShop()
        {
			UINotifyMgr.Remove<int>(Refresh);
            UINotifyMgr.Remove<int>(this.GoldChange);
            UINotifyMgr.Remove<int>(this.OpenChest);
            UINotifyMgr.Remove<int>(this.ChangeHonor);
        }

        /// <summary>
        /// Any nonzero code returns without touching a binder; on 0 each open RMBShop binder, not
        /// only the one that started the purchase, runs ReBuyVip.
        /// </summary>
        private void Refresh(int error_code)
        {
            if (error_code == 0)
            {
                UIHub.instance.GetBinders<UIBinderRMBShop>(UIPanelType.RMBShop).ForEach(i => { i.ReBuyVip(); });
            }
        }
        /// <summary>
        /// Same zero check as Refresh; a successful gold exchange makes each open RMBShop binder
        /// run ReGoldChange.
        /// </summary>
        private void GoldChange(int error_code)
        {
            if (error_code == 0)
            {
                UIHub.instance.GetBinders<UIBinderRMBShop>(UIPanelType.RMBShop).ForEach(i => { i.ReGoldChange(); });
            }
        }
        /// <summary>
        /// A zero code from the chest-opening result makes each open RMBShop binder run ReOpenBox;
        /// other codes are ignored.
        /// </summary>
        private void OpenChest(int error_code)
        {
            if (error_code == 0)
            {
                UIHub.instance.GetBinders<UIBinderRMBShop>(UIPanelType.RMBShop).ForEach(i => { i.ReOpenBox(); });
            }
        }

        /// <summary>
        /// Shared by the dress-purchase and dress-wear results, so a zero code from either makes
        /// each RMBShop binder run Changehonor.
        /// </summary>
        private void ChangeHonor(int error_code)
        {
            if (error_code == 0)
            {
                UIHub.instance.GetBinders<UIBinderRMBShop>(UIPanelType.RMBShop).ForEach(i => { i.Changehonor(); });
            }
        }
        

		/// <summary>
		/// In these action handlers arr[0] is unboxed to int and used as the binder instance id, so
		/// only the binder that raised the click is called; a boxed value that is not an int throws
		/// InvalidCastException at the cast.
		/// </summary>
		[UIActionAtt(1, UIPanelType.RMBShop)]
		public void Close_RMBShop(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderRMBShop>((int)arr[0]).OnBtnClose();
		}

		/// <summary>
		/// Action 2 calls BuyGold and action 3 calls BuyGold10; they differ only in which binder
		/// method runs.
		/// </summary>
		[UIActionAtt(2, UIPanelType.RMBShop)]
		public void BuyGold_RMBShop(params object[] arr)
		{
            UIHub.instance.GetBinder<UIBinderRMBShop>((int)arr[0]).BuyGold();
		}

		[UIActionAtt(3, UIPanelType.RMBShop)]
		public void BuyGold10_RMBShop(params object[] arr)
		{
            UIHub.instance.GetBinder<UIBinderRMBShop>((int)arr[0]).BuyGold10();
		}

		/// <summary>
		/// Actions 4 and 5 pair Buy_usegold with Buy_usegold10 on the clicked binder, in the same
		/// way as actions 2 and 3.
		/// </summary>
		[UIActionAtt(4, UIPanelType.RMBShop)]
		public void Buy_usegold_RMBShop(params object[] arr)
		{
            UIHub.instance.GetBinder<UIBinderRMBShop>((int)arr[0]).Buy_usegold();
		}

		[UIActionAtt(5, UIPanelType.RMBShop)]
		public void Buy_usegold10_RMBShop(params object[] arr)
		{
           UIHub.instance.GetBinder<UIBinderRMBShop>((int)arr[0]).Buy_usegold10();
		}

        /// <summary>
        /// Actions 6 and 7 call Buy_usediamond and Buy_usediamond10 on the binder found from
        /// arr[0].
        /// </summary>
        [UIActionAtt(6, UIPanelType.RMBShop)]
        public void Buy_usesdiamond_RMBShop(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderRMBShop>((int)arr[0]).Buy_usediamond();
        }

        [UIActionAtt(7, UIPanelType.RMBShop)]
        public void Buy_usegdiamond10_RMBShop(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderRMBShop>((int)arr[0]).Buy_usediamond10();
        }

		[UIActionAtt(8, UIPanelType.RMBShop)]
		public void Buy_vip_RMBShop(params object[] arr)
		{
            UIHub.instance.GetBinder<UIBinderRMBShop>((int)arr[0]).Buy_vip();
		}

		/// <summary>
		/// Ignores arr and opens the SpreadShare panel with a null argument; no shop binder is
		/// looked up.
		/// </summary>
		[UIActionAtt(9, UIPanelType.RMBShop)]
		public void Getfashion_RMBShop(params object[] arr)
		{
			UIHub.instance.LoadUI(UIPanelType.SpreadShare,null);
		}

		/// <summary>
		/// Argument order differs from the other shop actions: arr[0] is the tab index and arr[1]
		/// the instance id, so arr = {2, 57} calls SelectTab(2) on binder 57.
		/// </summary>
		[UIActionAtt(10, UIPanelType.RMBShop)]
		public void SelectTab_RMBShop(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderRMBShop>((int)arr[1]).SelectTab((int)arr[0]);
		}

        /// <summary>
        /// Shows message 4249 as a floating tip with 400.0f as the second argument, then sets
        /// Skip_Default_Button_Sound before the DEF_FAIL UI effect is played; no binder is looked
        /// up.
        /// </summary>
        [UIActionAtt(11, UIPanelType.RMBShop)]
        public void Dialog1_RMBShop(params object[] arr)
        {
			UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4249), 400.0f);
			AudioManager.Instance.Skip_Default_Button_Sound = true;
			AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
        }

        /// <summary>
        /// Body is identical to Dialog1_RMBShop, so actions 11 and 12 behave the same.
        /// </summary>
        [UIActionAtt(12, UIPanelType.RMBShop)]
        public void Dialog2_RMBShop(params object[] arr)
        {
			UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4249), 400.0f);
			AudioManager.Instance.Skip_Default_Button_Sound = true;
			AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
        }

        /// <summary>
        /// Actions 13 and 14 call onClickFriendFood and onClickDiamondFood on the binder picked by
        /// arr[0].
        /// </summary>
        [UIActionAtt(13, UIPanelType.RMBShop)]
        public void friend_food_RMBShop(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderRMBShop>((int)arr[0]).onClickFriendFood();
        }

        [UIActionAtt(14, UIPanelType.RMBShop)]
        public void diamond_food_RMBShop(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderRMBShop>((int)arr[0]).onClickDiamondFood();
        }

        #endregion
        #region UIPanelType.ShopGoodsDetail

        /// <summary>
        /// Binder factory for ShopGoodsDetail; 2004 is passed as the first constructor argument
        /// next to the instance id.
        /// </summary>
        [UIBinderAtt(UIPanelType.ShopGoodsDetail)]
        public UIBinder GetUIData4ShopGoodsDetail(int instanceID) { return new UIBinderShopGoodsDetail(2004, instanceID); }

		/// <summary>
		/// Completebuy is registered under both the market and the guild-shop purchase results, so
		/// a successful buy from either shop closes this panel.
		/// </summary>
		[Events4NotifyAtt(true)]
        public void AddNotifyEvts_ShopGoodsDetail()
        {
			UINotifyMgr.Register<int>( Completebuy, "Server_MarketBuy" );
			UINotifyMgr.Register<int>( Completebuy, "Server_GuildShopBuy" );
        }

		[Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ShopGoodsDetail()
        {
			UINotifyMgr.Remove<int>( Completebuy );
        }

		/// <summary>
		/// Closes by panel type, not by instance; ShopGoodsDetail_1 listens to the same two events
		/// with its own handler, so one successful purchase closes both panels if both are open.
		/// </summary>
		private void Completebuy(int errorCode)
        {
			if( 0==errorCode )
			{
				UIHub.instance.CloseUI(UIPanelType.ShopGoodsDetail);
			}
        }
			
		/// <summary>
		/// Action 1 calls onBuyItem on the binder that raised it; the close comes later from
		/// Completebuy once the server reports code 0.
		/// </summary>
		[UIActionAtt(1, UIPanelType.ShopGoodsDetail)]
		public void onBuyGoodsItem(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderShopGoodsDetail>((int)arr[0]).onBuyItem();
		}

		[UIActionAtt(2, UIPanelType.ShopGoodsDetail)]
		public void CloseGoodsItem(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderShopGoodsDetail>((int)arr[0]).OnBtnClose();
		}
        #endregion 

        #region UIPanelType.ShopGoodsDetail_1

        /// <summary>
        /// Binder factory for ShopGoodsDetail_1, built with 2007 and the instance id; the rest of
        /// its region mirrors ShopGoodsDetail.
        /// </summary>
        [UIBinderAtt(UIPanelType.ShopGoodsDetail_1)]
        public UIBinder GetUIData4ShopGoodsDetail_1(int instanceID) { return new UIBinderShopGoodsDetail_1(2007, instanceID); }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ShopGoodsDetail_1()
        {
            // Same two purchase events as ShopGoodsDetail, bound to a separate handler so each
            // panel type closes itself.
            UINotifyMgr.Register<int>(Completebuys_ShopGoodsDetail_1, "Server_MarketBuy");
            UINotifyMgr.Register<int>(Completebuys_ShopGoodsDetail_1, "Server_GuildShopBuy");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ShopGoodsDetail_1()
        {
            UINotifyMgr.Remove<int>(Completebuys_ShopGoodsDetail_1);
        }

        /// <summary>
        /// A zero code closes ShopGoodsDetail_1 by type; nonzero codes leave the panel open.
        /// </summary>
        private void Completebuys_ShopGoodsDetail_1(int errorCode)
        {
            if (0 == errorCode)
            {
                UIHub.instance.CloseUI(UIPanelType.ShopGoodsDetail_1);
            }
        }

        /// <summary>
        /// Actions 1 and 2 call onBuyItem and OnBtnClose on the ShopGoodsDetail_1 binder chosen by
        /// arr[0].
        /// </summary>
        [UIActionAtt(1, UIPanelType.ShopGoodsDetail_1)]
        public void onBuyGoodsItem_ShopGoodsDetail_1(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderShopGoodsDetail_1>((int)arr[0]).onBuyItem();
        }

        [UIActionAtt(2, UIPanelType.ShopGoodsDetail_1)]
        public void CloseGoodsItem_ShopGoodsDetail_1(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderShopGoodsDetail_1>((int)arr[0]).OnBtnClose();
        }
        #endregion 

        #region UIPanelType.Item7DayGifts

        /// <summary>
        /// Binder factory for Item7DayGifts, built with 803 and the instance id.
        /// </summary>
        [UIBinderAtt(UIPanelType.Item7DayGifts)]
        public UIBinder GetUIData4Item7DayGifts(int instanceID) { return new UIBinderItem7DayGifts(803, instanceID); }

		[Events4NotifyAtt(true)]
        public void AddNotifyEvts_Item7DayGifts()
        {
			// UI_7day_Signed carries a signed-day count rather than an error code, which the
			// handler below forwards as is.
			UINotifyMgr.Register<int>( Complete_Item7DayGifts, "UI_7day_Signed" );
        }

		[Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_Item7DayGifts()
        {
			UINotifyMgr.Remove<int>( Complete_Item7DayGifts );
        }

		/// <summary>
		/// No zero check: whatever count arrives is passed to Do7DaysSign on each open
		/// Item7DayGifts binder.
		/// </summary>
		private void Complete_Item7DayGifts(int SignedDayCount)
        {
			UIHub.instance.GetBinders<UIBinderItem7DayGifts>( UIPanelType.Item7DayGifts ).ForEach( i => { i.Do7DaysSign( SignedDayCount ); } );
        }
			
		/// <summary>
		/// Actions 1, 2 and 3 all call Get7DaysGift on the clicked binder, so the three buttons
		/// share one behaviour.
		/// </summary>
		[UIActionAtt(1, UIPanelType.Item7DayGifts)]
		public void Sign1_Item7DayGifts(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItem7DayGifts>((int)arr[0]).Get7DaysGift();
		}

		[UIActionAtt(2, UIPanelType.Item7DayGifts)]
		public void Sign2_Item7DayGifts(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItem7DayGifts>((int)arr[0]).Get7DaysGift();
		}

		[UIActionAtt(3, UIPanelType.Item7DayGifts)]
		public void Sign3_Item7DayGifts(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItem7DayGifts>((int)arr[0]).Get7DaysGift();
		}
        #endregion 

        #region UIPanelType.ItemSign

        /// <summary>
        /// Binder factory for ItemSign, built with 802 and the instance id.
        /// </summary>
        [UIBinderAtt(UIPanelType.ItemSign)]
        public UIBinder GetUIData4ItemSign(int instanceID) { return new UIBinderItemSign(802, instanceID); }

		[Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemSign()
        {
			UINotifyMgr.Register<int>( Complete_ItemSign, "UI_Daily_Signed" );
        }

		[Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemSign()
        {
			UINotifyMgr.Remove<int>( Complete_ItemSign );
        }

		/// <summary>
		/// Like the 7-day handler, the int is a signed-day count and reaches DoSign on each
		/// ItemSign binder without filtering.
		/// </summary>
		private void Complete_ItemSign(int SignedDayCount)
        {
			UIHub.instance.GetBinders<UIBinderItemSign>( UIPanelType.ItemSign ).ForEach( i => { i.DoSign( SignedDayCount ); } );
        }
			
		/// <summary>
		/// Action 1 calls Sign on the ItemSign binder named by arr[0]; the visual update comes back
		/// through UI_Daily_Signed.
		/// </summary>
		[UIActionAtt(1, UIPanelType.ItemSign)]
		public void Sign_ItemSign(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItemSign>((int)arr[0]).Sign();
		}
        #endregion 

        #region UIPanelType.SignMain

        /// <summary>
        /// Binder factory for SignMain, built with 801 and the instance id.
        /// </summary>
        [UIBinderAtt(UIPanelType.SignMain)]
        public UIBinder GetUIData4SignMain(int instanceID) { return new UIBinderSignMain(801, instanceID); }

		[Events4NotifyAtt(true)]
        public void AddNotifyEvts_SignMain()
        {
			UINotifyMgr.Register<int>( UpdateSignStatus_SignMain, "Server_SignIn" );
        }

		[Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_SignMain()
        {
			UINotifyMgr.Remove<int>( UpdateSignStatus_SignMain );
        }

		/// <summary>
		/// Unlike most handlers here, the error code is not checked; it goes unchanged to
		/// UpdateSignStatus on each SignMain binder, which receives both success and failure.
		/// </summary>
		private void UpdateSignStatus_SignMain(int errorCode)
        {
			UIHub.instance.GetBinders<UIBinderSignMain>( UIPanelType.SignMain ).ForEach( i => { i.UpdateSignStatus( errorCode ); } );
        } 

		/// <summary>
		/// Action ids in this region are not declared in order; only the id-to-method pairing
		/// matters, and actions 2 and 3 both call Sign.
		/// </summary>
		[UIActionAtt(5, UIPanelType.SignMain)]
		public void Close_SignMain(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderSignMain>((int)arr[0]).OnBtnClose();
		}

		[UIActionAtt(3, UIPanelType.SignMain)]
		public void Sign_SignMain(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderSignMain>((int)arr[0]).Sign();
		}

		[UIActionAtt(2, UIPanelType.SignMain)]
		public void SingleSign_SignMain(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderSignMain>((int)arr[0]).Sign();
		}

		/// <summary>
		/// arr[0] is the tab index and arr[1] the instance id, matching the shop tab action.
		/// </summary>
		[UIActionAtt(1, UIPanelType.SignMain)]
		public void TabsMenu_SignMain(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderSignMain>((int)arr[1]).SelectTab((int)arr[0]);
		}

		/// <summary>
		/// Action 4 calls Get7DaysGift on the SignMain binder, the same method name the 7-day item
		/// uses for its buttons.
		/// </summary>
		[UIActionAtt(4, UIPanelType.SignMain)]
		public void GetReWard_SignMain(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderSignMain>((int)arr[0]).Get7DaysGift();
		}
		#endregion 

        #region UIPanelType.SplashMain

        /// <summary>
        /// SplashMain has only a binder factory, built with 41; this class registers no events or
        /// actions for it.
        /// </summary>
        [UIBinderAtt(UIPanelType.SplashMain)]
        public UIBinder GetUIData4SplashMain(int instanceID) { return new UIBinderSplashMain(41, instanceID); }
        #endregion 

        #region UIPanelType.ItemEquipInStarArray

        /// <summary>
        /// Binder factory for ItemEquipInStarArray, built with 592; its subscribe and remove
        /// methods below have empty bodies, so nothing is registered for it here.
        /// </summary>
        [UIBinderAtt(UIPanelType.ItemEquipInStarArray)]
        public UIBinder GetUIData4ItemEquipInStarArray(int instanceID) { return new UIBinderItemEquipInStarArray(592, instanceID); }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemEquipInStarArray()
        {
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemEquipInStarArray()
        {
        }

        private void Refresh_GuildsRank_ItemEquipInStarArray( int error_code)
        {
        }
			
		/// <summary>
		/// Action 1 calls DoCheck on the binder picked by arr[0].
		/// </summary>
		[UIActionAtt(1, UIPanelType.ItemEquipInStarArray)]
		public void DoCheck_ItemEquipInStarArray(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItemEquipInStarArray>((int)arr[0]).DoCheck();
		}
        #endregion 

        #region UIPanelType.ItemStarFunctionInfo

        /// <summary>
        /// Binder factory for ItemStarFunctionInfo, built with 593; its notification pair is empty
        /// and it has no actions here.
        /// </summary>
        [UIBinderAtt(UIPanelType.ItemStarFunctionInfo)]
        public UIBinder GetUIData4ItemStarFunctionInfo(int instanceID) { return new UIBinderItemStarFunctionInfo(593, instanceID); }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemStarFunctionInfo()
        {
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemStarFunctionInfo()
        {
        }

        private void Refresh_GuildsRank_ItemStarFunctionInfo( int error_code)
        {
        }
        #endregion 

        #region UIPanelType.StarArray

        /// <summary>
        /// Binder factory for StarArray, built with 591.
        /// </summary>
        [UIBinderAtt(UIPanelType.StarArray)]
        public UIBinder GetUIData4StarArray(int instanceID) { return new UIBinderStarArray(591, instanceID); }

		[Events4NotifyAtt(true)]
        public void AddNotifyEvts_StarArray()
        {
			// Storage_my_character_info uses the non-generic Register because the event carries no
			// value; the two formation events carry an int code.
			UINotifyMgr.Register( UpdateEquips_StarArray, "Storage_my_character_info" );
			UINotifyMgr.Register<int>( UpdateFormationUnlock_StarArray, "Server_FormationUnlock" );
			UINotifyMgr.Register<int>( UpdateFormationUnlock1_StarArray, "Server_FormationDouble" );
        }

		[Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_StarArray()
        {
			UINotifyMgr.Remove( UpdateEquips_StarArray );
			UINotifyMgr.Remove<int>( UpdateFormationUnlock_StarArray );
			UINotifyMgr.Remove<int>( UpdateFormationUnlock1_StarArray );
        }

		/// <summary>
		/// Runs on every character-info notification, with no success check, refreshing equipment
		/// on each StarArray binder.
		/// </summary>
		private void UpdateEquips_StarArray()
        {
			UIHub.instance.GetBinders<UIBinderStarArray>( UIPanelType.StarArray ).ForEach( i => { i.UpdateEquips(); } );;
        }

		/// <summary>
		/// On code 0 each StarArray binder reloads its star info from the server; nonzero codes
		/// change nothing.
		/// </summary>
		private void UpdateFormationUnlock_StarArray(int errorCode)
        {
			if( 0==errorCode )
			{
                UIHub.instance.GetBinders<UIBinderStarArray>( UIPanelType.StarArray ).ForEach( i => { i.UpdateStarInfoByServer(); } );;
			}
        }

		/// <summary>
		/// Forwards to the unlock handler, so FormationDouble results get the same zero check and
		/// the same refresh as FormationUnlock.
		/// </summary>
		private void UpdateFormationUnlock1_StarArray(int errorCode)
        {
			UpdateFormationUnlock_StarArray( errorCode );
        } 

		/// <summary>
		/// Actions 1 to 6 each call one binder method (close, left, right, active, double, rule) on
		/// the instance given by arr[0].
		/// </summary>
		[UIActionAtt(1, UIPanelType.StarArray)]
		public void CloseStarArray(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderStarArray>((int)arr[0]).OnBtnClose();
		}

		[UIActionAtt(2, UIPanelType.StarArray)]
		public void ClickLeft_StarArray(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderStarArray>((int)arr[0]).ClickLeft();
		}

		[UIActionAtt(3, UIPanelType.StarArray)]
		public void ClickRight_StarArray(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderStarArray>((int)arr[0]).ClickRight();
		}

		[UIActionAtt(4, UIPanelType.StarArray)]
		public void ClickActive_StarArray(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderStarArray>((int)arr[0]).ClickActive();
		}

		[UIActionAtt(5, UIPanelType.StarArray)]
		public void ClickDouble_StarArray(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderStarArray>((int)arr[0]).ClickDouble();
		}

		[UIActionAtt(6, UIPanelType.StarArray)]
		public void ShowRule_StarArray(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderStarArray>((int)arr[0]).ShowRule();
		}
        #endregion 

        #region UIPanelType.ItemComnCondition

        /// <summary>
        /// Binder factory for ItemComnCondition, built with 100; its notification pair has empty
        /// bodies.
        /// </summary>
        [UIBinderAtt(UIPanelType.ItemComnCondition)]
        public UIBinder GetBinder4ItemComnCondition(int instanceID) { return new UIBinderItemComnCondition(100, instanceID); }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemComnCondition()
        {
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemComnCondition()
        {
        }

        private void SetInfo_ItemComnCondition(string strParam)
        {
        }
        #endregion 

        #region UIPanelType.ItemComnItemReward

        /// <summary>
        /// Binder factory for ItemComnItemReward, built with 99, with no events or actions.
        /// </summary>
        [UIBinderAtt(UIPanelType.ItemComnItemReward)]
        public UIBinder GetBinder4ItemComnItemReward(int instanceID) { return new UIBinderItemComnItemReward(99, instanceID); }
        #endregion 

        #region UIPanelType.ItemStoryChapter

        /// <summary>
        /// Binder factory for ItemStoryChapter, built with 2502.
        /// </summary>
        [UIBinderAtt(UIPanelType.ItemStoryChapter)]
        public UIBinder GetBinder4ItemStoryChapter(int instanceID) { return new UIBinderItemStoryChapter(2502, instanceID); }

		/// <summary>
		/// Actions 1 to 4 call EnterShare, ExitShare, Share and GetReward on the chapter binder
		/// whose instance id is arr[0].
		/// </summary>
		[UIActionAtt(1, UIPanelType.ItemStoryChapter)]
		public void EnterShare_ItemStoryChapter(params object[] arr)
		{
            UIHub.instance.GetBinder<UIBinderItemStoryChapter>((int)arr[0]).EnterShare();
		} 

		[UIActionAtt(2, UIPanelType.ItemStoryChapter)]
		public void ExitShare_ItemStoryChapter(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItemStoryChapter>((int)arr[0]).ExitShare();
		}

		[UIActionAtt(3, UIPanelType.ItemStoryChapter)]
		public void Share_ItemStoryChapter(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItemStoryChapter>((int)arr[0]).Share();
		}

		[UIActionAtt(4, UIPanelType.ItemStoryChapter)]
		public void GetReward_ItemStoryChapter(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderItemStoryChapter>((int)arr[0]).GetReward();
		}

		[Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemStoryChapter()
        {
			// Two int-coded server results plus one parameterless UI event; the replay event uses
			// the non-generic Register and Remove.
			UINotifyMgr.Register<int>( UpdateStatus_ItemStoryChapter, "Server_StoryComplete" );
			UINotifyMgr.Register( Replay_ItemStoryChapter, "UI_Map-Story_Replay" );
			UINotifyMgr.Register<int>( CompleteReward_ItemStoryChapter, "Server_StoryChapterComplete" );
        }

		[Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemStoryChapter()
        {
			UINotifyMgr.Remove<int>( UpdateStatus_ItemStoryChapter );
			UINotifyMgr.Remove( Replay_ItemStoryChapter );
			UINotifyMgr.Remove<int>( CompleteReward_ItemStoryChapter );
        }

		/// <summary>
		/// A zero code makes each chapter binder run UpdateCloudsAndDetailPanel.
		/// </summary>
		private void UpdateStatus_ItemStoryChapter(int errcode)
        {
			if( 0==errcode )
			{
				UIHub.instance.GetBinders<UIBinderItemStoryChapter>( UIPanelType.ItemStoryChapter ).ForEach( i => { i.UpdateCloudsAndDetailPanel(); } );;
			}
        }

		/// <summary>
		/// The replay notification has no payload, so each open chapter binder runs PlayMovie
		/// unconditionally.
		/// </summary>
		private void Replay_ItemStoryChapter()
        {
            UIHub.instance.GetBinders<UIBinderItemStoryChapter>( UIPanelType.ItemStoryChapter ).ForEach( i => { i.PlayMovie(); } );;
        }

		/// <summary>
		/// A zero code from the chapter-complete result makes each chapter binder run
		/// CompleteReward; other codes are ignored.
		/// </summary>
		private void CompleteReward_ItemStoryChapter(int errcode)
        {
			if( 0==errcode )
			{
                UIHub.instance.GetBinders<UIBinderItemStoryChapter>( UIPanelType.ItemStoryChapter ).ForEach( i => { i.CompleteReward(); } );;
			}
        }
        #endregion 

        #region UIPanelType.StoryMain

        /// <summary>
        /// Binder factory for StoryMain, built with 2501.
        /// </summary>
        [UIBinderAtt(UIPanelType.StoryMain)]
        public UIBinder GetBinder4StoryMain(int instanceID) { return new UIBinderStoryMain(2501, instanceID); }

		[UIActionAtt(1, UIPanelType.StoryMain)]
		public void Close_StoryMain(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderStoryMain>((int)arr[0]).OnBtnClose();
		}

		/// <summary>
		/// Action 2 calls SwitchChapterMode_Detail on the binder picked by arr[0].
		/// </summary>
		[UIActionAtt(2, UIPanelType.StoryMain)]
		public void SwitchChapterDetail_StoryMain(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderStoryMain>((int)arr[0]).SwitchChapterMode_Detail();
		}

		[UIActionAtt(6, UIPanelType.StoryMain)]
		public void SwitchChapterPic_StoryMain(params object[] arr)
		{
			// Action 6 calls the same toggle as action 2: its button shows only in detail mode,
			// so it goes back to the chapter pictures.
			UIHub.instance.GetBinder<UIBinderStoryMain>((int)arr[0]).SwitchChapterMode_Detail();
		}

		/// <summary>
		/// arr[0] is the chapter index and arr[1] the instance id, so arr = {3, 12} calls
		/// SelectChapter(3) on binder 12.
		/// </summary>
		[UIActionAtt(5, UIPanelType.StoryMain)]
		public void ChapterMenu_StoryMain(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderStoryMain>((int)arr[1]).SelectChapter((int)arr[0]);
		}

		/// <summary>
		/// Ignores arr and calls ReplayChapter on every StoryMain binder rather than on the one
		/// that was clicked.
		/// </summary>
		[UIActionAtt(7, UIPanelType.StoryMain)]
		public void Replay_StoryMain(params object[] arr)
		{
			UIHub.instance.GetBinders<UIBinderStoryMain>( UIPanelType.StoryMain ).ForEach( i => { i.ReplayChapter(); } );
		}

		[Events4NotifyAtt(true)]
        public void AddNotifyEvts_StoryMain()
        {
			// The share and update events carry no value; PlayingAnim carries a bool and is
			// registered through Register<bool>.
			UINotifyMgr.Register( EnterShare_StoryMain, "UI___Map-Story-EnterShare" );
			UINotifyMgr.Register( ExitShare_StoryMain, "UI___Map-Story-ExitShare" );
			UINotifyMgr.Register( Update_StoryMain, "UI___Map-Story-Update" );
			UINotifyMgr.Register<bool>( CheckingAnimToToggleReplyBtn_StoryMain, "UI___Map-Story-PlayingAnim" );
        }

		[Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_StoryMain()
        {
			UINotifyMgr.Remove( EnterShare_StoryMain );
			UINotifyMgr.Remove( ExitShare_StoryMain );
			UINotifyMgr.Remove( Update_StoryMain );
			UINotifyMgr.Remove( Update_StoryMain );
			UINotifyMgr.Remove<bool>( CheckingAnimToToggleReplyBtn_StoryMain );
        }

		/// <summary>
		/// The enter-share notification has no payload, so each open StoryMain binder runs
		/// EnterShare.
		/// </summary>
		private void EnterShare_StoryMain()
        {
			UIHub.instance.GetBinders<UIBinderStoryMain>( UIPanelType.StoryMain ).ForEach( i => { i.EnterShare(); } );;
        }

		/// <summary>
		/// Counterpart of EnterShare_StoryMain: each open StoryMain binder runs ExitShare.
		/// </summary>
		private void ExitShare_StoryMain()
        {
			UIHub.instance.GetBinders<UIBinderStoryMain>( UIPanelType.StoryMain ).ForEach( i => { i.ExitShare(); } );;
        }
        #endregion 
    }
}
