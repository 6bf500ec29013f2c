/*
 * Creates the ItemTestTask binder and forwards action 1, a task click, to OnClickTask on the
 * binder matching the instance id in arr[0].
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        [UIBinderAtt(UIPanelType.ItemTestTask)]
        public UIBinder GetUIData4ItemTestTask(int instanceID)
        {
            return new UIBinderItemTestTask(4, instanceID);
        }

        [UIActionAtt(1, UIPanelType.ItemTestTask)]
        public void ClickTask_ItemTestTask(params object[] arr)
        {
            var binder = UIHub.instance.GetBinder<UIBinderItemTestTask>((int)arr[0]);
            binder.OnClickTask();
        }
    }
}
