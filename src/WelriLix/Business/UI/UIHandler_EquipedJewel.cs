/*
 * Routes the equipped-jewel detail panel: a factory builds its binder from 307 and the instance
 * ID, and two button actions look up that binder by the instance ID in the first argument, one
 * closing it and one removing the jewel from its slot.
 */
using UnityEngine;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
public sealed partial class UIHandler
{         
        /// <summary>
        /// Ui data for EquipedJewel panel binder entry.
        /// </summary>
        /// <returns>The UI data4 detail single jewel.</returns>
        [UIBinderAtt(UIPanelType.DetailJewel_Equiped)]
        public UIBinder GetUIData4EquipedJewel(int instanceID)
        {
            return new UIBinderEquipedJewel(307, instanceID);
        }

		[UIActionAtt(2, UIPanelType.DetailJewel_Equiped)]
        public void onCloseEquipedJewelDetail(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderEquipedJewel>((int)arr[0]).OnBtnClose();
        }

		[UIActionAtt(1, UIPanelType.DetailJewel_Equiped)]
        public void onRemoveThisKindJewelFromSlot(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderEquipedJewel>((int)arr[0]).onRemoveJewelFromSlotButton();
        }
}
}
