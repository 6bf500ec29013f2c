/*
 * Binds the guild shop item. The factory builds one binder per instance, and action 1 passes a buy
 * press to the item whose instance ID is in arr[0].
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI {
    public sealed partial class UIHandler {
        [UIBinderAtt(UIPanelType.ItemGuildShop)]
        public UIBinder GetUIData4ItemGuildShop(int instanceID) {
            return new UIBinderItemGuildShop(1881, instanceID);
        }

        [UIActionAtt(1, UIPanelType.ItemGuildShop)]
        public void onBuyGuildShopItem(params object[] arr) {
            UIHub.instance.GetBinder<UIBinderItemGuildShop>((int)arr[0]).onBuyItem();
        }
    }
}
