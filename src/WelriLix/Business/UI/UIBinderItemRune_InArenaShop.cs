/*
 * Shows one rune scroll offer in the arena shop: item icon and name, the rune it unlocks, the
 * price in the arena currency and whether it is already owned. Buy opens a cost dialog and checks
 * arena_money on the client before it sends the purchase request. UpdateOwnedStatus refreshes the
 * owned mark, is called with 0 from OnStart and skips any nonzero error code.
 */
using UnityEngine;
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using GameSystem.ItemSystem;

namespace WelriLix.Business.UI
{
    public class UIBinderItemRune_InArenaShop : UIBinder
    {
        ladder_shop_config shop;
        public UIBinderItemRune_InArenaShop(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
            
        }

        string _Icon { set { onUpdateImg(1, value); } }
        string _Name { set { onUpdateTxt(2, value); } }
        /// <summary>
        /// Every assignment also rewrites slot 3 with message 4287, whether the rune is owned or
        /// not.
        /// </summary>
        bool _HaveOwn { set { if(value){ onUpdateState(9, UIStateType.Show); }else{ onUpdateState(9, UIStateType.Hide); }onUpdateTxt(3, DataParserHelper.getMessage(4287)); } }
        string _CanActiveRune { set { onUpdateTxt(4, value); } }
        string _RuneDes { set { onUpdateTxt(5, value); } }
        string _Buy { set { onUpdateTxt(6, value); } }
        string _CurrencyIcon { set { onUpdateImg(7, value); } }
        int _Cost { set { onUpdateTxt(8, value.ToString()); } }
        
        public override void OnStart(object info)
        {
            base.OnStart(info);

            shop = info as ladder_shop_config;
            _Buy = DataParserHelper.getMessage(4288);
            // Item 6's icon is the currency icon here and in the Buy dialog.
            _CurrencyIcon = UIFeatureCommon.GetItemIcon(6);
            Item item = ItemManager.Instance.CreateItem(shop.item_id);
            // If CreateItem returns null, the icon and name slots keep whatever they held before.
            if (item != null)
            {
                _Icon = item.IconName;
                _Name = item.Name;
            }
            UpdateOwnedStatus(0);

            rune_config rune = UIFeatureArena.GetRuneNameByRuneId(shop.rune_id);
            // With no rune config found, both rune texts are left unchanged.
            if (rune != null)
            {
                string des = DataParserHelper.getMessage(4289);
                // The "%name%" placeholder in message 4289 is replaced with the rune's name.
                des = des.Replace("%name%", rune.name);
                _CanActiveRune = des;
                _RuneDes = rune.descripition;
            }
            _Cost = shop.price;
        }

        public void UpdateOwnedStatus(int errorCode)
        {
            // A nonzero code means the purchase failed, so the owned mark is left as it was.
            if( errorCode != 0 )
            {
                return;
            }
            
            _HaveOwn = UIFeatureArena.CheckRuneHaveOwned(shop);
        }

        public void Buy()
        {
            string tip = DataParserHelper.getMessage(4290);
            UIHub.instance.LoadCheckCostDialogUI(DataParserHelper.getMessage(4473), UIFeatureCommon.GetItemIcon(6), shop.price, tip, new System.Collections.Generic.Dictionary<UIEnum_CheckDlgBtnType, string>(){{UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)}, {UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016)}}, (UIEnum_CheckDlgBtnType btn) =>
            {
				if(btn == UIEnum_CheckDlgBtnType.Confirm)
				{
                    // Too little arena_money shows message 4291 and sends nothing; Cancel does
                    // nothing.
                    if (DataStorage.Instance.my_character_info.arena_money >= shop.price)
                    {
                        Protocol_utility.ArenaBuyRuneReel(shop.id);
                    }
                    else
                    {
                        UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4291), 400f);
                    }
				}
            });

        }
    }
}
