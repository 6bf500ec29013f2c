/*
 * Handles the jewel combine item. Action 1 asks its binder to start the combine, and the server's
 * "Server_JewelCombine" reply arrives as an error code. On zero, every open jewel combine binder
 * runs RepJewelCombine. The panel type is named ItemJewelComposite while the binder class is
 * UIBinderItemJewelCombine.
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
        [UIBinderAtt(UIPanelType.ItemJewelComposite)]
        public UIBinder GetUIData4ItemJewelComposite(int instanceID)
        {
            // The factory links UIBinderItemJewelCombine to the ItemJewelComposite panel type.
            return new UIBinderItemJewelCombine(553, instanceID);
        }

        /// <summary>
        /// 通用中间人设计模式定义，此方法为注册事件至中间人方法
        /// </summary>
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemJewelComposite()
        {
            // The only notification watched here is the combine result.
            UINotifyMgr.Register<int>(Succ_ItemJewelComposite, "Server_JewelCombine");
        }

        /// <summary>
        /// 通用中间人设计模式定义，此方法为卸载至中间人事件方法
        /// </summary>
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemJewelComposite()
        {
            // Mirrors the registration with the same int type argument.
            UINotifyMgr.Remove<int>(Succ_ItemJewelComposite);
        }

        /// <summary>
        /// 宝石合成成功处理
        /// </summary>
        /// <param name="errorCode">错误代码</param>
        private void Succ_ItemJewelComposite(int errorCode)
        {
            // Failed combines, meaning any nonzero code, leave the items as they are.
            if (errorCode == 0)
            {
                // Every open combine item is refreshed, since the reply does not say which one was
                // pressed.
                UIHub.instance.GetBinders<UIBinderItemJewelCombine>(UIPanelType.ItemJewelComposite).ForEach(i =>
                {
                    // Each binder handles the successful combine itself.
                    i.RepJewelCombine();
                });
            }
        }

        /// <summary>
        /// 点击宝石合成
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(1, UIPanelType.ItemJewelComposite)]
        public void onJewelComposite(params object[] arr)
        {
            // The button forwards to the binder of instance arr[0], and the server reply is
            // handled by Succ_ItemJewelComposite.
            UIHub.instance.GetBinder<UIBinderItemJewelCombine>((int)arr[0]).JewelCompositeButton();
        }
    }
}
