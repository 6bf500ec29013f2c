/*
 * Wires the bag's prop detail panel into the UI hub: a factory builds its binder, three
 * notifications are routed to it, and five button actions forward to the binder found by instance
 * ID. Sell and use replies refresh every open binder of this panel only when the error code is
 * zero, while the close notification shuts the panel by type. The add and remove methods name the
 * same three handlers, so each handler registered here is also removed.
 */
using UnityEngine;
using WelriLix.Module.UI;
using System.Collections.Generic;
using UnityEngine.UI;

namespace WelriLix.Business.UI
{
	public sealed partial class UIHandler
	{

        /// <summary>
        /// Ui data for DetailProp_Bag panel binder entry.
        /// </summary>
        /// <returns>The UI data4 DetailProp_Bag.</returns>
        [UIBinderAtt(UIPanelType.DetailProp_Bag)]
        public UIBinder GetUIData4DetailProp_Bag(int instanceID)
        {
            // Each call builds a new binder for the given instance, and 305 is passed through
            // unchanged with it.
            return new UIBinderDetailProp_Bag(305, instanceID);
        }

        #region DetailProp_Bag Databinding

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_DetailProp_Bag()
        {
            // The close notification carries no payload, unlike the two server replies below,
            // which each carry an int error code.
            UINotifyMgr.Register(ClosePropsDetailUI, "CloseUI_PropsDetail");
            UINotifyMgr.Register<int>(RepSellProps_DetailProp_Bag, "Server_SellItem");
			UINotifyMgr.Register<int>(RepOpenChest_DetailProp_Bag, "Server_UseItem");

        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_DetailProp_Bag()
        {
            UINotifyMgr.Remove(ClosePropsDetailUI);
            UINotifyMgr.Remove<int>(RepSellProps_DetailProp_Bag);
			UINotifyMgr.Remove<int>(RepOpenChest_DetailProp_Bag);
        }

        public void RepSellProps_DetailProp_Bag(int errCode)
        {
            if (errCode == 0)
            {
                // A nonzero code reaches no binder, so a failed sale leaves every open detail
                // panel as it was.
                UIHub.instance.GetBinders<UIBinderDetailProp_Bag>(UIPanelType.DetailProp_Bag).ForEach(i =>
                    {
                        i.RepSellProps();
                    });
                
            }
        }

        public void RepOpenChest_DetailProp_Bag(int errCode)
        {
            if (errCode == 0)
            {
				UIHub.instance.GetBinders<UIBinderDetailProp_Bag>(UIPanelType.DetailProp_Bag).ForEach(i =>
					{
						i.RepUseItem();
					});
            }
        }

        public void ClosePropsDetailUI()
        {
            UIHub.instance.CloseUI(UIPanelType.DetailProp_Bag);
        }

        #endregion


        #region Button Click Function

        [UIActionAtt(1, UIPanelType.DetailProp_Bag)]
        public void ClickCloseDetailProp_Bag(params object[] arr)
        {
            // Button actions receive the panel instance ID as their first argument; the cast
            // throws if arr is empty or holds a non-int there.
            UIHub.instance.GetBinder<UIBinderDetailProp_Bag>((int)arr[0]).OnBtnClose();
        }
		[UIActionAtt(2, UIPanelType.DetailProp_Bag)]
        public void Sell1_DetailProp_Bag(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderDetailProp_Bag>((int)arr[0]).OnSellButton();
        }
        /// <summary>
        /// Actions 2 and 3 lead to the same sell handler, just as actions 4 and 5 both lead to
        /// OnUseButton.
        /// </summary>
        [UIActionAtt(3, UIPanelType.DetailProp_Bag)]
        public void Sell2_DetailProp_Bag(params object[] arr)
        {
			UIHub.instance.GetBinder<UIBinderDetailProp_Bag>((int)arr[0]).OnSellButton();
        }

		[UIActionAtt(4, UIPanelType.DetailProp_Bag)]
        public void ClickUseButton(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderDetailProp_Bag>((int)arr[0]).OnUseButton();
        }

        [UIActionAtt(5, UIPanelType.DetailProp_Bag)]
        public void ClickUseButton2(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderDetailProp_Bag>((int)arr[0]).OnUseButton();
        }

        #endregion
    }

}
