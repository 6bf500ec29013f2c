/*
 * One entry in an add-friend list: OnStart keeps the given character_info, binds it to child item
 * 1, and sets the button state. AddFriend sends an apply request for that character's id, and
 * UpdateFriendStatus re-checks whether the character is already a friend.
 */
using WelriLix.Module.UI;
using WelriLix.Module;

namespace WelriLix.Business.UI
{
    public class UIBinderItemAddFriend : UIBinder
    {
        private bool _IsFriend;
        /// <summary>
        /// Element 3 is shown for non-friends and element 4 for friends; exactly one of the two is
        /// visible.
        /// </summary>
        private bool IsFriend
        {
            get { return _IsFriend; }
            set
            {
                _IsFriend = value;
                if (_IsFriend)
                {
                    onUpdateState(3, UIStateType.Hide);
                    onUpdateState(4, UIStateType.Show);
                }
                else
                {
                    onUpdateState(3, UIStateType.Show);
                    onUpdateState(4, UIStateType.Hide);
                }
            }
        }
        character_info _CharaInfo;

        public UIBinderItemAddFriend(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID)
        {
        }

        public override void OnStart(object info)
        {
            base.OnStart(info);

            onUpdateTxt(2, DataParserHelper.getMessage(4250));
            onUpdateTxt(2, DataParserHelper.getMessage(4251));

            // A non-character_info argument leaves this null, and AddFriend and UpdateFriendStatus
            // read its id.
            _CharaInfo = info as character_info;

            this.onUpdateSonItem<character_info>(1, _CharaInfo);

            UpdateFriendStatus(0);
        }

        public void AddFriend()
        {
            Protocol_utility.FriendApply(_CharaInfo.id);
        }

        /// <summary>
        /// A nonzero errorCode leaves the current friend state unchanged.
        /// </summary>
        public void UpdateFriendStatus(int errorCode)
        {
            if (errorCode == 0)
            {
                IsFriend = UIFeatureFriend.CharaIsMyFriend(_CharaInfo.id);
            }
        }
    }
}
