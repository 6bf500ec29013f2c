/*
 * Builds the binder for the rebirth rules panel and routes its action 1 to that binder's close
 * handler. The methods carry the CharaRebornIntro name, while the attributes use
 * UIPanelType.CharaRebornRule. Its notify add and remove hooks exist but subscribe nothing.
 */
using UnityEngine;
using UnityEngine.UI;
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
        [UIBinderAtt(UIPanelType.CharaRebornRule)]
        public UIBinder GetUIData4CharaRebornIntro(int instanceID)
        {
            // The binder gets a fixed number plus the instanceID the panel was opened with.
            return new UIBinderCharaRebornRule(542, instanceID);
        }

        /// <summary>
        /// 角色重生规则界面返回按钮
        /// </summary>
        /// <param name="arr"> 参数表 [界面实例 instanceID] </param>
        [UIActionAtt(1, UIPanelType.CharaRebornRule)]
        public void Close_CharaRebornIntro(params object[] arr)
        {
            // The first argument is cast to int as the instanceID. A missing or non-int entry
            // throws before GetBinder runs.
            UIHub.instance.GetBinder<UIBinderCharaRebornRule>((int)arr[0]).OnBtnClose();
        }

        /// <summary>
        /// 通用中间人设计模式定义，此方法为注册事件至中间人方法
        /// </summary>
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_CharaRebornIntro()
        {
        }

        /// <summary>
        /// 通用中间人设计模式定义，此方法为卸载至中间人事件方法
        /// </summary>
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_CharaRebornIntro()
        {
        }              
    }
}
