/*
 * Binds the training award item. The factory creates its binder, the notify pair registers
 * nothing, and action 1 passes a toggle change to one item.
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI {
    public sealed partial class UIHandler {
        [UIBinderAtt(UIPanelType.GuildInfo_ItemTrainingAward)]
        public UIBinder GetUIData4GuildInfo_ItemTrainingAward(int instanceID) {
            return new UIBinderGuildInfo_ItemTrainingAward(1856, instanceID);
        }
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_GuildInfo_ItemTrainingAward() {

        }
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_GuildInfo_ItemTrainingAward() {

        }
        [UIActionAtt(1, UIPanelType.GuildInfo_ItemTrainingAward)]
        public void Toggle_GuildInfo_ItemTrainingAward(params object[] arr) {
            // arr[0] holds the toggle's new state and arr[1] holds the instance ID. The state is
            // passed straight to Toggle.
            UIHub.instance.GetBinder<UIBinderGuildInfo_ItemTrainingAward>((int)arr[1]).Toggle((bool)arr[0]);
        }
    }
}
