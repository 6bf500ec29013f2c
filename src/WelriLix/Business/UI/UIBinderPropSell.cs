/*
 * Lets the player pick how many of a stacked prop to sell. It reads the same TD.obj
 * "InventoryPropsItem" entry as the detail panel. The chosen count and unit price are kept in
 * UIBinderDetailProp_Bag's static fields, so RepSellProps there computes its total from values set
 * here. The slider in slot 8 spans 1 to the stack size, and OnSellCountChange floors the slider
 * value into the count and recomputes the total. OnSellButton sends the prop id with the current
 * count.
 */
using UnityEngine;
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.UI;
using WelriLix.Util;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
    public class UIBinderPropSell : UIBinder
    {
        private Item prop;

        public UIBinderPropSell(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        private string _propsIcon { set { onUpdateImg(1, value); } }
        private string _propsIconOverlay
        {
            set
            {
                if (value != null && value != string.Empty)
                {
                    onUpdateState_ShowOrHide.Invoke(15, true);
                    this.onUpdateImg(15, value);
                }
                else
                {
                    onUpdateState_ShowOrHide.Invoke(15, false);
                }
            }
        }
        private string _propsName { set { onUpdateTxt(3, value); } }
        private string _propsDesc { set { onUpdateTxt(4, value); } }
        /// <summary>
        /// Reads and writes the shared static. Setting it also shows "count/stack", for example
        /// "3/10".
        /// </summary>
        private int _propsSellCount
        {
            get { return UIBinderDetailProp_Bag.sellCount; }
            set
            {
                UIBinderDetailProp_Bag.sellCount = value;
                // prop must already be set, so this is only assigned after OnStart has loaded the
                // item.
                onUpdateTxt(5, UIBinderDetailProp_Bag.sellCount + "/" + prop.Stack);
            }
        }
        private float _sellCountSlide { set { onUpdateSlider(8, value); } }
        /// <summary>
        /// Writes UIBinderDetailProp_Bag.pricePerSell, so the later total message uses this unit
        /// price.
        /// </summary>
        private int _propsPrice
        {
            get { return UIBinderDetailProp_Bag.pricePerSell; }
            set
            {
                UIBinderDetailProp_Bag.pricePerSell = value;
                onUpdateTxt(6, value.ToString());
            }
        }
        /// <summary>
        /// Formats the total with UIFeatureCommon.GetAmountStyle. It is written only in OnStart and
        /// OnSellCountChange.
        /// </summary>
        private int _allPrice { set { onUpdateTxt(7, UIFeatureCommon.GetAmountStyle(value)); } }


        public override void OnStart()
        {
            base.OnStart();
            onUpdateTxt(11, DataParserHelper.getMessage(4549));
            onUpdateTxt(10, DataParserHelper.getMessage(4550));
            onUpdateName(14, DataParserHelper.getMessage(4547));
            onUpdateTxt(12, DataParserHelper.getMessage(4553));
            onUpdateTxt(13, DataParserHelper.getMessage(4554));
            prop = (Item)TD.obj["InventoryPropsItem"];
            this.onUpdateImg(2, UIFeatureCommon.GetQualityImg(prop.Quality.QualityType));
            this.onUpdateColor(3, UIFeatureCommon.GetQualityColor(prop.Quality.QualityType));
            _propsIcon = prop.IconName;
            _propsIconOverlay = prop.IconOverlayName;
            // Slot 9 is hidden first and shown only for a stack of more than one.
            onUpdateState(9, UIStateType.Hide);
            if (prop.Stack > 1)
            {
                onUpdateState(9, UIStateType.Show);
            }
            _propsName = prop.Name;
            _propsDesc = PrototypeStorage.Instance.dict_item_config[prop.Id].description;
            _propsSellCount = 1;
            _propsPrice = prop.ItemValue;
            // The total starts at one unit's price to match the initial count of 1.
            _allPrice = prop.ItemValue;
            // The maximum is passed before the minimum, giving a range of 1 to Stack.
            onUpdateSliderMaxAndMinValue(8, prop.Stack, 1);
            // Resets the count to 1 and the slider to 0. The total text is left as set above.
            OnSetSellCountMinButton();
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        public void OnSellButton()
        {
            // Sends whatever count the shared static holds at the moment of the click.
            Protocol_character.SellItem(prop.Id, _propsSellCount);
        }

        public void OnSetSellCountMinButton()
        {
            _propsSellCount = 1;
            _sellCountSlide = 0;
        }

        public void OnSetSellCountMaxButton()
        {
            // Sets both the count and the slider to the full stack. The total text is not written
            // here.
            _propsSellCount = prop.Stack;
            _sellCountSlide = prop.Stack;
        }

        public void OnSellCountChange(float percent)
        {
            // The slider value is floored. For example, 3.7 becomes 3, and at a unit price of 25
            // the total is 75.
            int newVal = Mathf.FloorToInt(percent);
            _propsSellCount = newVal;
            _allPrice = newVal * prop.ItemValue;
        }
    }
}
