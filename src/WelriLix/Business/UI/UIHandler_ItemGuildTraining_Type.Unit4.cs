/*
 * Binds the training award panel. The factory creates its binder, and a get-award reply closes
 * this panel type on success. Three actions handle close, confirm and cancel for one panel found
 * by the instance ID in arr[0].
 */
using WelriLix.Module.UI;
using System.Collections.Generic;

namespace WelriLix.Business.UI {
    public sealed partial class UIHandler {
        [UIBinderAtt(UIPanelType.GuildInfo_TrainingAward)]
        public UIBinder GetUIData4GuildInfo_TrainingAward(int instanceID) {
            return new UIBinderGuildInfo_TrainingAward(1855, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_GuildInfo_TrainingAward() {
            UINotifyMgr.Register<int>(Com_TrainingAward, "Server_GuildTrainGetAward");
        }
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_GuildInfo_TrainingAward() {
            UINotifyMgr.Remove<int>(Com_TrainingAward);
        }

        /// <summary>
        /// CloseUI is given the panel type, not an instance ID. On a non-zero code nothing closes,
        /// so the panel stays open.
        /// </summary>
        private void Com_TrainingAward(int error_code) {
            if (error_code == 0) {
                UIHub.instance.CloseUI(UIPanelType.GuildInfo_TrainingAward);
            }
        }

        [UIActionAtt(1, UIPanelType.GuildInfo_TrainingAward)]
        public void Close_GuildInfo_TrainingAward(params object[] arr) {
            UIHub.instance.GetBinder<UIBinderGuildInfo_TrainingAward>((int)arr[0]).OnBtnClose();
        }

        [UIActionAtt(2, UIPanelType.GuildInfo_TrainingAward)]
        public void Confirm_GuildInfo_TrainingAward(params object[] arr) {
            // Confirm only reaches the binder. The panel closes later, in Com_TrainingAward, when
            // the reply comes back with code 0.
            UIHub.instance.GetBinder<UIBinderGuildInfo_TrainingAward>((int)arr[0]).Confirm();
        }

        [UIActionAtt(3, UIPanelType.GuildInfo_TrainingAward)]
        public void Cancel_GuildInfo_TrainingAward(params object[] arr) {
            // Cancel and Close both call OnBtnClose, so both buttons close the panel without
            // confirming.
            UIHub.instance.GetBinder<UIBinderGuildInfo_TrainingAward>((int)arr[0]).OnBtnClose();
        }
    }
}
