/*
 * Handles the equipment advance panel. Action 2 asks the binder to start the advance, and the
 * server's reply comes back as "Server_EquipSlotUpgrade" with an error code. On zero, the
 * celebration panel is loaded and this panel is hidden rather than closed. The EquipLvUp handlers
 * register on the same notification, so one successful reply also drives that panel's upgrade
 * refresh.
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
        [UIBinderAtt(UIPanelType.EquipLvSectionUp)]
        public UIBinder GetUIData4EquipLvSectionUp(int instanceID)
        {
            // Each call builds a new advance binder for the given instanceID.
            return new UIBinderEquipLvSectionUp(559, instanceID);
        }

        /// <summary>
        /// 通用中间人设计模式定义，此方法为注册事件至中间人方法
        /// </summary>
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_EquipLvSectionUp()
        {
            // Only this one server result is watched. The button press itself does not change the
            // panel here.
            UINotifyMgr.Register<int>(Upgrade_EquipLvSectionUp, "Server_EquipSlotUpgrade");
        }

        /// <summary>
        /// 通用中间人设计模式定义，此方法为卸载至中间人事件方法
        /// </summary>
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_EquipLvSectionUp()
        {
            // Removes the single subscription made in the add hook.
            UINotifyMgr.Remove<int>(Upgrade_EquipLvSectionUp);
        }

        /// <summary>
        /// 进阶成功触发新的界面
        /// </summary>
        /// <param name="errcode">错误代码</param>
        private void Upgrade_EquipLvSectionUp(int errcode)
        {
            // A nonzero code leaves the advance panel showing and opens nothing.
            if (errcode == 0)
            {
                // The celebration panel is loaded first, with a null argument.
                UIHub.instance.LoadUI(UIPanelType.CelebrateUpgrade, null);
                // The advance panel is hidden by type after the celebration panel is loaded, using
                // HidePanel rather than CloseUI.
                UIHub.instance.HidePanel(UIPanelType.EquipLvSectionUp);
            }
        }

        /// <summary>
        /// 点击关闭
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(1, UIPanelType.EquipLvSectionUp)]
        public void ClickCloseEquipLvSectionUp(params object[] arr)
        {
            // Closing goes through the binder of instance arr[0].
            UIHub.instance.GetBinder<UIBinderEquipLvSectionUp>((int)arr[0]).OnBtnClose();
        }

        /// <summary>
        /// 点击进阶装备
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(2, UIPanelType.EquipLvSectionUp)]
        public void ClickEquipLevelUpgrade_EquipLvSectionUp(params object[] arr)
        {
            // The click only forwards to the binder, and the outcome arrives later through
            // Upgrade_EquipLvSectionUp.
            UIHub.instance.GetBinder<UIBinderEquipLvSectionUp>((int)arr[0]).OnEquipLevelUpgradeButton();
        }
    }
}
