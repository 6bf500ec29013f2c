/*
 * Binds the guild leader's member-application panel. The factory makes its binder, and server
 * replies for fetching, accepting and declining applications are routed to notify handlers. A
 * successful fetch makes each open application panel reinitialise its list. Accept and decline
 * replies both go to ComAcceptRefresh.
 */
using WelriLix.Module.UI;
using System.Collections.Generic;

namespace WelriLix.Business.UI {
    public sealed partial class UIHandler {
        [UIBinderAtt(UIPanelType.GuildLeader_ApplyMember)]
        public UIBinder GetUIData4GuildMemberApply(int instanceID) {
            return new UIBinderGuildLeader_ApplyMember(1822, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_GuildMemberApply() {
            UINotifyMgr.Register<int>(ComRefreshApplication, "Server_GuildApplicationGet");
            UINotifyMgr.Register<int>(ComAcceptRefresh, "Server_GuildApplicationAccept");
            // Decline reuses the accept handler, so both replies take the same path.
            UINotifyMgr.Register<int>(ComAcceptRefresh, "Server_GuildApplicationDecline");
        }
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_GuildMemberApply() {
            UINotifyMgr.Remove<int>(ComRefreshApplication);
            UINotifyMgr.Remove<int>(ComAcceptRefresh);
        }

        /// <summary>
        /// Only error code 0 triggers InitAppication on every open panel of this type. A failed
        /// fetch changes nothing.
        /// </summary>
        private void ComRefreshApplication(int error_code) {
            if (error_code == 0) {
                UIHub.instance.GetBinders<UIBinderGuildLeader_ApplyMember>(UIPanelType.GuildLeader_ApplyMember).ForEach(i => {
                    i.InitAppication();
                });
            }
        }
    }
}
