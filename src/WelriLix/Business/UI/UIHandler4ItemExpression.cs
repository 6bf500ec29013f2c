/*
 * Supplies the expression item's binder factory and action 1, which calls SelectExpression on the
 * binder for the instance ID in arr[0]. Its notify hooks register nothing.
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        [UIBinderAtt(UIPanelType.ItemExpression)]
        public UIBinder GetUIData4ItemExpression(int instanceID)
        {
            return new UIBinderItemExpression(2604, instanceID);
        }
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemExpression()
        {
        }
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemExpression()
        {
        }
        /// <summary>
        /// 选择表情
        /// </summary>
        [UIActionAtt(1, UIPanelType.ItemExpression)]
        public void SelectExpression_ItemExpression(params object[] arr)
        {
            // No null test is made, so the item must still be open.
            UIHub.instance.GetBinder<UIBinderItemExpression>((int)arr[0]).SelectExpression();
        }
    }
}
