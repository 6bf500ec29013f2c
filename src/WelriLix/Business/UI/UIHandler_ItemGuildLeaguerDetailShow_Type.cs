/*
 * Handles the guild member detail tip. A factory builds its binder, and six server replies (friend
 * apply, promote, demote, kick, leader change and leader capture) share one refresh handler. On
 * success that handler refreshes every open tip and then every open member-list panel, so the list
 * stays in step with the tip. Numbered actions close a tip, load a new one, or pass a menu
 * selection to a tip's binder.
 */
using WelriLix.Module.UI;
using System.Collections.Generic;

namespace WelriLix.Business.UI {
    public sealed partial class UIHandler {
        [UIBinderAtt(UIPanelType.GuildInfo_MemberDetailTip)]
        public UIBinder GetUIData4ItemGuildLeaguerDetailShow(int instanceID) {
            return new UIBinderGuildInfo_MemberDetailTip(1832, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemGuildLeaguerDetailShow() {
            // All six registrations point at the same handler, so another member reply that needs
            // the same refresh only needs one more line here.
            UINotifyMgr.Register<int>(ComRefresh_LeaguerDetailShow, "Server_FriendApply");
            UINotifyMgr.Register<int>(ComRefresh_LeaguerDetailShow, "Server_GuildMemberPromote");
            UINotifyMgr.Register<int>(ComRefresh_LeaguerDetailShow, "Server_GuildMemberDemotion");
            UINotifyMgr.Register<int>(ComRefresh_LeaguerDetailShow, "Server_GuildMemberKick");
            UINotifyMgr.Register<int>(ComRefresh_LeaguerDetailShow, "Server_GuildChangeLeader");
            UINotifyMgr.Register<int>(ComRefresh_LeaguerDetailShow, "Server_GuildCaptureLeader");
        }
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemGuildLeaguerDetailShow() {
            // A single Remove call is made for the handler registered under six names.
            UINotifyMgr.Remove<int>(ComRefresh_LeaguerDetailShow);
        }

        /// <summary>
        /// Member-list panels are refreshed as well as tips, because a promotion or kick changes
        /// rows shown there. With a non-zero code, neither is touched.
        /// </summary>
        private void ComRefresh_LeaguerDetailShow(int error_code) {
            if (error_code == 0) {
                UIHub.instance.GetBinders<UIBinderGuildInfo_MemberDetailTip>(UIPanelType.GuildInfo_MemberDetailTip).ForEach(i => {
                    i.Refresh();
                });
                UIHub.instance.GetBinders<UIBinderGuildInfo_MemberMain>(UIPanelType.GuildInfo_MemberMain).ForEach(i => {
                    i.RefreshMembers();
                });
            }
        }

        [UIActionAtt(1, UIPanelType.GuildInfo_MemberDetailTip)]
        public void Close_ItemGuildLeaguerDetailShow(params object[] arr) {
            UIHub.instance.GetBinder<UIBinderGuildInfo_MemberDetailTip>((int)arr[0]).OnBtnClose();
        }

        [UIActionAtt(2, UIPanelType.GuildInfo_MemberDetailTip)]
        public void Create_ItemGuildLeaguerDetailShow(params object[] arr) {
            // Loads another tip panel instead of acting on an existing binder, so no instance ID
            // is read from arr.
            UIHub.instance.LoadUI(UIPanelType.GuildInfo_MemberDetailTip);
        }

        [UIActionAtt(3, UIPanelType.GuildInfo_MemberDetailTip)]
        public void Group_Menu_ItemGuildLeaguerDetailShow(params object[] arr) {
            // arr[0] is the selected menu index and arr[1] is the instance ID. Both casts throw if
            // the action is raised with other types.
            UIHub.instance.GetBinder<UIBinderGuildInfo_MemberDetailTip>((int)arr[1]).Group_MenuSelect((int)arr[0]);
        }
    }
}
