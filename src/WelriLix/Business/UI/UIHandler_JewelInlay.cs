/*
 * Keeps the jewel inlay panel in step with server results. Three notifications, slot added, jewel
 * used and jewel removed, each map to their own handler. On a zero error code, every open
 * JewelInlay binder is told either that a slot opened or that slot contents changed. The detail
 * and jewel-select handlers subscribe to these same names, so one result updates several panels at
 * once. Buttons close the panel or ask the binder to clear all jewels.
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
        [UIBinderAtt(UIPanelType.JewelInlay)]
        public UIBinder GetUIData4JewelInlay(int instanceID)
        {
            // A new inlay binder is built for each opened instance.
            return new UIBinderJewelInlay(567, instanceID);
        }

        /// <summary>
        /// 通用中间人设计模式定义，此方法为注册事件至中间人方法
        /// </summary>
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_JewelInlay()
        {
            // Slot addition gets a handler of its own because it needs a different binder call.
            UINotifyMgr.Register<int>(RepJewelSlotChanged1, "UI_EquipSlotAddJewelSlot");
            // Using a jewel here and removing one on the next line end in the same
            // RepJewelSlotChanged call.
            UINotifyMgr.Register<int>(RepJewelSlotChanged2, "Server_EquipSlotUseJewel");
            UINotifyMgr.Register<int>(RepJewelSlotChanged3, "Server_EquipSlotRemoveJewel");
        }

        /// <summary>
        /// 通用中间人设计模式定义，此方法为卸载至中间人事件方法
        /// </summary>
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_JewelInlay()
        {
            // Each removal matches one registration with the same handler and type argument.
            UINotifyMgr.Remove<int>(RepJewelSlotChanged1);
            UINotifyMgr.Remove<int>(RepJewelSlotChanged2);
            UINotifyMgr.Remove<int>(RepJewelSlotChanged3);
        }

        /// <summary>
        /// 宝石孔开启
        /// </summary>
        /// <param name="errorCode">错误代码</param>
        public void RepJewelSlotChanged1(int errorCode)
        {
            // Nonzero codes do nothing.
            if (errorCode == 0)
            {
                // All open inlay binders are notified.
                UIHub.instance.GetBinders<UIBinderJewelInlay>(UIPanelType.JewelInlay).ForEach(i =>
                {
                    // A newly opened slot is handled separately from changed slot contents.
                    i.RepOpenJewelSlot();
                });
            }
        }

        /// <summary>
        /// 宝石更新
        /// </summary>
        /// <param name="errorCode">错误代码</param>
        public void RepJewelSlotChanged2(int errorCode)
        {
            // A zero-only check, the same as the other two handlers.
            if (errorCode == 0)
            {
                UIHub.instance.GetBinders<UIBinderJewelInlay>(UIPanelType.JewelInlay).ForEach(i =>
                {
                    // The same binder call as the removed-jewel handler below.
                    i.RepJewelSlotChanged();
                });
            }
        }

        /// <summary>
        /// 宝石更新
        /// </summary>
        /// <param name="errorCode">错误代码</param>
        public void RepJewelSlotChanged3(int errorCode)
        {
            // For example, code 0 from "Server_EquipSlotRemoveJewel" reaches RepJewelSlotChanged
            // on every inlay binder, while code 2 stops here.
            if (errorCode == 0)
            {
                UIHub.instance.GetBinders<UIBinderJewelInlay>(UIPanelType.JewelInlay).ForEach(i =>
                {
                    // Identical to the use-jewel handler's call.
                    i.RepJewelSlotChanged();
                });
            }
        }

        /// <summary>
        /// 关闭宝石面板
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(1, UIPanelType.JewelInlay)]
        public void onCloseJewelInlay(params object[] arr)
        {
            // arr[0] is the inlay panel's instanceID, and its binder does the closing.
            UIHub.instance.GetBinder<UIBinderJewelInlay>((int)arr[0]).OnBtnClose();
        }

        /// <summary>
        /// 清空所有宝石
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(2, UIPanelType.JewelInlay)]
        public void onRemoveAllJewelFromSlot(params object[] arr)
        {
            // This handler only forwards the click. The clearing is done by the binder of that
            // instance.
            UIHub.instance.GetBinder<UIBinderJewelInlay>((int)arr[0]).RemoveAllJewelFromSlot();
        }        
    }
}
