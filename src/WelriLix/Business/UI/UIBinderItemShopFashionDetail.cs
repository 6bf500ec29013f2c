/*
 * Shows the detail panel for a fashion item chosen in the shop list, reading its
 * spread_shop_config from TD.obj and offering buy and equip actions. ReBtnBuy and ReDresson hide
 * the buy and equip states that OnStart shows. Closing the panel asks each open RMBShop binder to
 * run Changehonor.
 */
using UnityEngine;
using GameSystem.ItemSystem;
using GameSystem;
using WelriLix.Module.UI;
using WelriLix.Module.Data;


namespace WelriLix.Business.UI
{
    public class UIBinderItemShopFashionDetail : UIBinder
    {
        public UIBinderItemShopFashionDetail(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        spread_shop_config spread;
        dress_config dress;
        string text_name { set { onUpdateTxt.Invoke(1, value); } }
        string img_icon { set { onUpdateImg.Invoke(2, value); } }
        string text_price { set { onUpdateTxt.Invoke(3, value); } }
        public override void OnStart()
        {
            base.OnStart();
            // If the key is missing, spread keeps its previous value.
            if (TD.obj.ContainsKey("ShowDetail_ItemShopFashionDetail"))
            {
               spread = (spread_shop_config)TD.obj["ShowDetail_ItemShopFashionDetail"];
            }
            // Same scan as in the list cell: the last matching dress_config wins.
            foreach (var dressConfig in PrototypeStorage.Instance.dict_dress_config.Values)
            {
                if (dressConfig.id == spread.itemid)
                {
                    dress = dressConfig;
                }
            }
            onUpdateState.Invoke(4, UIStateType.Show);
            onUpdateState.Invoke(5, UIStateType.Show);
            // The name comes from a freshly created item for spread.itemid.
            text_name = ItemManager.Instance.CreateItem(spread.itemid).Name;
            text_price = spread.price.ToString();
        }

        //返回
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
            // Every RMBShop binder refreshes through Changehonor after this panel closes.
            UIHub.instance.GetBinders<UIBinderRMBShop>(UIPanelType.RMBShop).ForEach((i) =>
            {
                i.Changehonor();
            });
        }
        public void BtnBuy()
        {
            // Unlike the list cell, a short balance here sends nothing and shows no tip.
            if (CurrencyManager.Instance.GetCurrency(CurrencyType.SpreadPoint).Value >= spread.price)
            {
                Protocol_utility.ShopBuyDress(spread.id);
            }
        }
        public void ReBtnBuy()
        {
            onUpdateState.Invoke(4, UIStateType.Hide);
        }
        public void Dresson()
        {
            Protocol_character.EquipDressWear(dress.dress_part, dress.id);//dress是在detail的OnStart的foreach中配置
        }
        public void ReDresson()
        {
            onUpdateState.Invoke(5, UIStateType.Hide);
        }
    }
}
