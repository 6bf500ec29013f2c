/*
 * Creates the LoginBg binder. While its notify hooks are active, it listens for the bool event
 * "UI_Chara-CreateEnterOrExit" through LoginChara_LoginBg, and removal unsubscribes that same
 * delegate.
 */
using WelriLix.Module.UI;
using System.Collections.Generic;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        [UIBinderAtt(UIPanelType.LoginBg)]
        public UIBinder GetUIData4LoginBg(int instanceID)
        {
            return new UIBinderLoginBg(2304, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_LoginBg()
        {
            UINotifyMgr.Register<bool>(LoginChara_LoginBg, "UI_Chara-CreateEnterOrExit");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_LoginBg()
        {
            UINotifyMgr.Remove<bool>(LoginChara_LoginBg);
        }
    }
}
