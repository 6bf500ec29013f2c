/*
 * Lists the enchant papers the player holds, the suit on each equipment slot and, once a recipe is
 * picked, its name, part and cost. UpdateAll clears the pick and rebuilds every part of the panel,
 * while UpdateItems redraws only the paper list and keeps a pick that still stands. SelectRecipe
 * looks the item id up in the enchant config, and ShowSelected swaps the no-selection tip for the
 * detail block. MakeSuit reads the same selected field to find the matching paper and sends the
 * part, recipe id and paper id.
 */
using System.Collections.Generic;
using System.Linq;
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// Suit crafting: the recipes (enchant papers) owned, the suit each equipment part wears, and
    /// for the recipe selected its cost; making it enchants the recipe's part.
    /// </summary>
    public class UIBinderMeltingShop_Suit : UIBinder
    {
        /// <summary>
        /// Recipe picked by SelectRecipe; null means nothing is picked, which UpdateAll and an
        /// unknown id both bring about, and MakeSuit then only shows a tip.
        /// </summary>
        private enchant_config selected;

        public UIBinderMeltingShop_Suit( int uiPanelType, int instanceID ) : base( uiPanelType, instanceID )
        {
        }

        public override void OnStart()
        {
            base.OnStart();
            onUpdateName( (int)UIHandler.Objs_MeltingShop_Suit.Btn_Make, DataParserHelper.getMessage( 4569 ) );
            UpdateAll();
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI( insID );
        }

        public void UpdateAll()
        {
            // Cleared first so the ShowSelected call at the end of a full refresh shows the
            // no-selection tip.
            selected = null;
            UpdateItems();
            onUpdateLst( (int)UIHandler.Objs_MeltingShop_Suit.Lst_CurSuits,
                DataStorage.Instance.my_equipslot_info_arr.Select( i => i.equip_type ).ToList() );
            ShowSelected();
        }

        public void UpdateItems()
        {
            // Storage entries that ItemManager cannot turn into an Item are dropped, so the
            // no-paper tip counts only resolved items.
            List<Item> papers = UIFeatureBag.GetMelthSuit().Select( i => ItemManager.Instance.GetItemByStorage( i ) ).Where( i => i != null ).ToList();
            onUpdateState_ShowOrHide( (int)UIHandler.Objs_MeltingShop_Suit.Con_NoPaperTip, papers.Count == 0 );
            onUpdateLst( (int)UIHandler.Objs_MeltingShop_Suit.Lst_Papper, papers );
            if ( selected != null )
            {
                ShowSelected();
            }
        }

        public void SelectRecipe( int itemId )
        {
            enchant_config e;
            // An id missing from the config clears the selection instead of keeping the previous
            // one.
            selected = PrototypeStorage.Instance.dict_enchant_config.TryGetValue( itemId, out e ) ? e : null;
            ShowSelected();
        }

        public void MakeSuit()
        {
            if ( selected == null )
            {
                UIHudText_ValsChangeTip.instance.Show( DataParserHelper.getMessage( 4570 ), 400f );
                return;
            }
            // The owned paper whose item_id equals the recipe id is found, and its own id is what
            // gets sent; with no such paper nothing is sent and no tip shows.
            item_info paper = UIFeatureBag.GetMelthSuit().Find( i => i.item_id == selected.id );
            if ( paper != null )
            {
                Protocol_character.EquipSlotUseEnchant( selected.part, selected.id, paper.id );
            }
        }

        void ShowSelected()
        {
            onUpdateState_ShowOrHide( (int)UIHandler.Objs_MeltingShop_Suit.Con_NoSelectTip, selected == null );
            onUpdateState_ShowOrHide( (int)UIHandler.Objs_MeltingShop_Suit.Con_SelectPaper, selected != null );
            if ( selected == null )
            {
                return;
            }
            onUpdateTxt( (int)UIHandler.Objs_MeltingShop_Suit.Txt_Tip1, selected.name );
            onUpdateTxt( (int)UIHandler.Objs_MeltingShop_Suit.Txt_Tip2, UIFeatureChara_Equip.GetEquipSlotName( (EquipmentSlotType)selected.part ) );
            // The cost string is parsed into id and count pairs, one list entry per pair.
            onUpdateLst( (int)UIHandler.Objs_MeltingShop_Suit.Lst_Cost, DataParserHelper.getIdAndNumsFromString( selected.cost ) );
        }
    }
}
