/*
 * Mirrors the detail panel handlers for the DetailEquip_Chara_S_White panel type. It uses the same
 * five notification names, the same zero-code rules and the same button targets, but each handler
 * only touches binders of type UIBinderDetailEquip_Chara_S_White. Both this handler set and the
 * plain detail set register on identical notification names. So one server result reaches both,
 * and each then acts only on its own panel type. The add and remove hooks must be paired so all
 * five subscriptions are undone.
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
        [UIBinderAtt(UIPanelType.DetailEquip_Chara_S_White)]
        public UIBinder GetUIData4DetailEquip_Chara_S_White(int instanceID)
        {
            // A fresh White-variant binder is returned per call, with its own fixed number and the
            // opening instanceID.
            return new UIBinderDetailEquip_Chara_S_White(576, instanceID);
        }

        /// <summary>
        /// 通用中间人设计模式定义，此方法为注册事件至中间人方法
        /// </summary>
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_DetailEquip_Chara_S_White()
        {
            // Wear success closes the White panel, exactly as the plain detail handler closes its
            // own type.
            UINotifyMgr.Register<int>(Succ_EquipSlotWear_DetailEquip_Chara_S_White, "Server_EquipSlotWear");
            // This handler listens to "UpdateUI_DetailEquip_Chara", the same name the plain detail
            // panel uses; there is no White-specific refresh notification.
            UINotifyMgr.Register(UpdateDetailEquip_Chara_S_White_DetailEquip_Chara_S_White, "UpdateUI_DetailEquip_Chara");
            // Slot additions take the full-refresh route through
            // JewelChanged1_DetailEquip_Chara_S_White.
            UINotifyMgr.Register<int>(JewelChanged1_DetailEquip_Chara_S_White, "UI_EquipSlotAddJewelSlot");
            // Use here and remove on the next line both funnel into
            // JewelChanged3_DetailEquip_Chara_S_White.
            UINotifyMgr.Register<int>(JewelChanged2_DetailEquip_Chara_S_White, "Server_EquipSlotUseJewel");
            UINotifyMgr.Register<int>(JewelChanged3_DetailEquip_Chara_S_White, "Server_EquipSlotRemoveJewel");
        }

        /// <summary>
        /// 通用中间人设计模式定义，此方法为卸载至中间人事件方法
        /// </summary>
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_DetailEquip_Chara_S_White()
        {
            // The removal list pairs one-to-one with the registrations, with matching generic and
            // non-generic forms.
            UINotifyMgr.Remove<int>(Succ_EquipSlotWear_DetailEquip_Chara_S_White);
            UINotifyMgr.Remove(UpdateDetailEquip_Chara_S_White_DetailEquip_Chara_S_White);
            UINotifyMgr.Remove<int>(JewelChanged1_DetailEquip_Chara_S_White);
            UINotifyMgr.Remove<int>(JewelChanged2_DetailEquip_Chara_S_White);
            UINotifyMgr.Remove<int>(JewelChanged3_DetailEquip_Chara_S_White);
        }

        /// <summary>
        /// 宝石更新
        /// </summary>
        /// <param name="errorCode">错误代码</param>
        public void JewelChanged3_DetailEquip_Chara_S_White(int errorCode)
        {
            // Nonzero codes are dropped silently; only 0 updates the binders.
            if (errorCode == 0)
            {
                // The query uses the White binder type and the White panel type together, so plain
                // detail panels are not touched here.
                UIHub.instance.GetBinders<UIBinderDetailEquip_Chara_S_White>(UIPanelType.DetailEquip_Chara_S_White).ForEach(i =>
                {
                    // Only the jewel-related part of the detail is updated on this path, not the
                    // whole detail.
                    i.UpdateEquipmentByJewelChange();
                });
            }
        }

        /// <summary>
        /// 宝石更新
        /// </summary>
        /// <param name="errorCode">错误代码</param>
        public void JewelChanged2_DetailEquip_Chara_S_White(int errorCode)
        {
            // Delegates unchanged. For example, error code 0 from a jewel use reaches
            // UpdateEquipmentByJewelChange, and any other code stops at the check in
            // JewelChanged3.
            JewelChanged3_DetailEquip_Chara_S_White(errorCode);
        }

        /// <summary>
        /// 宝石更新
        /// </summary>
        /// <param name="errorCode">错误代码</param>
        public void JewelChanged1_DetailEquip_Chara_S_White(int errorCode)
        {
            // The zero check gates the full refresh below.
            if (errorCode == 0)
            {
                // The same full refresh that the shared "UpdateUI_DetailEquip_Chara" notification
                // runs.
                UpdateDetailEquip_Chara_S_White_DetailEquip_Chara_S_White();
            }
        }

        /// <summary>
        /// 刷新装备详情
        /// </summary>
        private void UpdateDetailEquip_Chara_S_White_DetailEquip_Chara_S_White()
        {
            // Runs with no error check whenever called, for every open White detail binder.
            UIHub.instance.GetBinders<UIBinderDetailEquip_Chara_S_White>(UIPanelType.DetailEquip_Chara_S_White).ForEach(i =>
            {
                // A full detail update, the same call the plain variant makes on its own binders.
                i.UpdateEquipmentDetail();
            });
        }

        /// <summary>
        /// 装备成功后关闭界面
        /// </summary>
        /// <param name="ErrorCode">错误代码</param>
        private void Succ_EquipSlotWear_DetailEquip_Chara_S_White(int ErrorCode)
        {
            // Only a zero code closes the panel. A failed wear leaves it open.
            if (ErrorCode == 0)
            {
                // Closes by the White panel type, not by instanceID.
                UIHub.instance.CloseUI(UIPanelType.DetailEquip_Chara_S_White);
            }
        }

        /// <summary>
        /// 关闭装备详情
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(1, UIPanelType.DetailEquip_Chara_S_White)]
        public void ClickClose_DetailEquip_Chara_S_White(params object[] arr)
        {
            // The White binder for instance arr[0] handles its own closing.
            UIHub.instance.GetBinder<UIBinderDetailEquip_Chara_S_White>((int)arr[0]).OnBtnClose();
        }

        /// <summary>
        /// 替换装备
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(2, UIPanelType.DetailEquip_Chara_S_White)]
        public void Click_ReplaceEquipment_White(params object[] arr)
        {
            // Closes this White instance by id and then loads EquipSelect_Chara, the same target
            // as the plain variant.
            UIHub.instance.CloseUI((int)arr[0]);
            UIHub.instance.LoadUI(UIPanelType.EquipSelect_Chara, null);
        }

        /// <summary>
        /// 装备升级
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(3, UIPanelType.DetailEquip_Chara_S_White)]
        public void Click_EquipmentLevelUp_White(params object[] arr)
        {
            // Closes this White instance by id and then opens EquipLvUp with a null argument.
            UIHub.instance.CloseUI((int)arr[0]);
            UIHub.instance.LoadUI(UIPanelType.EquipLvUp, null);
        }

        /// <summary>
        /// 装备进阶
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(5, UIPanelType.DetailEquip_Chara_S_White)]
        public void SectionUp_EquipmentLevelUp_White(params object[] arr)
        {
            // Action 5 again, matching the plain variant's numbering, leads to EquipLvSectionUp.
            UIHub.instance.CloseUI((int)arr[0]);
            UIHub.instance.LoadUI(UIPanelType.EquipLvSectionUp, null);
        }

        /// <summary>
        /// 装备宝石面板
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(4, UIPanelType.DetailEquip_Chara_S_White)]
        public void Click_EquipmentJewel_White(params object[] arr)
        {
            // Action 4 leads to JewelInlay after this instance is closed.
            UIHub.instance.CloseUI((int)arr[0]);
            UIHub.instance.LoadUI(UIPanelType.JewelInlay, null);
        }
    }
}
