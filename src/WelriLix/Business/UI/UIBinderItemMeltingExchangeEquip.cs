/*
 * Represents one entry in the melting exchange shop, built from the Goods passed to OnStart, whose
 * item is cast to Equipment. It shows the equipment in child slot 9 and marks slot 10 when
 * UIFeatureBag.isBetterEquip reports it better for its id and score. The cost shown and checked is
 * the first cost entry. The exchange button compares that cost with the Melting currency before
 * sending the buy request.
 */
using WelriLix.Module.UI;
using GameSystem.ItemSystem;
using GameSystem;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public class UIBinderItemMeltingExchangeEquip : UIBinder
    {
        private Goods goods;

        public UIBinderItemMeltingExchangeEquip(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        private string _meltingCost { set { onUpdateTxt(8, value); } }

        public override void OnStart(object ItemData)
        {
            base.OnStart(ItemData);
            onUpdateName(11, DataParserHelper.getMessage(4555));
            goods = (Goods)ItemData;
            Equipment equip = (Equipment)goods.item;
            bool isbetter = UIFeatureBag.isBetterEquip(equip.Id, equip.Score);
            onUpdateState_ShowOrHide.Invoke(10, isbetter);
            onUpdateSonItem(9, equip);
            // Only Costs[0] is shown. Any further cost entries are ignored here and in the button
            // check.
            _meltingCost = DataParserHelper.getMessage(4356) + goods.Cost.Costs[0].Value;
        }

        public void OnExchangeEquipButton()
        {
            // An equal amount is enough. For example, 50 held against a cost of 50 sends the buy
            // request. Otherwise a tip with message 4374 and the fail sound play.
            if (CurrencyManager.Instance.GetCurrency(CurrencyType.Melting).Value >= goods.Cost.Costs[0].Value)
            {
                Protocol_character.BuyMeltingShop(goods.Id);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_EQUIP_BUY);
            }
            else
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4374), 400f);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
        }
    }
}
