/*
 * Binds the training friend-select panel. The factory creates its binder, and a friend-list reply
 * reinitialises every open panel. A training-start reply closes friend selection and the training
 * main panel and then loads the training panel. Actions close, confirm or cancel one panel found
 * by instance ID, and close and cancel call the same binder method.
 */
using WelriLix.Module.UI;
using System.Collections.Generic;

namespace WelriLix.Business.UI {
    public sealed partial class UIHandler {
        [UIBinderAtt(UIPanelType.GuildInfo_TrainingFriendSelect)]
        public UIBinder GetUIData4GuildInfo_TrainingFriendSelect(int instanceID) {
            return new UIBinderGuildInfo_TrainingFriendSelect(1852, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_GuildInfo_TrainingFriendSelect() {
            UINotifyMgr.Register<int>(ComRefresh_TrainingFriendSelect, "Server_FriendGetMyFriends");
            // The friend-list reply and the training-start reply each have their own handler, so
            // refreshing the list never changes screens.
            UINotifyMgr.Register<int>(ComStart_TrainingFriendSelect, "Server_GuildTrainStart");
        }
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_GuildInfo_TrainingFriendSelect() {
            UINotifyMgr.Remove<int>(ComRefresh_TrainingFriendSelect);
            UINotifyMgr.Remove<int>(ComStart_TrainingFriendSelect);
        }

        /// <summary>
        /// Init runs again on each open panel only for error code 0, so a failed friend fetch
        /// leaves the earlier list in place.
        /// </summary>
        private void ComRefresh_TrainingFriendSelect(int error_code) {
            if (error_code == 0) {
                UIHub.instance.GetBinders<UIBinderGuildInfo_TrainingFriendSelect>(UIPanelType.GuildInfo_TrainingFriendSelect).ForEach(i => {
                    i.Init();
                });
            }
        }

        /// <summary>
        /// The friend-select panel and the training main panel both close before GuildInfo_Training
        /// loads. On a non-zero code, nothing closes.
        /// </summary>
        private void ComStart_TrainingFriendSelect(int error_code) {
            if (error_code == 0) {
                UIHub.instance.CloseUI(UIPanelType.GuildInfo_TrainingFriendSelect);
                UIHub.instance.CloseUI(UIPanelType.GuildFn_TrainingMain);
                UIHub.instance.LoadUI(UIPanelType.GuildInfo_Training);
            }
        }

        [UIActionAtt(1, UIPanelType.GuildInfo_TrainingFriendSelect)]
        public void Close_GuildInfo_TrainingFriendSelect(params object[] arr) {
            UIHub.instance.GetBinder<UIBinderGuildInfo_TrainingFriendSelect>((int)arr[0]).OnBtnClose();
        }

        [UIActionAtt(2, UIPanelType.GuildInfo_TrainingFriendSelect)]
        public void Confirm_GuildInfo_TrainingFriendSelect(params object[] arr) {
            // Confirm goes to the binder. The screen change happens only in
            // ComStart_TrainingFriendSelect, once the start reply returns code 0.
            UIHub.instance.GetBinder<UIBinderGuildInfo_TrainingFriendSelect>((int)arr[0]).Confirm();
        }

        [UIActionAtt(3, UIPanelType.GuildInfo_TrainingFriendSelect)]
        public void Cancel_GuildInfo_TrainingFriendSelect(params object[] arr) {
            // Uses the same OnBtnClose call as action 1.
            UIHub.instance.GetBinder<UIBinderGuildInfo_TrainingFriendSelect>((int)arr[0]).OnBtnClose();
        }
    }
}
