/*
 * Handles the JewelSelect_Chara jewel selection panel. When the server confirms using or removing
 * a jewel with code zero, every open selection binder reloads its jewel slot list and then the
 * panel type is closed. Both results take the same path through UpdateUI_ReplaceJewel. The inlay
 * and detail handlers also listen to these notifications, so they refresh on the same results.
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
        [UIBinderAtt(UIPanelType.JewelSelect_Chara)]
        public UIBinder GetUIData4ReplaceJewel(int instanceID)
        {
            // A new jewel selection binder is returned per instance.
            return new UIBinderJewelSelect_Chara(569, instanceID);
        }

        /// <summary>
        /// 通用中间人设计模式定义，此方法为注册事件至中间人方法
        /// </summary>
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ReplaceJewel()
        {
            // Using a jewel here and removing one on the next line lead to the same
            // refresh-then-close steps.
            UINotifyMgr.Register<int>(UseJewel_ReplaceJewel, "Server_EquipSlotUseJewel");
            UINotifyMgr.Register<int>(RemoveJewel_ReplaceJewel, "Server_EquipSlotRemoveJewel");
        }

        /// <summary>
        /// 通用中间人设计模式定义，此方法为卸载至中间人事件方法
        /// </summary>
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ReplaceJewel()
        {
            // Both subscriptions are removed with the int type argument used to add them.
            UINotifyMgr.Remove<int>(UseJewel_ReplaceJewel);
            UINotifyMgr.Remove<int>(RemoveJewel_ReplaceJewel);
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        private void UpdateUI_ReplaceJewel()
        {
            // Has no error check of its own; its callers check the code first.
            UIHub.instance.GetBinders<UIBinderJewelSelect_Chara>(UIPanelType.JewelSelect_Chara).ForEach(i =>
            {
                // Every open selection binder reloads its jewel slot list.
                i.UpdateJewelSlotList();
            });
        }

        /// <summary>
        /// 宝石镶嵌处理
        /// </summary>
        /// <param name="errorCode">错误码</param>
        private void UseJewel_ReplaceJewel(int errorCode)
        {
            // A nonzero code leaves the panel open and unrefreshed.
            if (errorCode == 0)
            {
                // The refresh runs before the close, while the selection binders are still open.
                UpdateUI_ReplaceJewel();
                // Closes by panel type rather than by instanceID.
                UIHub.instance.CloseUI(UIPanelType.JewelSelect_Chara);
            }
        }

        /// <summary>
        /// 宝石卸下处理
        /// </summary>
        /// <param name="errorCode">错误码</param>
        private void RemoveJewel_ReplaceJewel(int errorCode)
        {
            // The same zero-only rule as the use handler.
            if (errorCode == 0)
            {
                // The same refresh-then-close order as the use handler.
                UpdateUI_ReplaceJewel();
                // A successful removal also closes the selection panel.
                UIHub.instance.CloseUI(UIPanelType.JewelSelect_Chara);
            }
        }

        /// <summary>
        /// 点击关闭宝石选择面板
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(1, UIPanelType.JewelSelect_Chara)]
        public void onCloseReplaceJewel(params object[] arr)
        {
            // arr[0] is the instanceID of the selection panel being closed.
            UIHub.instance.GetBinder<UIBinderJewelSelect_Chara>((int)arr[0]).OnBtnClose();
        }
    }
}
