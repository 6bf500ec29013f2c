/*
 * Binds the guild training camp item. The factory creates its binder for each instance, and action
 * 1 passes a practice press to the binder found by the instance ID in arr[0].
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI {
    public sealed partial class UIHandler {
        [UIBinderAtt(UIPanelType.ItemGuildTrainingCamp_Type)]
        public UIBinder GetUIData4ItemGuildTrainingCamp_Type(int instanceID) {
            return new UIBinderItemGuildTrainingCamp_Type(1851, instanceID);
        }
        /// <summary>
        /// The add and remove methods are marked as a pair but register nothing, so this item
        /// reacts to no server notifications.
        /// </summary>
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemGuildTrainingCamp_Type() {

        }
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemGuildTrainingCamp_Type() {

        }
        [UIActionAtt(1, UIPanelType.ItemGuildTrainingCamp_Type)]
        public void Practice_ItemGuildTrainingCamp_Type(params object[] arr) {
            UIHub.instance.GetBinder<UIBinderItemGuildTrainingCamp_Type>((int)arr[0]).Practice();
        }
    }
}
