using System;
using System.Collections.Generic;
using WelriLix.Module.UI;
using UnityEngine;

namespace WelriLix.Business.UI
{
	public sealed partial class UIHandler
	{
	    /// <summary>
	    /// Ui data for PropSell panel binder entry.
	    /// </summary>
	    /// <returns>The UI data4 PropSell.</returns>
	    [UIBinderAtt(UIPanelType.PropSell)]
        public UIBinder GetUIData4SellInventoryProps(int instanceID)
	    {
            // Panel for choosing how many of an item to sell.
            return new UIBinderPropSell(306, instanceID);
	    }

	    #region Inventory Databinding

	    /// <summary>
	    /// Registers the delegates of prop sell events.
	    /// </summary>
	    [Events4NotifyAtt(true)]
        public void AddNotifyEvts_SellInventoryProps()
	    {
            // The panel is closed only by this named event or its close button; it has no server
            // result handler of its own.
            UINotifyMgr.Register(CloseSellPropUI, "CloseUI_SellInventoryProps");
	    }

	    /// <summary>
	    /// Removes the delegates of prop sell events.
	    /// </summary>
	   [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_SellInventoryProps()
	    {
            UINotifyMgr.Remove(CloseSellPropUI);
	    }

	    public void CloseSellPropUI()
	    {
            UIHub.instance.CloseUI(UIPanelType.PropSell);
	    }


		#endregion

		#region Button Click Function

	    /// <summary>
	    /// Closes the prop sell panel.
	    /// <param name="arr">Array of parameters.</param>
		/// </summary>
	    [UIActionAtt(1, UIPanelType.PropSell)]
        public void ClickCloseSellInventoryProps(params object[] arr)
	    {
            UIHub.instance.GetBinder<UIBinderPropSell>((int)arr[0]).OnBtnClose();
	    }

	    /// <summary>
	    /// Clicks the sell button.
	    /// <param name="arr">Array of parameters.</param>
		/// </summary>
	    [UIActionAtt(2, UIPanelType.PropSell)]
        public void OnSellButton_PropSell(params object[] arr)
	    {
            UIHub.instance.GetBinder<UIBinderPropSell>((int)arr[0]).OnSellButton();
          }

	    /// <summary>
	    /// The min and max buttons move the sell count to its limits; the binder sets the range.
	    /// </summary>
	    [UIActionAtt(3, UIPanelType.PropSell)]
        public void OnSetSellCountMinButton(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderPropSell>((int)arr[0]).OnSetSellCountMinButton();
        }

	    [UIActionAtt(4, UIPanelType.PropSell)]
        public void OnSetSellCountMaxButton(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderPropSell>((int)arr[0]).OnSetSellCountMaxButton();
        }

	    /// <summary>
	    /// arr[0] is the slider value boxed as float and arr[1] is the instance ID; a boxed double
	    /// or int would make the cast throw.
	    /// </summary>
	    [UIActionAtt(5, UIPanelType.PropSell)]
        public void SellSliderChanged(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderPropSell>((int)arr[1]).OnSellCountChange((float)arr[0]);
        }
        #endregion
	}
}
