/*
 * One chat message row. `OnStart` takes a `chat_message_info` and shows one of three layouts:
 * sender id 0 is a system line in slot 12, another player's message uses group 1, and the player's
 * own message uses group 7. Non-text messages show a voice marker and placeholder text. The
 * holder's `UIDynamicChatPanel` is then reset.
 */
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using WelriLix.Util.Notify;
using UnityEngine;

/*
 *微聊列表
*/
namespace WelriLix.Business.UI
{
    public class UIBinderItemChat : UIBinder
    {
        //Voice
        chat_message_info chatmessInfo;
        UIDynamicChatPanel dt;
        public UIBinderItemChat(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }
        
        public override void OnStart(object info)
        {
            base.OnStart(info);
            //Voice
            chatmessInfo = info as chat_message_info;

            // All three layouts start hidden so a reused row shows only the one picked below.
            this.onUpdateState_ShowOrHide(12,false);
            this.onUpdateState_ShowOrHide(7,false);
            this.onUpdateState_ShowOrHide(1,false);
            // Sender id 0 marks a system line; slot 12 is both shown and given the content.
            if(chatmessInfo.sender_id==0)
            {
                this.onUpdateState_ShowOrHide(12,true);
                this.onUpdateTxt(12,chatmessInfo.content);
            }
            else if(chatmessInfo.sender_id!=DataStorage.Instance.my_character_info.id)
            {
                this.onUpdateState_ShowOrHide(1,true);
                this.onUpdateTxt(2,chatmessInfo.sender_name);
                // Any `message_type` other than "text" is treated as voice, with "voice time"
                // shown in place of the content.
                if(chatmessInfo.message_type=="text")
                {
                    this.onUpdateTxt(6,chatmessInfo.content);

                    this.onUpdateState_ShowOrHide(5,false);
                }
                else
                {
                    this.onUpdateState_ShowOrHide(5,true);
                    this.onUpdateTxt(6,"voice time");
                }
                // Another player's VIP mark comes from "vip" in `sender_extra`; the player's own
                // mark comes from `UIFeatureChara.IsVip` below.
                this.onUpdateState_ShowOrHide(4,chatmessInfo.sender_extra.Contains("vip"));
            }
            else if(chatmessInfo.sender_id==DataStorage.Instance.my_character_info.id)
            {
                this.onUpdateState_ShowOrHide(7,true);
                this.onUpdateTxt(8,chatmessInfo.sender_name);
                if(chatmessInfo.message_type=="text")
                {
                    this.onUpdateTxt(11,chatmessInfo.content);

                    this.onUpdateState_ShowOrHide(10,false);
                }
                else
                {
                    this.onUpdateState_ShowOrHide(10,true);
                    this.onUpdateTxt(11,"voice time");

                }
                this.onUpdateState_ShowOrHide(9,UIFeatureChara.IsVip(DataStorage.Instance.my_character_info.id)); 
            }

                //Voice
                UIHolder antiShake = UIHub.instance.GetHolder(this.insID);
                dt = antiShake.gameObject.GetComponent<UIDynamicChatPanel>();
                // Called for every row after its content is set, system lines included.
                dt.ResetCon();
        }

        public void PlayOtherVoice()
        {
            
        }

        public void PlayMyVoice()
        {
            
        }

        public void ShowCharaInfo()
        {
            
        }
    }
}
