/*
 * Shows the detail panel for the inventory prop stored in TD.obj under "InventoryPropsItem",
 * filling numbered image, text and state slots through the UIBinder update callbacks. OnStart sets
 * the fixed labels and then calls UpdatePropsDetail, which also caches the prop's item_config in
 * chest for OnUseButton. Selling goes through the static sellCount and pricePerSell fields.
 * OnSellButton sets them and either sells one item at once or opens the PropSell panel.
 * UIBinderPropSell changes them there, and RepSellProps multiplies them to show the earned amount.
 */
using System.Linq;
using GameSystem;
using GameSystem.ItemSystem;
using System.Collections.Generic;
using WelriLix.Module.UI;
using UnityEngine;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
    public class UIBinderDetailProp_Bag : UIBinder
    {
        /// <summary>
        /// Shared with UIBinderPropSell, which overwrites it as the player picks a quantity. It is
        /// reset to 1 on every OnSellButton.
        /// </summary>
        public static int sellCount;
        /// <summary>
        /// Unit price for the current sale, copied from the prop's ItemValue by OnSellButton and by
        /// UIBinderPropSell.OnStart.
        /// </summary>
        public static int pricePerSell;
        /// <summary>
        /// Config entry whose key equals the displayed prop's id. It is null until
        /// UpdatePropsDetail runs, and OnUseButton does nothing while it is null.
        /// </summary>
        private item_config chest;

        public UIBinderDetailProp_Bag(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        string propsIcon { set { this.onUpdateImg(8, value); } }
        string propsIconOverlay
        {
            set {
                // Both null and empty hide slot 17, so an item without an overlay never shows the
                // previous one.
                if (value != string.Empty && value != null)
                {
                    onUpdateState_ShowOrHide.Invoke(17, true);
                    this.onUpdateImg(17, value);
                }
                else
                {
                    onUpdateState_ShowOrHide.Invoke(17, false);
                }
            }
        }
        private string _propsName { set { onUpdateTxt(1, value); } }
        private string _propsDesc { set { onUpdateTxt(2, value); } }
        private string _propsCount { set { onUpdateTxt(3, value); } }
        private string _propsPrice { set { onUpdateTxt(4, value); } }
        /// <summary>
        /// Only slot 7 follows the value. Slot 6 is hidden in both branches.
        /// </summary>
        public bool _sellable
        {
            set
            {
                if (value)
                {
                    this.onUpdateState(7, UIStateType.Show);
                    this.onUpdateState(6, UIStateType.Hide);
                }
                else
                {
                    this.onUpdateState(7, UIStateType.Hide);
                    this.onUpdateState(6, UIStateType.Hide);
                }
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            onUpdateName(13, DataParserHelper.getMessage(4547));
            onUpdateName(14, DataParserHelper.getMessage(4547));
            onUpdateName(15, DataParserHelper.getMessage(4548));
            onUpdateName(16, DataParserHelper.getMessage(4548));
            onUpdateTxt(10, DataParserHelper.getMessage(4550));
            onUpdateTxt(11, DataParserHelper.getMessage(4549));
            onUpdateTxt(12, DataParserHelper.getMessage(4551));
            // Slot 5 starts hidden. UpdatePropsDetail shows it only for items of type 9.
            onUpdateState(5, UIStateType.Hide);
            UpdatePropsDetail();
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        public void OnUseButton()
        {
            // Uses one item of the configured id when a config entry was found.
            if(chest!= null)
            {
                Protocol_character.UseItem(chest.id, 1);
            }
        }

        public void OnSellButton()
        {
            Item prop = (Item)TD.obj["InventoryPropsItem"];
            // Reset before either branch, so a direct single sale leaves RepSellProps computing 1
            // × price. For example, ItemValue 30 gives 30.
            sellCount = 1;
            pricePerSell = prop.ItemValue;
            // Stacks of two or more let the PropSell panel choose the quantity. A stack of one is
            // sold straight away with count 1.
            if (prop.Stack > 1)
            {
                UIHub.instance.LoadUI(UIPanelType.PropSell);
            }
            else
            {
                Protocol_character.SellItem(prop.Id, 1);
            }
        }

        public void UpdatePropsDetail()
        {
            Item prop = (Item)TD.obj["InventoryPropsItem"];
            // Scans the config dictionary for the entry whose key is the prop's id and takes its
            // value, or the default if no key matches.
            chest = PrototypeStorage.Instance.dict_item_config.Where(i => i.Key == prop.Id).Select(i => i.Value).FirstOrDefault();
            // Type 9 shows slot 5 and hides both 6 and 7. Every other type decides slot 7 through
            // _sellable.
            if (chest.item_type == 9)
            {
                onUpdateState(5, UIStateType.Show);
                onUpdateState(6, UIStateType.Hide);
                onUpdateState(7, UIStateType.Hide);
            }
            else
            {
                // Only the presence of the "IsCheckInventory" key matters. Its value is not read.
                _sellable = TD.val.ContainsKey("IsCheckInventory");
                this.onUpdateImg(9, UIFeatureCommon.GetQualityImg(prop.Quality.QualityType));
                // This runs after _sellable, so a value of zero or below hides slot 7 even when
                // _sellable just showed it, and it also hides slot 10.
                if (prop.ItemValue <= 0)
                {
                    onUpdateState(7, UIStateType.Hide);
                    onUpdateState(10, UIStateType.Hide);
                }
            }
            this.propsIcon = prop.IconName;
            this.propsIconOverlay = prop.IconOverlayName;
            this.onUpdateColor(1, UIFeatureCommon.GetQualityColor(prop.Quality.QualityType));
            this._propsName = prop.Name;
            // Indexes the config dictionary directly by the prop id for the description, unlike
            // the scan above.
            this._propsDesc = PrototypeStorage.Instance.dict_item_config[prop.Id].description;
            this._propsCount = prop.Stack.ToString();
            // Only exactly -1 takes the first branch, which hides slot 10 and relabels slot 15
            // with the fixed text. Every other value, including 0, shows slot 10 and writes the
            // price.
            if (prop.ItemValue == -1)
            {
                onUpdateState_ShowOrHide.Invoke(10, false);
                onUpdateName(15, "使用");
            }
            else
            {
                onUpdateState_ShowOrHide.Invoke(10, true);
                this._propsPrice = prop.ItemValue.ToString();
            }
        }

        public void RepSellProps()
        {
            // The sell panel is told to close before the tip is shown and before this detail panel
            // is told to close.
            UINotifyMgr.Broadcast("CloseUI_SellInventoryProps");
            // The total is the product of the two statics. For example, sellCount 3 and
            // pricePerSell 25 append 75 to message 4355.
            string text = DataParserHelper.getMessage(4355) + (sellCount * pricePerSell).ToString();
            UIHudText_ValsChangeTip.instance.Show(text, 400f);
            UINotifyMgr.Broadcast("CloseUI_PropsDetail");
        }

        /// <summary>
        /// Closes this panel through OnBtnClose, so the base close logic runs before the UIHub
        /// close.
        /// </summary>
        public void RepUseItem()
        {
            OnBtnClose();
        }
    }
}
