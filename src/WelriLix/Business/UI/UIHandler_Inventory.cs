/*
 * Connects the bag main panel to inventory notifications and button actions. Three payload-free
 * notifications all funnel into UpdateList_Bag, which tells every open bag binder to rebuild its
 * list. Three server replies carry an error code and act only on zero, refreshing jewel, equipment
 * or bag-size state. Button actions find one binder by the instance ID in the click arguments; the
 * tab action differs by carrying the tab index first and the instance ID second.
 */
using UnityEngine;
using WelriLix.Module.UI;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        /// <summary>
        /// Ui data for Inventory panel binder entry.
        /// </summary>
        /// <returns>The UI data4 Inventory.</returns>
        [UIBinderAtt(UIPanelType.BagMain)]
        public UIBinder GetUIData4Inventory(int instanceID)
        {
            // 302 goes to the binder constructor along with the instance ID, and each call yields
            // a new binder.
            return new UIBinderBagMain(302, instanceID);
        }

        #region Inventory Databinding

        /// <summary>
        /// Registers the delegates of inventory events.
        /// </summary>
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_Inventory()
        {
            // Three notification names share one refresh path, but each name is bound to its own
            // wrapper method, and Remove below takes only the method, with no name.
            UINotifyMgr.Register(UpdateList4_Bag, "game_inventory_updated");
            UINotifyMgr.Register(UpdateList_Bag, "UpdateUI_Inventory");
            UINotifyMgr.Register(UpdateList2_Bag, "Storage_my_item_info_arr");
            UINotifyMgr.Register<int>(UpdateList3_Bag, "Server_EquipSlotRemoveJewelPrototype");
            UINotifyMgr.Register<int>(RepEquipSlotWear_Bag, "Server_EquipSlotWear");
            UINotifyMgr.Register<int>(onExtendBagSuccess_Bag, "Server_BagExpand");
        }

        /// <summary>
        /// Removes the notify evts_ inventory.
        /// </summary>
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_Inventory()
        {
            UINotifyMgr.Remove(UpdateList4_Bag);
            UINotifyMgr.Remove(UpdateList_Bag);
            UINotifyMgr.Remove(UpdateList2_Bag);
            UINotifyMgr.Remove<int>(UpdateList3_Bag);
            UINotifyMgr.Remove<int>(RepEquipSlotWear_Bag);
            UINotifyMgr.Remove<int>(onExtendBagSuccess_Bag);
        }

        private void UpdateList_Bag()
        {
            UIHub.instance.GetBinders<UIBinderBagMain>(UIPanelType.BagMain).ForEach(i =>
            {
                    i.UpdateList();
            });
        }
        private void UpdateList4_Bag()
        {
            UpdateList_Bag();
        }

        private void UpdateList2_Bag()
        {
            UpdateList_Bag();
        }

		private void UpdateList3_Bag(int errorCode)
		{
			if (errorCode == 0)
			{
				// On success the changed attribute text is shown first, then all bag binders
				// refresh their jewel lists, then a second pass refreshes their equipped-jewel
				// lists.
				UIFeatureCommon.ShowModifiedAttributePairStrings();
                UIHub.instance.GetBinders<UIBinderBagMain>(UIPanelType.BagMain).ForEach(i =>
                    {
                        i.onUpdateJewelList();
                    });
                UIHub.instance.GetBinders<UIBinderBagMain>(UIPanelType.BagMain).ForEach(i =>
                    {
                        i.onUpdateEquipedJewelList();
                    });
			}
		}

        private void RepEquipSlotWear_Bag(int errorCode)
        {
            if (errorCode == 0)
            {
                // After a successful wear reply only the equipment list is refreshed.
                UIHub.instance.GetBinders<UIBinderBagMain>(UIPanelType.BagMain).ForEach(i =>
                    {
                        i.onUpdateEquipmentList();
                    });
            }
        }

        private void onExtendBagSuccess_Bag(int errorCode)
        {
            if (errorCode == 0)
            {
                UIHub.instance.GetBinders<UIBinderBagMain>(UIPanelType.BagMain).ForEach(i =>
                    {
                        i.onExtendBagSuccess();
                    });
            }
        }

        #endregion
        #region Button Click Function

        [UIActionAtt(1, UIPanelType.BagMain)]
        public void ClickCloseInventory(params object[] arr)
        {
            // The first click argument is the panel's instance ID, cast straight to int.
            UIHub.instance.GetBinder<UIBinderBagMain>((int)arr[0]).OnCloseInventoryButton();
        }

		[UIActionAtt(3, UIPanelType.BagMain)]
		public void ClickMeltingInventory(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderBagMain>((int)arr[0]).OnMeltinButton();
		}

        [UIActionAtt(2, UIPanelType.BagMain)]
        public void ClickExtendInventory(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderBagMain>((int)arr[0]).OnExtendInventoryButton();
        }

       
        /// <summary>
        /// Toggles the inventory click function.
        /// <paramref name="arr">Array of parameters to passed toggle.</paramref>
        /// </summary>
        [UIActionAtt(4, UIPanelType.BagMain)]
        public void Tab_Inventory(params object[] arr)
        {
			// For tab clicks the order is reversed: arr[0] is the tab index and arr[1] the
			// instance ID, so arr = {2, 17} selects tab 2 on binder 17.
			UIHub.instance.GetBinder<UIBinderBagMain>((int)arr[1]).SelectTab((int)arr[0]);
        }
        #endregion
    }
}
