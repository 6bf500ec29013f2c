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
        /// Ui data for InventoryEquipDetail panel binder entry.
        /// </summary>
        /// <returns>UI data for InventoryEquipDetail panel.</returns>
        [UIBinderAtt(UIPanelType.DetailEquip_Bag)]
        public UIBinder GetUIData4InventoryEquipDetail(int instanceID)
        {
            // Equip detail panel; it closes itself once the server confirms an equip.
            return new UIBinderInventoryEquipDetail(304, instanceID);
        }

        /// <summary>
        /// Adds the notify evts_ inventory equip detail.
        /// </summary>
        #region InventoryEquipDetail Databinding

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_InventoryEquipDetail()
        {            
            // The bag and melting shop also listen to this event, so one equip result updates all
            // three panels.
            UINotifyMgr.Register<int>(SuccEquip_InventoryEquipDetail, "Server_EquipSlotWear");
        }

        /// <summary>
        /// Removes the notify evts_ inventory equip detail.
        /// </summary>
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_InventoryEquipDetail()
        {
            UINotifyMgr.Remove<int>(SuccEquip_InventoryEquipDetail);
        }

        /// <summary>
        /// Closes every equip detail panel by type, not just the one that sent the request.
        /// </summary>
        public void SuccEquip_InventoryEquipDetail(int errorCode)
        {
            if (errorCode == 0)
            {
                UIHub.instance.CloseUI(UIPanelType.DetailEquip_Bag);
            }
        }

        #endregion

        #region Button Click Function
        /// <summary>
        /// Closes the inventory equip detail.
        /// <param name="arr">Array of parameter.</param>
        /// </summary>
        [UIActionAtt(1, UIPanelType.DetailEquip_Bag)]
        public void ClosInventoryEquipDetail(params object[] arr)
        {
            // The null check lets a click on a panel that is already closed do nothing instead of
            // throwing.
            if (UIHub.instance.GetBinder<UIBinderInventoryEquipDetail>((int)arr[0]) != null)
            {
                UIHub.instance.GetBinder<UIBinderInventoryEquipDetail>((int)arr[0]).OnBtnClose();
            }
        }

        #endregion
}
}
