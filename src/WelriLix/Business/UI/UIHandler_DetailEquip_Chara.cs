/*
 * Drives the DetailEquip_Chara_S equipment detail panel with a binder factory, five notification
 * handlers and five button actions. Server results for wearing gear and for using or removing
 * jewels, plus the jewel-slot notification, arrive as int error codes. A zero code refreshes every
 * open detail binder or, for a wear result, closes the panel. A nonzero code is ignored. Action 1
 * closes through the binder, and actions 2 to 5 close this instance by id and then open another
 * equipment panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GameSystem;
using WelriLix.Module.UI;
using WelriLix;
using WelriLix.Business.UI;


namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        /// <summary>
        /// ui数据获取
        /// </summary>
        /// <param name="instanceID">打开的instanceID</param>
        /// <returns>UI数据encode</returns>
        [UIBinderAtt(UIPanelType.DetailEquip_Chara_S)]
        public UIBinder GetUIData4DetailEquip_Chara(int instanceID)
        {
            return new UIBinderDetailEquip_Chara(563, instanceID);
        }

        /// <summary>
        /// 通用中间人设计模式定义，此方法为注册事件至中间人方法
        /// </summary>
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_DetailEquip_Chara()
        {
            // A successful wear result closes the detail panel rather than refreshing it.
            UINotifyMgr.Register<int>(Succ_EquipSlotWear_DetailEquip_Chara, "Server_EquipSlotWear");
            // This notification carries no payload, so the non-generic Register is used. It always
            // triggers a full detail refresh with no error check.
            UINotifyMgr.Register(UpdateDetailEquip_Chara_DetailEquip_Chara, "UpdateUI_DetailEquip_Chara");
            // Adding a jewel slot goes through JewelChanged1, which does the full detail refresh,
            // not the jewel-only update.
            UINotifyMgr.Register<int>(JewelChanged1_DetailEquip_Chara, "UI_EquipSlotAddJewelSlot");
            // Using a jewel here and removing one on the next line both end in
            // UpdateEquipmentByJewelChange through JewelChanged3.
            UINotifyMgr.Register<int>(JewelChanged2_DetailEquip_Chara, "Server_EquipSlotUseJewel");
            UINotifyMgr.Register<int>(JewelChanged3_DetailEquip_Chara, "Server_EquipSlotRemoveJewel");
        }

        /// <summary>
        /// 通用中间人设计模式定义，此方法为卸载至中间人事件方法
        /// </summary>
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_DetailEquip_Chara()
        {
            // Each Remove mirrors one Register above. The int handlers use Remove<int>, and the
            // payload-less refresh uses the plain form.
            UINotifyMgr.Remove<int>(Succ_EquipSlotWear_DetailEquip_Chara);
            UINotifyMgr.Remove(UpdateDetailEquip_Chara_DetailEquip_Chara);
            UINotifyMgr.Remove<int>(JewelChanged1_DetailEquip_Chara);
            UINotifyMgr.Remove<int>(JewelChanged2_DetailEquip_Chara);
            UINotifyMgr.Remove<int>(JewelChanged3_DetailEquip_Chara);
        }
        
        /// <summary>
        /// 宝石更新
        /// </summary>
        /// <param name="errorCode">错误代码</param>
        public void JewelChanged3_DetailEquip_Chara(int errorCode)
        {
            // Only zero counts as success. Any other code leaves the open detail panels as they
            // are.
            if (errorCode == 0)
            {
                // GetBinders is asked for every binder of this panel type, so each open detail
                // panel of the type is updated in turn.
                UIHub.instance.GetBinders<UIBinderDetailEquip_Chara>(UIPanelType.DetailEquip_Chara_S).ForEach(i =>
                {
                    i.UpdateEquipmentByJewelChange();
                });
            }
        }

        /// <summary>
        /// 宝石更新
        /// </summary>
        /// <param name="errorCode">错误代码</param>
        public void JewelChanged2_DetailEquip_Chara(int errorCode)
        {
            // Used jewels share the removed-jewel path. A code 0 from "Server_EquipSlotUseJewel"
            // ends in UpdateEquipmentByJewelChange on each binder, while a code of 3 changes
            // nothing.
            JewelChanged3_DetailEquip_Chara(errorCode);
        }

        /// <summary>
        /// 宝石更新
        /// </summary>
        /// <param name="errorCode">错误代码</param>
        public void JewelChanged1_DetailEquip_Chara(int errorCode)
        {
            // Same zero check as the other jewel handlers. A nonzero code skips the refresh.
            if (errorCode == 0)
            {
                // Reuses the same full refresh that the "UpdateUI_DetailEquip_Chara" notification
                // triggers.
                UpdateDetailEquip_Chara_DetailEquip_Chara();
            }
        }

        /// <summary>
        /// 刷新装备详情
        /// </summary>
        private void UpdateDetailEquip_Chara_DetailEquip_Chara()
        {
            // Shared by that notification and by JewelChanged1. It has no error check of its own,
            // so every call refreshes all open detail binders.
            UIHub.instance.GetBinders<UIBinderDetailEquip_Chara>(UIPanelType.DetailEquip_Chara_S).ForEach(i =>
            {
                i.UpdateEquipmentDetail();
            });
        }

        /// <summary>
        /// 装备成功后关闭界面
        /// </summary>
        /// <param name="ErrorCode">错误代码</param>
        private void Succ_EquipSlotWear_DetailEquip_Chara(int ErrorCode)
        {
            // The parameter here is named ErrorCode, but the rule is the same: only 0 acts.
            if (ErrorCode == 0)
            {
                // Closes by panel type, not by the instanceID that the button actions use.
                UIHub.instance.CloseUI(UIPanelType.DetailEquip_Chara_S);
            }
        }

        /// <summary>
        /// 关闭装备详情
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(1, UIPanelType.DetailEquip_Chara_S)]
        public void ClickClose_DetailEquip_Chara(params object[] arr)
        {
            // arr[0] is the instanceID, and closing is left to that instance's binder.
            UIHub.instance.GetBinder<UIBinderDetailEquip_Chara>((int)arr[0]).OnBtnClose();
        }

        /// <summary>
        /// 替换装备
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(2, UIPanelType.DetailEquip_Chara_S)]
        public void Click_ReplaceEquipment(params object[] arr)
        {
            // The detail instance is closed first, then EquipSelect_Chara is loaded with a null
            // argument.
            UIHub.instance.CloseUI((int)arr[0]);
            UIHub.instance.LoadUI(UIPanelType.EquipSelect_Chara, null);
        }

        /// <summary>
        /// 装备升级
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(3, UIPanelType.DetailEquip_Chara_S)]
        public void Click_EquipmentLevelUp(params object[] arr)
        {
            // The same close-then-open sequence as action 2, leading to EquipLvUp.
            UIHub.instance.CloseUI((int)arr[0]);
            UIHub.instance.LoadUI(UIPanelType.EquipLvUp, null);
        }

        /// <summary>
        /// 装备进阶
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(5, UIPanelType.DetailEquip_Chara_S)]
        public void SectionUp_EquipmentLevelUp(params object[] arr)
        {
            // This is action index 5, since the jewel button below holds 4. It opens
            // EquipLvSectionUp after closing this instance.
            UIHub.instance.CloseUI((int)arr[0]);
            UIHub.instance.LoadUI(UIPanelType.EquipLvSectionUp, null);
        }
        
        /// <summary>
        /// 装备宝石面板
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(4, UIPanelType.DetailEquip_Chara_S)]
        public void Click_EquipmentJewel(params object[] arr)
        {
            // Action 4 closes this instance by id and opens JewelInlay with a null argument.
            UIHub.instance.CloseUI((int)arr[0]);
            UIHub.instance.LoadUI(UIPanelType.JewelInlay, null);
        }
    }
}
