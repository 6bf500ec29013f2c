/*
 * Binds the guild training panel. The factory creates its binder, a training-commit reply is
 * handled, and actions award, close or show awards on one panel found by instance ID. A successful
 * commit closes the training panel and loads the training main panel in its place.
 */
using WelriLix.Module.UI;
using System.Collections.Generic;

namespace WelriLix.Business.UI {
    public sealed partial class UIHandler {
        [UIBinderAtt(UIPanelType.GuildInfo_Training)]
        public UIBinder GetUIData4GuildInfo_Training(int instanceID) {
            return new UIBinderGuildInfo_Training(1854, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_GuildInfo_Training() {
            UINotifyMgr.Register<int>(ComAward_Training, "Server_GuildTrainCommit");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_GuildInfo_Training() {
            UINotifyMgr.Remove<int>(ComAward_Training);
        }
        /// <summary>
        /// The panel closes before the main panel loads, so the training panel is gone when the
        /// main panel appears. A non-zero code keeps the training panel open.
        /// </summary>
        private void ComAward_Training(int error_code) {
            if (error_code == 0) {
                UIHub.instance.CloseUI(UIPanelType.GuildInfo_Training);
                UIHub.instance.LoadUI(UIPanelType.GuildFn_TrainingMain);
            }
        }

        [UIActionAtt(1, UIPanelType.GuildInfo_Training)]
        public void Award_GuildInfo_Training(params object[] arr) {
            // Award and ShowAward are separate binder calls. Only the commit reply handled above
            // switches panels.
            UIHub.instance.GetBinder<UIBinderGuildInfo_Training>((int)arr[0]).Award();
        }

        [UIActionAtt(2, UIPanelType.GuildInfo_Training)]
        public void Close_GuildInfo_Training(params object[] arr) {
            UIHub.instance.GetBinder<UIBinderGuildInfo_Training>((int)arr[0]).OnBtnClose();
        }

        [UIActionAtt(3, UIPanelType.GuildInfo_Training)]
        public void ShowAward_GuildInfo_Training(params object[] arr) {
            UIHub.instance.GetBinder<UIBinderGuildInfo_Training>((int)arr[0]).ShowAward();
        }
    }
}
