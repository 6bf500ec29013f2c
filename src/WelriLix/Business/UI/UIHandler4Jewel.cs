/*
 * Handles the jewel-combine selection panel: a close action plus a subscription to the server's
 * combine result. When the result arrives, every open combine panel rechecks its jewel list. The
 * code value is not inspected, so every result triggers the refresh.
 */
using System.Collections.Generic;
using UnityEngine;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// 饰品
    /// </summary>
    public sealed partial class UIHandler
    {
        #region 组合宝石
        /// <summary>
        /// 事件响应
        /// </summary>
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_JewelComposite()
        {
            // 监听服务器组合宝石结果
            UINotifyMgr.Register<int>(this.SuccCombine_JewelComposite, "Server_JewelCombine");

        }

        /// <summary>
        /// 事件响应
        /// </summary>
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_JewelComposite()
        {
            // Removes by delegate only, matching the single registration in the add hook.
            UINotifyMgr.Remove<int>(this.SuccCombine_JewelComposite);
        }

        /// <summary>
        /// 服务器组合成功,刷新当前列表
        /// </summary>
        private void SuccCombine_JewelComposite(int code)
        {
            // 刷新组合列表
            UIHub.instance.GetBinders<UIBinderJewelSelect_Combine>(UIPanelType.JewelSelect_Combine).ForEach(i => i.CheckUpdateJewelList());
        }

        /// <summary>
        /// 关闭
        /// </summary>
        [UIActionAtt(1, UIPanelType.JewelSelect_Combine)]
        public void onCloseJewelComposite(params object[] arr)
        {
            // Action 1 closes the panel for the ID in arr[0], without a null test.
            UIBinderJewelSelect_Combine binder = UIHub.instance.GetBinder<UIBinderJewelSelect_Combine>((int)arr[0]);
            binder.OnBtnClose();
        }
        #endregion 组合宝石
    }
}
