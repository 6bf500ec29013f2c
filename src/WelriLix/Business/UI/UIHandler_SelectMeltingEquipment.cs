/*
 * Builds the binder for the equipment selection panel used in melting and maps its one button to
 * closing the binder named by the first click argument.
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
	public sealed partial class UIHandler
	{
        /// <summary>
        /// 选择要熔铸的装备
        /// </summary>
        [UIBinderAtt(UIPanelType.EquipSelect_Melt)]
        public UIBinder GetUIData4SelectMeltingEquipment(int instanceID)
        {
            return new UIBinderEquipSelect_Melt(557, instanceID);
        }

        [UIActionAtt(1, UIPanelType.EquipSelect_Melt)]
        public void ClickCloseSelectMeltingEquipment(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderEquipSelect_Melt>((int)arr[0]).OnBtnClose();
        }
	}
}
