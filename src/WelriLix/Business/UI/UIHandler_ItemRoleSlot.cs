/*
 * Creates the ItemCharaSlot binder and, on its action 1, marks the slot whose instance id arrives
 * in arr[0] as selected.
 */
using UnityEngine;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        [UIBinderAtt(UIPanelType.ItemCharaSlot)]
        public UIBinder GetUIData4ItemRoleSlot(int instanceID)
        {
            return new UIBinderItemCharaSlot(2303, instanceID);
        }

        [UIActionAtt(1, UIPanelType.ItemCharaSlot)]
        public void Check_ItemRoleSlot(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderItemCharaSlot>((int)arr[0]).Selected();
        }
    }
}
