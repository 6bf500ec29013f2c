/*
 * Routes chat panel input and chat notifications to UIBinderChatMain instances. Button actions
 * find the binder from an instance ID in the argument array and call one method on it; most read
 * the ID at arr[0], tab selection at arr[1] and text input at arr[2]. Two parameterless
 * notifications refresh or reset every open chat panel and are subscribed and unsubscribed
 * together. The avatar action does not touch the binder: it broadcasts for the short chat menu and
 * closes the panel.
 */
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        [UIBinderAtt(UIPanelType.ChatMain)]
        public UIBinder GetUIData4ChatMain(int instanceID)
        {
            return new UIBinderChatMain(2602, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ChatMain()
        {
            // Fires when the stored chat message array changes, so incoming messages redraw the
            // list on every open chat panel.
            UINotifyMgr.Register(this.UpdateMessage_ChatMain, "Storage_my_chat_message_info_arr");
            // A room change sends every open chat panel back to the chat view.
            UINotifyMgr.Register(this.HideRooms_ChatMain, "ChatMain_ChageRoom");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ChatMain()
        {
            UINotifyMgr.Remove(this.UpdateMessage_ChatMain);
            UINotifyMgr.Remove(this.HideRooms_ChatMain);
        }

        /// <summary>
        /// 接收消息时刷新消息
        /// </summary>
        private void UpdateMessage_ChatMain()
        {
            // UpdateChats runs once per open binder. With no panel open, GetBinders yields nothing
            // to refresh.
            UIHub.instance.GetBinders<UIBinderChatMain>(UIPanelType.ChatMain).ForEach(i => i.UpdateChats()); ;
        }

        /// <summary>
        /// 隐藏所有搜索的东西
        /// </summary>
        private void HideRooms_ChatMain()
        {
            // Uses the same BackToChat as action 4, but applies it to all open panels instead of
            // one instance.
            UIHub.instance.GetBinders<UIBinderChatMain>(UIPanelType.ChatMain).ForEach(i => i.BackToChat());
        }

        /// <summary>
        /// 选择聊天页签
        /// </summary>
        [UIActionAtt(1, UIPanelType.ChatMain)]
        public void SelectTab_ChatMain(params object[] arr)
        {
            // arr[0] is the tab index and arr[1] the instance ID. For example, {1, 5} selects tab
            // 1 on instance 5.
            UIHub.instance.GetBinder<UIBinderChatMain>((int)arr[1]).SelectTab((int)arr[0]);
        }

        /// <summary>
        /// 按下头像，打开菜单
        /// </summary>
        [UIActionAtt(2, UIPanelType.ChatMain)]
        public void ShowCharaInfo_ChatMain(params object[] arr)
        {
            // The arguments are ignored. The broadcast carries no payload, and the panel is closed
            // by its type through CloseUI, not by instance ID.
            UINotifyMgr.Broadcast("Show_ShortChatMenu_InBattleMain");
            UIHub.instance.CloseUI(UIPanelType.ChatMain);
        }
        /// <summary>
        /// 选择模式
        /// </summary>
        [UIActionAtt(3, UIPanelType.ChatMain)]
        public void ShowSelectRoom_ChatMain(params object[] arr)
        {
            // None of the chat actions test the binder for null, so the instance in arr[0] must
            // still be open.
            UIHub.instance.GetBinder<UIBinderChatMain>((int)arr[0]).InitRooms();
        }

        /// <summary>
        /// 回到最初ui
        /// </summary>
        [UIActionAtt(4, UIPanelType.ChatMain)]
        public void BackToChat_ChatMain(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderChatMain>((int)arr[0]).BackToChat();
        }

        /// <summary>
        /// 选择表情
        /// </summary>
        [UIActionAtt(5, UIPanelType.ChatMain)]
        public void ShowExpression_ChatMain(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderChatMain>((int)arr[0]).SetShowExpressionFlag();
        }

        /// <summary>
        /// 文字输入演示
        /// </summary>
        [UIActionAtt(6, UIPanelType.ChatMain)]
        public void SendTxtMode_ChatMain(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderChatMain>((int)arr[0]).SendTxtMode();
        }

        /// <summary>
        /// 录音演示
        /// </summary>
        [UIActionAtt(7, UIPanelType.ChatMain)]
        public void SendVoiceMode_ChatMain(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderChatMain>((int)arr[0]).SendVoiceMode();
        }

        /// <summary>
        /// 表情左
        /// </summary>
        [UIActionAtt(8, UIPanelType.ChatMain)]
        public void ClickLeft_ChatMain(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderChatMain>((int)arr[0]).LeftExpression();
        }

        /// <summary>
        /// 表情右
        /// </summary>
        [UIActionAtt(9, UIPanelType.ChatMain)]
        public void ClickRight_ChatMain(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderChatMain>((int)arr[0]).RightExpression();
        }
        /// <summary>
        /// 文字输入
        /// </summary>
        [UIActionAtt(10, UIPanelType.ChatMain)]
        public void InputTxt_ChatMain(params object[] arr)
        {
            // The text comes from arr[0] through ToString and the instance ID from arr[2]. arr[1]
            // is not read.
            UIHub.instance.GetBinder<UIBinderChatMain>((int)arr[2]).SetTxt(arr[0].ToString());
        }
        /// <summary>
        /// 发送文字
        /// </summary>
        [UIActionAtt(12, UIPanelType.ChatMain)]
        public void SendTxt_ChatMain(params object[] arr)
        {
            // Sends with string.Empty as the argument. In this handler, typed text reaches the
            // binder only through SetTxt in action 10.
            UIHub.instance.GetBinder<UIBinderChatMain>((int)arr[0]).SendMessage(string.Empty);
        }

        /// <summary>
        /// 开始录音
        /// </summary>
        [UIActionAtt(11, UIPanelType.ChatMain)]
        public void RecordVoice_ChatMain(params object[] arr)
        {
            // Starts recording for the instance in arr[0]. Switching to voice mode is a separate
            // action, number 7.
            UIHub.instance.GetBinder<UIBinderChatMain>((int)arr[0]).StartRecordVoice();
        }


    }
}
