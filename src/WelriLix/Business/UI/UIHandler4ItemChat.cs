/*
 * Handles a single chat message item with a binder factory, empty notify hooks, and three actions.
 * Each action resolves the binder from the instance ID in arr[0], then either shows character info
 * or plays a voice recording.
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        [UIBinderAtt(UIPanelType.ItemChat)]
        public UIBinder GetUIData4ItemChat(int instanceID)
        {
            return new UIBinderItemChat(2601, instanceID);
        }
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemChat()
        {
        }
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemChat()
        {
        }

        /// <summary>
        /// 展示人物信息
        /// </summary>
        [UIActionAtt(1, UIPanelType.ItemChat)]
        public void ShowCharaInfo_ItemChat(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderItemChat>((int)arr[0]).ShowCharaInfo();
        }

        /// <summary>
        /// 播放录音
        /// </summary>
        [UIActionAtt(3, UIPanelType.ItemChat)]
        public void PlayOtherVoice_ItemChat(params object[] arr)
        {
            // Action 3 calls PlayOtherVoice and action 2 calls PlayMyVoice. Both assume the binder
            // for arr[0] exists.
            UIHub.instance.GetBinder<UIBinderItemChat>((int)arr[0]).PlayOtherVoice();
        }

        [UIActionAtt(2, UIPanelType.ItemChat)]
        public void PlayMyVoice_ItemChat(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderItemChat>((int)arr[0]).PlayMyVoice();

        }
    }
}
