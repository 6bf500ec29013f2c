/*
 * Supplies two handlers for the guild pray item. A success handler makes each open pray item pray
 * again, and action 1 passes a pray press to one item found by instance ID.
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI {
    public sealed partial class UIHandler {

        /// <summary>
        /// With error code 0, each open pray item of this panel type runs Repray. Other codes are
        /// ignored.
        /// </summary>
        private void Complete_ItemGuildPray_Type(int error_code) {
            if (error_code == 0) {
                UIHub.instance.GetBinders<UIBinderItemGuildPray_Type>(UIPanelType.ItemGuildPray_Type).ForEach(i => {
                    i.Repray();
                });
            }
        }

        [UIActionAtt(1, UIPanelType.ItemGuildPray_Type)]
        public void Pray_ItemGuildPray_Type(params object[] arr) {
            UIHub.instance.GetBinder<UIBinderItemGuildPray_Type>((int)arr[0]).Pray();
        }
    }
}
