/*
 * Wires the guild member-list panel into the UI framework. A factory builds its binder, notify
 * handlers react to server replies, and numbered actions pass button and toggle input to the
 * binder found by instance ID. A successful member-list reply refreshes every open copy of the
 * panel. A successful quit or dismiss closes the member and guild panels and then loads the major
 * main panel. The true-marked method registers the handlers, and the false-marked one removes
 * them.
 */
using WelriLix.Module.UI;
using System.Collections.Generic;

namespace WelriLix.Business.UI {
    public sealed partial class UIHandler {
        [UIBinderAtt(UIPanelType.GuildInfo_MemberMain)]
        public UIBinder GetUIData4GuildInfo_MemberMain(int instanceID) {
            return new UIBinderGuildInfo_MemberMain(1831, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_GuildInfo_MemberMain() {
            UINotifyMgr.Register<int>(GetMembers_GuildInfo_MemberMain, "Server_GuildMemberGetList");
            // Quit and dismiss share one handler, so both replies take the same closing path.
            UINotifyMgr.Register<int>(ReQuit_MemberMain, "Server_GuildQuit");
            UINotifyMgr.Register<int>(ReQuit_MemberMain, "Server_GuildDismiss");
        }
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_GuildInfo_MemberMain() {
            UINotifyMgr.Remove<int>(GetMembers_GuildInfo_MemberMain);
            // ReQuit_MemberMain is removed with a single call, although it was registered under
            // two event names.
            UINotifyMgr.Remove<int>(ReQuit_MemberMain);
        }

        /// <summary>
        /// A non-zero error code is ignored, so a failed fetch leaves the panels showing their
        /// earlier rows. With code 0, each open binder of this panel type reloads its members.
        /// </summary>
        private void GetMembers_GuildInfo_MemberMain(int error_code) {
            if (error_code == 0) {
                UIHub.instance.GetBinders<UIBinderGuildInfo_MemberMain>(UIPanelType.GuildInfo_MemberMain).ForEach(i => {
                    i.RefreshMembers();
                });
            }
        }

        /// <summary>
        /// On success the steps run in order: the member panel closes, then the guild main panel
        /// closes, and only then is the major main panel loaded.
        /// </summary>
        private void ReQuit_MemberMain(int error_code) {
            if (error_code == 0) {
                UIHub.instance.CloseUI(UIPanelType.GuildInfo_MemberMain);
                UIHub.instance.CloseUI(UIPanelType.GuildMain);
                UIHub.instance.LoadUI(UIPanelType.MajorMain);
            }
        }

        [UIActionAtt(1, UIPanelType.GuildInfo_MemberMain)]
        public void Close_GuildInfo_MemberMain(params object[] arr) {
            // arr[0] holds the instance ID of the panel that raised the action. The cast throws if
            // anything other than a boxed int is passed.
            UIHub.instance.GetBinder<UIBinderGuildInfo_MemberMain>((int)arr[0]).OnBtnClose();
        }

        [UIActionAtt(2, UIPanelType.GuildInfo_MemberMain)]
        public void QuitGuild_GuildInfo_MemberMain(params object[] arr) {
            UIHub.instance.GetBinder<UIBinderGuildInfo_MemberMain>((int)arr[0]).QuitGuild();
        }

        [UIActionAtt(3, UIPanelType.GuildInfo_MemberMain)]
        public void Jump_MemberApply_GuildInfo_MemberMain(params object[] arr) {
            // Loads the application panel without looking up a binder, so the action's arguments
            // are never read.
            UIHub.instance.LoadUI(UIPanelType.GuildLeader_ApplyMember);
        }

        [UIActionAtt(4, UIPanelType.GuildInfo_MemberMain)]
        public void Tog_OrderLevel_GuildInfo_MemberMain(params object[] arr) {
            // Toggle actions put the new toggle state in arr[0] and the instance ID in arr[1],
            // which is the reverse of the close action's layout. Actions 5 to 9 below use the same
            // layout.
            UIHub.instance.GetBinder<UIBinderGuildInfo_MemberMain>((int)arr[1]).OrderLevel((bool)arr[0]);
        }

        [UIActionAtt(5, UIPanelType.GuildInfo_MemberMain)]
        public void Tog_OrderReborn_GuildInfo_MemberMain(params object[] arr) {
            UIHub.instance.GetBinder<UIBinderGuildInfo_MemberMain>((int)arr[1]).OrderReborn((bool)arr[0]);
        }

        [UIActionAtt(6, UIPanelType.GuildInfo_MemberMain)]
        public void Tog_OrderFight_GuildInfo_MemberMain(params object[] arr) {
            UIHub.instance.GetBinder<UIBinderGuildInfo_MemberMain>((int)arr[1]).OrderFight((bool)arr[0]);
        }

        [UIActionAtt(7, UIPanelType.GuildInfo_MemberMain)]
        public void Tog_OrderPosition_GuildInfo_MemberMain(params object[] arr) {
            UIHub.instance.GetBinder<UIBinderGuildInfo_MemberMain>((int)arr[1]).OrderPosition((bool)arr[0]);
        }

        [UIActionAtt(8, UIPanelType.GuildInfo_MemberMain)]
        public void Tog_OrderActive_GuildInfo_MemberMain(params object[] arr) {
            UIHub.instance.GetBinder<UIBinderGuildInfo_MemberMain>((int)arr[1]).OrderActive((bool)arr[0]);
        }

        [UIActionAtt(9, UIPanelType.GuildInfo_MemberMain)]
        public void Tog_OrderTime_GuildInfo_MemberMain(params object[] arr) {
            UIHub.instance.GetBinder<UIBinderGuildInfo_MemberMain>((int)arr[1]).OrderTime((bool)arr[0]);
        }
    }
}
