/*
 * One row in the chat room list. `OnStart` receives a room id as a boxed int, shows the room name
 * and turns on the one marker for the room's status. `SelectRoom` enters that room through
 * `UIFeatureChat`.
 */
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using WelriLix.Util.Notify;
using UnityEngine;

/*
 *微聊频道列表
*/
namespace WelriLix.Business.UI
{
    public class UIBinderItemChannel : UIBinder
    {
        int ChannelId;
        int status;
        public UIBinderItemChannel(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }
        
        public override void OnStart(object info)
        {
            base.OnStart(info);
            // The info must be a boxed int room id; it is kept for `SelectRoom`.
            ChannelId=(int)info;
            this.onUpdateName(1,UIFeatureChat.GetRoomName(ChannelId));
            status=UIFeatureChat.GetRoomStatus(ChannelId);
            // Status 1 shows slot 3, 2 shows slot 5, 3 shows slot 4 and 4 shows slot 2; any other
            // status shows no marker.
            this.onUpdateState_ShowOrHide(3,status==1? true:false);
            this.onUpdateState_ShowOrHide(5,status==2? true:false);
            this.onUpdateState_ShowOrHide(4,status==3? true:false);
            this.onUpdateState_ShowOrHide(2,status==4? true:false);
        }

        public void SelectRoom()
        {
            UIFeatureChat.EnterRoom(ChannelId);
        }

    }
}
