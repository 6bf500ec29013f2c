/*
 * Wires the equipment level-up panel. Action 1 closes it, and actions 2 and 3 ask the binder for a
 * single level-up or for levelling up to the top. Two server replies, level-up and upgrade, each
 * carry an error code. On zero, every open level-up binder runs the matching Rep method.
 * "Server_EquipSlotUpgrade" is also registered by the advance panel handlers, so a successful
 * upgrade refreshes this panel and, there, opens the celebration panel.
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
        [UIBinderAtt(UIPanelType.EquipLvUp)]
        public UIBinder GetUIData4EquipLvUp(int instanceID)
        {
            // A new level-up binder is returned for each opened instance.
            return new UIBinderEquipLvUp(558, instanceID);
        }

        /// <summary>
        /// 通用中间人设计模式定义，此方法为注册事件至中间人方法
        /// </summary>
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_EquipLvUp()
        {
            // The level-up reply maps to RepEquipSlotLevelup on the binders.
            UINotifyMgr.Register<int>(Levelup_EquipLvUp, "Server_EquipSlotLevelup");
            // The upgrade reply maps to RepEquipSlotUpgrade. It is shared with the
            // EquipLvSectionUp handlers.
            UINotifyMgr.Register<int>(Upgrade_EquipLvUp, "Server_EquipSlotUpgrade");
        }

        /// <summary>
        /// 通用中间人设计模式定义，此方法为卸载至中间人事件方法
        /// </summary>
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_EquipLvUp()
        {
            // Both subscriptions are removed with the same int type argument they were added with.
            UINotifyMgr.Remove<int>(Levelup_EquipLvUp);
            UINotifyMgr.Remove<int>(Upgrade_EquipLvUp);
        }

        /// <summary>
        /// 装备升级成功刷新
        /// </summary>
        /// <param name="errcode">错误代码</param>
        private void Levelup_EquipLvUp(int errcode)
        {
            // Only a zero code refreshes; failures change nothing.
            if (errcode == 0)
            {
                // Every open EquipLvUp binder is updated, not just the one whose button was
                // pressed.
                UIHub.instance.GetBinders<UIBinderEquipLvUp>(UIPanelType.EquipLvUp).ForEach(i =>
                {
                    i.RepEquipSlotLevelup();
                });
            }
        }

        /// <summary>
        /// 装备进阶成功刷新
        /// </summary>
        /// <param name="errcode">错误代码</param>
        private void Upgrade_EquipLvUp(int errcode)
        {
            // The same zero-only rule as the level-up reply.
            if (errcode == 0)
            {
                // All open level-up binders get the upgrade refresh.
                UIHub.instance.GetBinders<UIBinderEquipLvUp>(UIPanelType.EquipLvUp).ForEach(i =>
                {
                    i.RepEquipSlotUpgrade();
                });
            }
        }

        /// <summary>
        /// 点击关闭升级面板
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(1, UIPanelType.EquipLvUp)]
        public void ClickCloseEquipLvUp(params object[] arr)
        {
            // arr[0] is the level-up panel's instanceID.
            UIHub.instance.GetBinder<UIBinderEquipLvUp>((int)arr[0]).OnBtnClose();
        }

        /// <summary>
        /// 装备升级
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(2, UIPanelType.EquipLvUp)]
        public void ClickEquipLvUp(params object[] arr)
        {
            // Action 2 forwards to the binder, and the result comes back through
            // Levelup_EquipLvUp.
            UIHub.instance.GetBinder<UIBinderEquipLvUp>((int)arr[0]).OnEquipLevelupButton();
        }

        /// <summary>
        /// 装备升级到最高级
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(3, UIPanelType.EquipLvUp)]
        public void ClickEquipLvUpToTop(params object[] arr)
        {
            // Action 3 forwards to the binder's level-to-top handler. Its result, too, is handled
            // by Levelup_EquipLvUp through the same notification.
            UIHub.instance.GetBinder<UIBinderEquipLvUp>((int)arr[0]).OnEquipLevelupToTopButton();
        }
    }
}
