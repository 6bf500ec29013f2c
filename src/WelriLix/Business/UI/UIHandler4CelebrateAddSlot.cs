/*
 * Wires the celebrate-add-slot panel to UIHandler. A factory builds its binder from a fixed
 * constant and the instance ID, and one action closes it.
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        [UIBinderAtt(UIPanelType.CelebrateAddSlot)]
        public UIBinder GetUIData4CelebrateAddSlot(int instanceID)
        {
            return new UIBinderCelebrateAddSlot(185, instanceID);
        }

        /// <summary>
        /// 关闭
        /// </summary>
        [UIActionAtt(1, UIPanelType.CelebrateAddSlot)]
        public void Close2_CelebrateAddSlot(params object[] arr)
        {
            // arr[0] carries the instance ID, and the binder must exist because no null test is
            // made.
            UIBinderCelebrateAddSlot binder = UIHub.instance.GetBinder<UIBinderCelebrateAddSlot>((int)arr[0]);
            binder.OnBtnClose();
        }
    }
}
