/*
 * Shows a detail tip for one guild member and offers a menu of actions on that member. OnStart
 * fills the menu labels, reads the member from the shared TD.obj table, binds it to child item 1,
 * starts in view mode and then disables actions when the member is the viewer. setManagerMode
 * swaps between a view group of controls and a manage group, and lets only viewers at ViceLeader
 * place or above into manage mode. Group_MenuSelect records the chosen option in selectnum and
 * sends the matching request. Refresh uses selectnum to pick a result message, rebinds the member
 * from the stored guild list and tells each open member list panel to refresh.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using System.Collections.Generic;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public class UIBinderGuildInfo_MemberDetailTip : UIBinder
    {
        guild_member_info member;
        bool manageMode;
        /// <summary>
        /// -1 means no option has been chosen yet; Refresh only reacts to 0, 2, 3, 4 and 5, so it
        /// shows no message in that state.
        /// </summary>
        int selectnum = -1;
        public UIBinderGuildInfo_MemberDetailTip(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        public override void OnStart()
        {
            base.OnStart();
            onUpdateGroupNames(9, new List<string>() { DataParserHelper.getMessage(4941), DataParserHelper.getMessage(4942), DataParserHelper.getMessage(4943), DataParserHelper.getMessage(4944), DataParserHelper.getMessage(4945), DataParserHelper.getMessage(4946), DataParserHelper.getMessage(4945) });
            UIFeatureUnlock.Add(44, insID, 10, 11, -1);
            // The member is taken from TD.obj under this key, so whatever opens this tip has to
            // store it there first.
            member = TD.obj["MemberDetail_MemberDetailTip"] as guild_member_info;
            onUpdateSonItem<guild_member_info>(1, member);
            // ViceLeaderPower runs after setManagerMode, so its disables on the viewer's own entry
            // come after the show/hide pass.
            setManagerMode(false);
            ViceLeaderPower();
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        #region Custom Functions

        public bool inManagerMode() { return manageMode; }
        /// <summary>
        /// manageMode is forced to false below ViceLeader place. For example, a Normal member
        /// calling setManagerMode(true) still gets manageMode false and the view controls 12 and 14
        /// shown.
        /// </summary>
        public void setManagerMode(bool b)
        {
            int myplace = UIFeatureGuild.GetMyGuildDetail().place;
            if (myplace < (int)GuildPlaceType.ViceLeader) { manageMode = false; }
            else { manageMode = b; }
            if (manageMode)
            {
                onUpdateState_ShowOrHide(13, true);
                onUpdateState_ShowOrHide(15, true);
                onUpdateState_ShowOrHide(12, false);
                onUpdateState_ShowOrHide(14, false);
                // A leader gets controls 4 and 5 (kick and leader change in Group_MenuSelect). A
                // vice leader gets only control 6, which also leads to the kick path.
                if (myplace == (int)GuildPlaceType.Leader)
                {
                    onUpdateState(5, UIStateType.Show);
                    onUpdateState(4, UIStateType.Show);
                    onUpdateState(6, UIStateType.Hide);
                }
                else
                {
                    onUpdateState(5, UIStateType.Hide);
                    onUpdateState(4, UIStateType.Hide);
                    onUpdateState(6, UIStateType.Show);
                }
            }
            else
            {
                onUpdateState_ShowOrHide(13, false);
                onUpdateState_ShowOrHide(15, false);
                onUpdateState_ShowOrHide(12, true);
                onUpdateState_ShowOrHide(14, true);
            }
        }
        /// <summary>
        /// The chat control 8 is disabled while the chat system is locked. Every action control
        /// from 2 to 8 is disabled when the member is the viewer. This method only disables and
        /// never re-enables a control.
        /// </summary>
        void ViceLeaderPower()
        {
            if (GameSystem.SystemUnlockManager.IsLocked(ENUM_SYSTEM_UNLOCK.ENUM_SYSTEM_UNLOCK_SYSTEM_UNLOCK_CHAT)) onUpdateState(8, UIStateType.Disable);
            guild_member_info myinfo = UIFeatureGuild.GetMyGuildDetail();
            if (myinfo.character_id == member.character_id)
            {
                onUpdateState(2, UIStateType.Disable);
                onUpdateState(3, UIStateType.Disable);
                onUpdateState(4, UIStateType.Disable);
                onUpdateState(8, UIStateType.Disable);
                onUpdateState(7, UIStateType.Disable);
                onUpdateState(6, UIStateType.Disable);
                onUpdateState(5, UIStateType.Disable);
            }
        }

        public void Group_MenuSelect(int idx)
        {
            // selectnum is set before any check, so it holds the last option tapped even when that
            // option stops early with a message.
            selectnum = idx;
            switch (idx)
            {
                case 0:
                    // An existing friend entry for this character with relationship 2 shows a
                    // message instead of sending a friend request.
                    if (DataStorage.Instance.my_friends_info_arr.Find(i => i.target_character_id == member.character_id && i.relationship == 2) != null)
                    {
                        UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(3052), 400f);
                        return;
                    }
                    Protocol_utility.FriendApply(member.character_id);
                    break;
                case 1: break;
                case 2:
                    // Promotion is refused for members already at ViceLeader place or above.
                    if (member.place >= (int)GuildPlaceType.ViceLeader)
                    {
                        UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4973), 400f);
                        return;
                    }
                    Protocol_guild.GuildMemberPromote(member.character_id);
                    break;
                case 3:
                    // Demotion is refused for members at Normal place or below.
                    if (member.place <= (int)GuildPlaceType.Normal)
                    {
                        UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4972), 400f);
                        return;
                    }
                    Protocol_guild.GuildMemberDemotion(member.character_id);
                    break;
                case 4:
                case 6:
                    // Kicking is refused for the viewer's own entry (id against PlayerUID) and for
                    // the leader. In every other case a confirm dialog sends the kick only when
                    // Confirm is pressed.
                    if (member.id == GameSystem.PlayerManager.Instance.PlayerUID) { UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4386), 400f); }
                    else if (member.place == (int)GuildPlaceType.Leader) { UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4387), 400f); }
                    else
                    {
                        UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4388), new Dictionary<UIEnum_CheckDlgBtnType, string>()
                        {
                            {UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)},
                            {UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016)},
                        },
                        (btnType) =>
                        {
                            if (btnType == UIEnum_CheckDlgBtnType.Confirm) Protocol_guild.GuildMemberKick(member.character_id);
                        });
                    }
                    break;
                case 5:
                    // A leader change is refused only for the viewer's own entry; otherwise it
                    // needs Confirm in the dialog.
                    if (member.id == GameSystem.PlayerManager.Instance.PlayerUID) { UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4386), 400f); }
                    else
                    {
                        UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4389), new Dictionary<UIEnum_CheckDlgBtnType, string>()
                        {
                            {UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)},
                            {UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016)},
                        },
                        (btnType) =>
                        {
                            if (btnType == UIEnum_CheckDlgBtnType.Confirm) Protocol_guild.GuildChangeLeader(member.character_id);
                        });
                    }
                    break;
                default: break;
            }
        }

        public void Refresh()
        {
            if (selectnum == 0) { UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4974), 400f); }
            if (selectnum == 2) { UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4390), 400f); }
            if (selectnum == 3) { UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4391), 400f); }
            // OnBtnClose does not return, so after options 4 and 5 the rebind and list refresh
            // below still run.
            if (selectnum == 4) { UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4975), 400f); OnBtnClose(); }
            if (selectnum == 5) { UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4976), 400f); OnBtnClose(); }
            foreach (guild_member_info item in DataStorage.Instance.my_guild_member_info_arr)
            {
                // Matching is by id. If the member is no longer in the stored list, member and the
                // bound item stay as they were.
                if (member.id == item.id)
                {
                    member = item;
                    onUpdateSonItem<guild_member_info>(1, member);
                    ViceLeaderPower();
                    break;
                }
            }
            // Each open member list panel re-sorts with its last chosen order.
            UIHub.instance.GetBinders<UIBinderGuildInfo_MemberMain>(UIPanelType.GuildInfo_MemberMain).ForEach(i => i.RefreshMembers());
        }
        #endregion
    }
}
