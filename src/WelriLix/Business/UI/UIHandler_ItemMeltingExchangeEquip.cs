/*
 * Builds the binder for the melting exchange equipment panel and maps its single button action to
 * the exchange handler of the binder named by the instance ID in the first argument.
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
	public sealed partial class UIHandler
	{
        /// <summary>
        /// 无属性的装备类型
        /// </summary>
        [UIBinderAtt(UIPanelType.ItemMeltingExchangeEquip)]
        public UIBinder GetUIData4ItemMeltingExchangeEquip(int instanceID)
        {
            return new UIBinderItemMeltingExchangeEquip(555, instanceID);
        }

        /// <summary>
        /// 无属性的装备类型
        /// </summary>
        [UIActionAtt(1, UIPanelType.ItemMeltingExchangeEquip)]
        public void ClickCheckItemMeltingExchangeEquip(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderItemMeltingExchangeEquip>((int)arr[0]).OnExchangeEquipButton();
        }
	}
}
