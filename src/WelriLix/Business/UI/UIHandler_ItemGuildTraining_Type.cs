/*
 * Binds the guild training main panel. The factory creates its binder, and a training result-list
 * reply refreshes every open main panel on success. Its actions close one panel or open the
 * training award panel.
 */
using WelriLix.Module.UI;
using System.Collections.Generic;

namespace WelriLix.Business.UI {
    public sealed partial class UIHandler {
        [UIBinderAtt(UIPanelType.GuildFn_TrainingMain)]
        public UIBinder GetUIData4GuildFn_TrainingMain(int instanceID) {
            return new UIBinderGuildFn_TrainingMain(1813, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_GuildFn_TrainingMain() {
            UINotifyMgr.Register<int>(ComRefreshTrainingMain, "Server_GuildTrainGetResultList");
        }
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_GuildFn_TrainingMain() {
            UINotifyMgr.Remove<int>(ComRefreshTrainingMain);
        }

        /// <summary>
        /// Error codes other than 0 are ignored. On 0, each binder of this type calls Refresh.
        /// </summary>
        private void ComRefreshTrainingMain(int error_code) {
            if (error_code == 0) {
                UIHub.instance.GetBinders<UIBinderGuildFn_TrainingMain>(UIPanelType.GuildFn_TrainingMain).ForEach(i => {
                    i.Refresh();
                });
            }
        }

        [UIActionAtt(1, UIPanelType.GuildFn_TrainingMain)]
        public void Close_GuildFn_TrainingMain(params object[] arr) {
            // arr[0] is the instance ID of the main panel to close.
            UIHub.instance.GetBinder<UIBinderGuildFn_TrainingMain>((int)arr[0]).OnBtnClose();
        }

        [UIActionAtt(2, UIPanelType.GuildFn_TrainingMain)]
        public void Award_GuildFn_TrainingMain(params object[] arr) {
            // Loads the award panel directly, without a binder lookup, so arr is not read. That
            // panel is closed by type in Com_TrainingAward when the get-award reply succeeds.
            UIHub.instance.LoadUI(UIPanelType.GuildInfo_TrainingAward);
        }
    }
}
