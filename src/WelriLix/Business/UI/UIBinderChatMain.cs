/*
 * Main chat screen. `OnStart` sets localized labels, resets the tab, expression and input-mode
 * state, and hooks the input field so finishing an edit calls `SendMessage`. `SelectTab` shows one
 * tab's panels, then calls `ShowExpression` and `CheckSendVoiceOrSendTxt`, which lay out panels
 * from `TabIndex`, `ExpressionShow` and `IsSendTxt`. The typed text lives in `Message`, mirrored
 * to input slot 22 through `_Message`; `SendMessage` passes it to `UIFeatureChat.Say` and clears
 * it.
 */
using System.Collections.Generic;
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using WelriLix.Util.Notify;
using UnityEngine.UI;

/*
 *微聊主界面
*/
namespace WelriLix.Business.UI
{
    public class UIBinderChatMain : UIBinder
    {
        /// <summary>
        /// Current input text; always write it through `_Message` so input slot 22 shows the same
        /// value.
        /// </summary>
        string Message;
        /// <summary>
        /// -1 means no tab is chosen yet, so the first `SelectTab` call always goes through.
        /// </summary>
        int TabIndex;
        /// <summary>
        /// Controls whether expression panel 17 is open and which panel sizes `ShowExpression`
        /// applies.
        /// </summary>
        bool ExpressionShow;
        // true：显示微语文本示范  false：语音输出界面
        bool IsSendTxt = true;
        private string _Message{get{
            return Message;
        }
        set{
            Message=value;
            onUpdateIptInitStr(22,value);
        }}
        public UIBinderChatMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }
        
        public override void OnStart()
        {
            base.OnStart();
            // The four tab names are also written to text slots 38 to 41.
            this.onUpdateGroupNames(1,new List<string>(){DataParserHelper.getMessage(10062),DataParserHelper.getMessage(10063),DataParserHelper.getMessage(10064),DataParserHelper.getMessage(10065)});
            this.onUpdateTxt(38,DataParserHelper.getMessage(10062));
            this.onUpdateTxt(39,DataParserHelper.getMessage(10063));
            this.onUpdateTxt(40,DataParserHelper.getMessage(10064));
            this.onUpdateTxt(41,DataParserHelper.getMessage(10065));
            this.onUpdateName(4,DataParserHelper.getMessage(10066));
            this.onUpdateName(25,DataParserHelper.getMessage(10067));
            this.onUpdateName(24,DataParserHelper.getMessage(10068));
            this.onUpdateName(31,DataParserHelper.getMessage(4314));
            this.onUpdateTxt(23,DataParserHelper.getMessage(10069));
            this.onUpdateTxt(28,DataParserHelper.getMessage(10070));
            this.onUpdateTxt(32,DataParserHelper.getMessage(10071));
            this.onUpdateTxt(34,DataParserHelper.getMessage(10072));
            this.onUpdateTxt(36,DataParserHelper.getMessage(10073));
            // Reset on every start so a reopened panel doesn't keep the last tab or mode.
            TabIndex=-1;
            IsSendTxt=true;
            ExpressionShow=false;
            this.onUpdateGroupIdx(1,0);
            InputField ipt = UIHub.instance.GetHolder(this.insID).GetObj(22).GetComponent<InputField>();
            // Ending an edit in slot 22 calls `SendMessage`, which sends whatever is held in
            // `Message`.
            ipt.onEndEdit.AddListener(SendMessage);
        }


