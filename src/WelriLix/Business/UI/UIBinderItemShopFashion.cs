/*
 * Fills one fashion item cell in a shop list priced in SpreadPoint currency, and handles buying,
 * equipping and opening its detail panel. OnStart takes the spread_shop_config passed in and
 * creates an item from its itemid for display data. It also looks up the matching dress_config,
 * which Dresson later uses. The detail button hands the config to UIBinderItemShopFashionDetail
 * through TD.obj.
 */
using UnityEngine;
using GameSystem.ItemSystem;
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using GameSystem;
using WelriLix.Business.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderItemShopFashion : UIBinder
    {
        public UIBinderItemShopFashion(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        //记录list中的数据
        spread_shop_config config;
        dress_config dress;

        /// <summary>
        /// Backing field for _Img_Quality; the setter also pushes the matching quality image to
        /// image slot 1.
        /// </summary>
        GameSystem.ItemSystem.ItemQualityType _Quality;
        GameSystem.ItemSystem.ItemQualityType _Img_Quality
        {
            get { return _Quality; }
            set
            {
                _Quality = value;
                onUpdateImg.Invoke(1, UIFeatureCommon.GetQualityImg(_Quality));
            }
        }

        string _Img_Icon { set { onUpdateImg.Invoke(2, value); } }

        /// <summary>
        /// A null or empty name hides image slot 9; any other name sets the image and shows the
        /// slot.
        /// </summary>
        string _Img_IconOverlay
        {
            set
            {
                if (value != null && value != string.Empty)
                {
                    onUpdateImg.Invoke(9, value);
                    onUpdateState_ShowOrHide(9,true);
                }
                else
                {
                    onUpdateState_ShowOrHide(9,false);
                }
            }
        }

        string _name { set { onUpdateTxt.Invoke(3, value); } }
        string _desc { set { onUpdateTxt.Invoke(4, value); } }
        string _Text_Cost { set { onUpdateTxt.Invoke(5, value); } }

        public override void OnStart(object info)
        {
            base.OnStart(info);
            config = info as spread_shop_config;
            Item itemInstance = ItemManager.Instance.CreateItem(config.itemid);
            // Linear scan over all dress configs: if several share the id, the last one enumerated
            // wins, and if none match, dress keeps its earlier value.
            foreach (var dressConfig in PrototypeStorage.Instance.dict_dress_config.Values)
            {
                if (dressConfig.id == config.itemid)
                {
                    dress = dressConfig;
                }
            }
            // All three states are hidden first so that only the inventory check below decides
            // what shows.
            onUpdateState.Invoke(6, UIStateType.Hide);//已拥有tips隐藏
            onUpdateState.Invoke(7, UIStateType.Hide);//装备状态隐藏tips
            onUpdateState.Invoke(8, UIStateType.Hide);//购买按钮隐藏
            _Img_Quality = itemInstance.Quality.QualityType;
            _Img_Icon = itemInstance.Icon.name;
            _Img_IconOverlay = itemInstance.IconOverlayName;
            _name = itemInstance.Name;
            _desc = itemInstance.Description;
            _Text_Cost = config.price.ToString() + string.Empty;
            //已拥有提示
            if (InventoryManager.Instance.GetItemCountByProtoId(config.itemid) == 0)
            {
                onUpdateState.Invoke(6, UIStateType.Show);
                onUpdateState.Invoke(8, UIStateType.Show);
            }
            //是否装备
            else if (!InventoryManager.Instance.IsDressEquiped(config.itemid))
            {
                onUpdateState.Invoke(7, UIStateType.Show);
            }
        }
        //购买
        public void BtnBuy()
        {
            // The balance is checked before anything is sent; an insufficient balance shows
            // message 4403 in a tip, with 400 passed alongside, instead of buying.
            if (CurrencyManager.Instance.GetCurrency(CurrencyType.SpreadPoint).Value >= config.price)
            {
                Protocol_utility.ShopBuyDress(config.id);
            }
            else
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4403),400);
            }
            
        }
        //装备
        public void Dresson()
        {
            // Uses the dress found by the scan in OnStart.
            Protocol_character.EquipDressWear(dress.dress_part, dress.id);
        }
        //选择pack里的detail物品，储存数据给detail并显示detail panel
        public void ShowDetail()
        {
            // Stored under the key that UIBinderItemShopFashionDetail.OnStart reads, before the
            // panel is loaded.
            TD.obj["ShowDetail_ItemShopFashionDetail"] = config;
            UIHub.instance.LoadUI(UIPanelType.ItemShopFashionDetail);
        }
        
    }
}
