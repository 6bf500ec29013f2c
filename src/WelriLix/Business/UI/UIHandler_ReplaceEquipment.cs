/*
 * Backs the EquipSelect_Chara panel, which the detail panels open when the replace button is
 * pressed. A zero-code "Server_EquipSlotWear" reply makes every open selection binder run
 * RepEquipEquipment, while the detail panels close on that same reply. A payload-less
 * "UI_UpdateEquipmentDetail" notification reloads the equipment list with no error check. Action 1
 * closes the panel through its binder.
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
        [UIBinderAtt(UIPanelType.EquipSelect_Chara)]
        public UIBinder GetUIData4ReplaceEquipment(int instanceID)
        {
            // A new selection binder is returned for each opened instance.
            return new UIBinderEquipSelect_Chara(551, instanceID);
        }

        /// <summary>
        /// 通用中间人设计模式定义，此方法为注册事件至中间人方法
        /// </summary>
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ReplaceEquipment()
        {
            // Shares the wear notification with both detail panel handler sets.
            UINotifyMgr.Register<int>(RepEquipEquipment_ReplaceEquipment, "Server_EquipSlotWear");
            // No payload, so the non-generic Register and Remove forms are used.
            UINotifyMgr.Register(UpdateEquipList_ReplaceEquipment, "UI_UpdateEquipmentDetail");
        }

        /// <summary>
        /// 通用中间人设计模式定义，此方法为卸载至中间人事件方法
        /// </summary>
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ReplaceEquipment()
        {
            // Removals match the two registrations, the int one with Remove<int>.
            UINotifyMgr.Remove<int>(RepEquipEquipment_ReplaceEquipment);
            UINotifyMgr.Remove(UpdateEquipList_ReplaceEquipment);
        }

        /// <summary>
        /// 装备穿戴处理
        /// </summary>
        /// <param name="errcode">错误码</param>
        private void RepEquipEquipment_ReplaceEquipment(int errcode)
        {
            // Only a zero code refreshes the selection binders.
            if (errcode == 0)
            {
                // All open EquipSelect_Chara binders are told about the successful wear.
                UIHub.instance.GetBinders<UIBinderEquipSelect_Chara>(UIPanelType.EquipSelect_Chara).ForEach(i =>
                {
                    i.RepEquipEquipment();
                });
            }
        }

        /// <summary>
        /// 装备列表更新
        /// </summary>
        private void UpdateEquipList_ReplaceEquipment()
        {
            // Runs unconditionally on each notification, since this notification carries no error
            // code.
            UIHub.instance.GetBinders<UIBinderEquipSelect_Chara>(UIPanelType.EquipSelect_Chara).ForEach(i =>
            {
                // Each open selection binder rebuilds its equipment list.
                i.UpdateEquipList();
            });
        }

        /// <summary>
        /// 点击关闭替换装备
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(1, UIPanelType.EquipSelect_Chara)]
        public void ClickCloseReplaceEquipment(params object[] arr)
        {
            // arr[0] is the selection panel's instanceID.
            UIHub.instance.GetBinder<UIBinderEquipSelect_Chara>((int)arr[0]).OnBtnClose();
        }
    }
}
