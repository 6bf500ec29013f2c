/*
 * Drives a three-tab shop panel. On start it reads and clears a one-shot tab index from TD.val,
 * resets the melt selection, shows the melting currency and selects that tab. Melting collects the
 * ticked entries of UIFeatureBag.equipMeltList and sends up to six ids in one request.
 * isRequesting stays set from the send until ResetRequestProtocalState clears it. Reply handlers
 * redraw the currency text and the lists, and Update4ResultMelting waits until
 * playMeltingAnimation is false. Tab 2 loads a separate suit panel, which is closed when another
 * tab is chosen and when this binder ends.
 */
using System.Collections.Generic;
using System.Linq;
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using WelriLix.Util;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// The melting shop. Tab 0 melts up to six pieces of equipment (the entries of
    /// UIFeatureBag.equipMeltList flagged true) into melting value, after offering to wear any that
    /// beat what is worn; tab 1 sells equipment for melting value and refreshes the goods; tab 2
    /// crafts suits (MeltingShop_Suit). TD "Jump_MeltingShopID" picks the first tab.
    /// </summary>
    public class UIBinderMeltingShop : UIBinder
    {
        /// <summary>
        /// Not set in this class. While it is true, the melt button is ignored and
        /// Update4ResultMelting does nothing.
        /// </summary>
        public bool playMeltingAnimation;

        /// <summary>
        /// Blocks a second melt request before the first is answered. Only
        /// ResetRequestProtocalState clears it.
        /// </summary>
        private bool isRequesting;
        /// <summary>
        /// Stays -1 until SelectTab first runs.
        /// </summary>
        private int curTab = -1;

        public UIBinderMeltingShop( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }

        public override void OnStart()
        {
            base.OnStart();
            onUpdateGroupNames( (int)UIHandler.Objs_MeltingShop.Group_Tabs, new List<string>
            {
                DataParserHelper.getMessage( 4566 ),
                DataParserHelper.getMessage( 4567 ),
                DataParserHelper.getMessage( 4568 )
            } );
            onUpdateName( (int)UIHandler.Objs_MeltingShop.Btn_Melting, DataParserHelper.getMessage( 4566 ) );
            // The key is removed after it is read, so a later opening without a jump starts on tab
            // 0.
            int tab = TD.val.ContainsKey( "Jump_MeltingShopID" ) ? (int)TD.val["Jump_MeltingShopID"] : 0;
            TD.val.Remove( "Jump_MeltingShopID" );
            UIFeatureBag.ResetEquipMeltList();
            UpdateMeltingValue();
            onUpdateGroupIdx( (int)UIHandler.Objs_MeltingShop.Group_Tabs, tab );
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI( insID );
        }

        public override void OnEnd()
        {
            base.OnEnd();
            UIHub.instance.CloseUI( UIPanelType.MeltingShop_Suit );
        }

        public void SelectTab( int idx )
        {
            curTab = idx;
            // Tab 2 hides both containers and leaves the view to the suit panel.
            onUpdateState_ShowOrHide( (int)UIHandler.Objs_MeltingShop.Con_Equips, idx == 0 );
            onUpdateState_ShowOrHide( (int)UIHandler.Objs_MeltingShop.Con_ExchangeEquip, idx == 1 );
            if ( idx == 0 )
            {
                RefreshByTogInEquipList();
            }
            else if ( idx == 1 )
            {
                Protocol_character.RefreshMeltingShop( 0 );
                UpdateExchangeEquips();
            }
            else if ( idx == 2 && UIHub.instance.GetHolders( UIPanelType.MeltingShop_Suit ).Count == 0 )
            {
                UIHub.instance.LoadUI( UIPanelType.MeltingShop_Suit );
            }
            if ( idx != 2 )
            {
                UIHub.instance.CloseUI( UIPanelType.MeltingShop_Suit );
            }
        }

        /// <summary>
        /// A melting slot opens the equipment picker, where the pieces to melt are ticked.
        /// </summary>
        public void SelectMeltSlot( int idx )
        {
            UIHub.instance.LoadUI( UIPanelType.EquipSelect_Melt );
        }

        public void onMeltingValueButton()
        {
            if ( isRequesting || playMeltingAnimation )
            {
                return;
            }
            // The checks run in this order: nothing ticked shows a tip, and better gear is offered
            // before anything is melted.
            if ( SelectedEquips().Count == 0 )
            {
                UIHudText_ValsChangeTip.instance.Show( DataParserHelper.getMessage( 4557 ), 400f );
                return;
            }
            // When a better piece exists, this click only opens the wear offer and does not melt.
            // StartMelting is public for a later call.
            if ( UIFeatureChara_Equip.HasHigherEquips() )
            {
                UIFeatureChara_Equip.EquipHighScoreItemOrNot_New();
                return;
            }
            StartMelting();
        }

        public void StartMelting()
        {
            List<Equipment> equips = SelectedEquips();
            if ( equips.Count == 0 || isRequesting )
            {
                return;
            }
            // Unused slots stay 0. Ticking two pieces with ids 11 and 12 sends 11, 12, 0, 0, 0, 0,
            // and any pieces past the sixth are not sent.
            int[] ids = new int[6];
            for ( int i = 0; i < equips.Count && i < 6; i++ )
            {
                ids[i] = equips[i].UId;
            }
            isRequesting = true;
            Protocol_character.MeltingEquipment( ids[0], ids[1], ids[2], ids[3], ids[4], ids[5] );
            // The same first six pieces leave the melt list as soon as the request is sent, before
            // any reply arrives.
            UIFeatureBag.RemoveEquipMeltListByMelting( equips.Take( 6 ).ToList() );
        }

        public void onRefreshMeltingShopButton()
        {
            Protocol_character.RefreshMeltingShop( 1 );
        }

        public void ResetRequestProtocalState()
        {
            isRequesting = false;
        }

        /// <summary>
        /// The melting result shows once the reply is in and the animation has ended.
        /// </summary>
        public void Update4ResultMelting()
        {
            if ( playMeltingAnimation )
            {
                return;
            }
            // The selection is cleared only after the animation ends, so the melted pieces stay
            // listed while it plays.
            UIFeatureBag.ResetEquipMeltList();
            UpdateMeltingValue();
            RefreshByTogInEquipList();
        }

        public void RefreshByTogInEquipList()
        {
            onUpdateLst( (int)UIHandler.Objs_MeltingShop.Lst_MeltingEquipment, SelectedEquips() );
        }

        public void UpdateMeltingEquipListByWareEquip()
        {
            // Wearing gear can change which pieces are listed for melting, so the list is rebuilt
            // and redrawn.
            UIFeatureBag.ResetEquipMeltList();
            RefreshByTogInEquipList();
        }

        public void Resp_RefreshExchangeEquip()
        {
            UpdateExchangeEquips();
        }

        public void Resp_BuyExchangeEquip()
        {
            // Buying spends melting value, so the balance is redrawn along with the goods.
            UpdateMeltingValue();
            UpdateExchangeEquips();
        }

        void UpdateMeltingValue()
        {
            onUpdateTxt( (int)UIHandler.Objs_MeltingShop.Txt_CurrentMeltingValue, CurrencyManager.Instance.GetCurrency( CurrencyType.Melting ).Value.ToString() );
        }

        void UpdateExchangeEquips()
        {
            MeltingShop shop = ShopManager.Instance.GetShop<MeltingShop>( ShopType.Melting );
            // A missing shop shows an empty list instead of passing null to the view.
            List<Goods> goods = shop == null ? new List<Goods>() : shop.GoodsOnSell;
            onUpdateLst( (int)UIHandler.Objs_MeltingShop.Lst_ProduceEquipment, goods );
        }

        static List<Equipment> SelectedEquips()
        {
            // Each entry pairs a tick flag (first) with its equipment (second). The list order is
            // kept, and that order decides which six pieces StartMelting sends.
            return UIFeatureBag.equipMeltList.Where( i => i.first ).Select( i => i.second ).ToList();
        }
    }
}