        // 0=世界 1=部落 2=私人 3=表情
        public void SelectTab(int index)
        {
            // Picking the current tab again does nothing, so its expression and input state are
            // left alone.
            if(TabIndex==index)
            {
                return;
            }
            TabIndex=index;
            // Switching tabs returns to text mode, closes expressions and hides every tab panel
            // before the chosen one is shown.
            IsSendTxt=true;
            ExpressionShow=false;
            this.onUpdateState_ShowOrHide(2,false);
            this.onUpdateState_ShowOrHide(8,false);
            this.onUpdateState_ShowOrHide(12,false);
            this.onUpdateState_ShowOrHide(19,false);
            this.onUpdateState_ShowOrHide(17,false);
            this.onUpdateState_ShowOrHide(29,false);
            this.onUpdateState_ShowOrHide(26,false);
            // Runs after `TabIndex` is updated so the collapsed sizes apply to the new tab's
            // panels.
            ShowExpression();
            CheckSendVoiceOrSendTxt();
            switch(TabIndex)
            {
                case 0:
                this.onUpdateState_ShowOrHide(2,true);
                this.onUpdateState_ShowOrHide(19,true);
                InitWorldChat();
                break;

                case 1:
                this.onUpdateState_ShowOrHide(8,true);
                this.onUpdateState_ShowOrHide(19,true);
                InitGuildChat();
                break;

                case 2:
                this.onUpdateState_ShowOrHide(12,true);
                this.onUpdateState_ShowOrHide(19,true);
                InitPrivateChat();
                break;

                // The expression tab shows only panel 26 and leaves input bar 19 hidden.
                case 3:
                this.onUpdateState_ShowOrHide(26,true);
                break;

            }
        }


        public void InitRooms()
        {
            // Shows room panel 29 over world chat and hides the chat, the input bar and the
            // expression panel.
            this.onUpdateState_ShowOrHide(29,true);
            this.onUpdateState_ShowOrHide(2,false);
            this.onUpdateState_ShowOrHide(19,false);
            this.onUpdateState_ShowOrHide(17,false);
            // Room 0 means no current room, so the label is blanked; otherwise it shows the prefix
            // text plus the room name.
            if(UIFeatureChat.currentRoom!=0)
            {
                this.onUpdateTxt(30,DataParserHelper.getMessage(10074)+UIFeatureChat.GetRoomName(UIFeatureChat.currentRoom));
            }
            else
            {
                this.onUpdateTxt(30,string.Empty);
            }
            // Each of the three lists is filled by `UIFeatureChat.GetRoomIdList`, using one of two
            // message texts or "recent" as the argument.
            this.onUpdateLst(33,UIFeatureChat.GetRoomIdList(DataParserHelper.getMessage(10071)));
            this.onUpdateLst(35,UIFeatureChat.GetRoomIdList(DataParserHelper.getMessage(10072)));
            this.onUpdateLst(37,UIFeatureChat.GetRoomIdList("recent"));
        }


        //初始化世界频道
        public void InitWorldChat()
        {
            this.onUpdateTxt(5,UIFeatureChat.GetRoomName(UIFeatureChat.currentRoom));
            this.onUpdateLst(7,UIFeatureChat.allworldmessageInfo);
        }

        public void UpdateChats()
        {
            // Asks `UIFeatureChat` to handle new messages for 0 and then redraws the world room
            // name and message list.
            UIFeatureChat.Server_NewMessage(0);
            InitWorldChat();
        }


        //初始化部落
        public void InitGuildChat()
        {
            
        }


        //初始化私人
        public void InitPrivateChat()
        {
            
        }

        //返回默认频道
        public void  BackToChat()
        {
            // Leaves the room list and restores the world chat with the collapsed layout: bar 19
            // at y -460 and the full panel height.
            this.onUpdateState_ShowOrHide(29,false);
            this.onUpdateState_ShowOrHide(2,true);
            this.onUpdateState_ShowOrHide(19,true);
	        this.onUpdateSize(3,new UnityEngine.Vector2(680,810));
	        this.onUpdateSize(6,new UnityEngine.Vector2(658,802));
	        this.onUpdatePos(19,new UnityEngine.Vector2(0,-460));
	        
        }

