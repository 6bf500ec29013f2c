/*
 * One selectable row in the delete-friend list. Each click flips the toggle, adds or removes the
 * character's id in the shared GameSetting.current_delete_friendid_list, and then broadcasts
 * "SelectFriendToDelete". That list is what the main friends panel joins and sends when deleting.
 */
using System.Collections.Generic;
using WelriLix.Module.UI;
using WelriLix.Module;

namespace WelriLix.Business.UI
{
    public class UIBinderItemDeleteFriend : UIBinder
    {
        private bool _IsSelect;
        private bool IsSelect
        {
            get { return _IsSelect; }
            set
            {
                _IsSelect = value;
                onUpdateToggle(2, value);
            }
        }

        character_info _CharaInfo;

        public UIBinderItemDeleteFriend(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        public override void OnStart(object info)
        {
            base.OnStart(info);

            _CharaInfo = info as character_info;

            this.onUpdateSonItem<character_info>(1, _CharaInfo);

            // Every row starts unselected, matching the selection list cleared after each delete.
            IsSelect = false;
        }

        public void SelectDeleteFriend()
        {
            IsSelect = !IsSelect;

            if (IsSelect)
            {
                GameSetting.current_delete_friendid_list.Add(_CharaInfo.id);
            }
            else
            {
                // Removes only the first matching id and then stops.
                for (int i = 0; i < GameSetting.current_delete_friendid_list.Count; i++)
                {
                    if (GameSetting.current_delete_friendid_list[i] == _CharaInfo.id)
                    {
                        GameSetting.current_delete_friendid_list.Remove(GameSetting.current_delete_friendid_list[i]);
                        break;
                    }
                }
            }

            UINotifyMgr.Broadcast("SelectFriendToDelete");
        }
    }
}
