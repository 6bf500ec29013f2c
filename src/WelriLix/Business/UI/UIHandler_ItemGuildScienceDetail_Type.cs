/*
 * Binds the guild science panel. The factory creates its binder, and the tech list, unlock and
 * upgrade replies all go to one refresh handler, which redraws every open science panel on
 * success. Action 1 closes one panel found by instance ID.
 */
using WelriLix.Module.UI;
using System.Collections.Generic;

namespace WelriLix.Business.UI {
    public sealed partial class UIHandler {
        [UIBinderAtt(UIPanelType.GuildFn_ScienceMain)]
        public UIBinder GetUIData4GuildScience(int instanceID) {
            return new UIBinderGuildFn_ScienceMain(1814, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_GuildScience() {
            UINotifyMgr.Register<int>(ComRefresh_GuildScience, "Server_GuildTechGetList");
            // Unlock and upgrade replies reuse the list handler, so the panel refreshes the same
            // way after any of the three.
            UINotifyMgr.Register<int>(ComRefresh_GuildScience, "Server_GuildTechUnlock");
            UINotifyMgr.Register<int>(ComRefresh_GuildScience, "Server_GuildTechUpgrade");
        }
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_GuildScience() {
            UINotifyMgr.Remove<int>(ComRefresh_GuildScience);
        }

        /// <summary>
        /// A non-zero error code leaves the panel as it was. Code 0 calls RefreshScience on each
        /// open binder.
        /// </summary>
        private void ComRefresh_GuildScience(int error_code) {
            if (error_code == 0) {
                UIHub.instance.GetBinders<UIBinderGuildFn_ScienceMain>(UIPanelType.GuildFn_ScienceMain).ForEach(i => {
                    i.RefreshScience();
                });
            }
        }

        [UIActionAtt(1, UIPanelType.GuildFn_ScienceMain)]
        public void Close_GuildScience(params object[] arr) {
            // arr[0] is the instance ID of the science panel to close.
            UIHub.instance.GetBinder<UIBinderGuildFn_ScienceMain>((int)arr[0]).OnBtnClose();
        }
    }
}