        public void SetShowExpressionFlag()
        {
            // Toggles the flag and relays out the panels at once.
            if(ExpressionShow==false)
            {
                ExpressionShow=true;
            }
            else
            {
                ExpressionShow=false;
            }
            ShowExpression();
        }

        // 显示和不显示表情
        public void ShowExpression()
        {
            if(ExpressionShow)
            {
                this.onUpdateState_ShowOrHide(17,ExpressionShow);
                // Opening expressions moves bar 19 from y -460 to -340 (up 120) and shortens the
                // current tab's panels: tab 0 goes from 810 to 700, tabs 1 and 2 from 880 to 760.
                // Other tab values change no sizes.
                this.onUpdatePos(19,new UnityEngine.Vector2(0,-340));
                switch(TabIndex)
                {
                    case 0:
                    this.onUpdateSize(3,new UnityEngine.Vector2(680,700));
                    this.onUpdateSize(6,new UnityEngine.Vector2(658,692));
                    break;
                    case 1:
                    this.onUpdateSize(9,new UnityEngine.Vector2(680,760));
                    this.onUpdateSize(10,new UnityEngine.Vector2(658,752));
                    break;
                    case 2:
                    this.onUpdateSize(14,new UnityEngine.Vector2(680,760));
                    this.onUpdateSize(15,new UnityEngine.Vector2(658,600));
                    break;
                }
            }
            else
            {
                this.onUpdateState_ShowOrHide(17,ExpressionShow);
                this.onUpdatePos(19,new UnityEngine.Vector2(0,-460));
                switch(TabIndex)
                {
                    case 0:
                    this.onUpdateSize(3,new UnityEngine.Vector2(680,810));
                    this.onUpdateSize(6,new UnityEngine.Vector2(658,798));
                    break;
                    case 1:
                    this.onUpdateSize(9,new UnityEngine.Vector2(680,880));
                    this.onUpdateSize(10,new UnityEngine.Vector2(658,872));
                    break;
                    case 2:
                    this.onUpdateSize(14,new UnityEngine.Vector2(680,880));
                    this.onUpdateSize(15,new UnityEngine.Vector2(658,720));
                    break;
                }
            }
        }


        // 输入文本还是语音
        public void CheckSendVoiceOrSendTxt()
        {
            // Text mode shows slots 21, 22 and 25 and hides 24 and 20; voice mode does the
            // reverse, so exactly one input style is visible.
            if(IsSendTxt==true)
            {
                this.onUpdateState_ShowOrHide(24,false);
                this.onUpdateState_ShowOrHide(20,false);
                this.onUpdateState_ShowOrHide(21,true);
                this.onUpdateState_ShowOrHide(22,true);
                this.onUpdateState_ShowOrHide(25,true);
            }
            else
            {
                this.onUpdateState_ShowOrHide(24,true);
                this.onUpdateState_ShowOrHide(20,true);
                this.onUpdateState_ShowOrHide(21,false);
                this.onUpdateState_ShowOrHide(22,false);
                this.onUpdateState_ShowOrHide(25,false);
            }
        }

        public void SendTxtMode()
        {
            IsSendTxt=true;
            CheckSendVoiceOrSendTxt();
        }

        public void SendVoiceMode()
        {
            IsSendTxt=false;
            CheckSendVoiceOrSendTxt();
        }


        // --------------------------------表情
        public void LeftExpression()
        {}

        public void RightExpression()
        {}


        // ------------------换输入框
        public void SetTxt(string Txt)
        {
            // Goes through `_Message` so the input field shows the new text as well.
            _Message=Txt;
        }


        public void SendMessage(string s="")
        {
            // A null or empty message sends nothing; otherwise it is sent with 0 and "text"
            // whatever the tab, then cleared, which also empties slot 22.
            if(string.IsNullOrEmpty(Message))
            {
                return;
            }
            UIFeatureChat.Say(Message,0,"text");
            _Message=string.Empty;
        }

        public void StartRecordVoice()
        {}
    }
}
