/*
 * Supplies the binder factory for the chat channel item and one action that forwards a room choice
 * to it. Its notify hooks register nothing.
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        [UIBinderAtt(UIPanelType.ItemChannel)]
        public UIBinder GetUIData4ItemChannel(int instanceID)
        {
            return new UIBinderItemChannel(2603, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemChannel()
        {
        }
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemChannel()
        {
        }

        /// <summary>
        /// 选择房间
        /// </summary>
        [UIActionAtt(1, UIPanelType.ItemChannel)]
        public void ShowCharaInfo_ItemChannel(params object[] arr)
        {
            // Action 1 calls SelectRoom on the binder found for arr[0], without a null test.
            UIHub.instance.GetBinder<UIBinderItemChannel>((int)arr[0]).SelectRoom();
        }
    }
}
