/*
 * Member list panel for the player's guild. OnStart registers a new-feature marker under _NewKey,
 * sets labels, disables four sort highlight controls and requests the member list. RefreshMembers
 * reads the stored list, publishes it in TD.obj and reapplies the last sort. Each Order method
 * sorts a new copy of guildmember, pushes it to list control 2 and records the column and
 * direction in last_order, so a later refresh keeps the same order. OnEnd removes the marker
 * registered in OnStart.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public class UIBinderGuildInfo_MemberMain : UIBinder
    {
        string _NewKey = "1030";
        /// <summary>
        /// Index 0 holds the sort column 0–5 (level, reborn, fight, position, active, time). Index
        /// 1 is 1 for ascending and 0 for descending.
        /// </summary>
        int[] last_order = new int[] { -1, -1 };
        List<guild_member_info> guildmember;

        /// <summary>
        /// These are write-only properties: assigning one updates control 4 or list control 2.
        /// </summary>
        private string memberNumInfo { set { onUpdateTxt(4, value.ToString()); } }
        private List<guild_member_info> memberList { set { onUpdateLst<guild_member_info>(2, value); } }
        public UIBinderGuildInfo_MemberMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        public override void OnStart()
        {
            base.OnStart();
            UIFeatureNew.instance.Add(_NewKey, insID, (int)NewFeatureType.GuildMemberRefresh, false);

            onUpdateTxt(3, DataParserHelper.getMessage(4870));
            onUpdateTxt(1, DataParserHelper.getMessage(4871));
            onUpdateName(6, DataParserHelper.getMessage(4872));
            onUpdateName(5, DataParserHelper.getMessage(4873));
            onUpdateName(9, DataParserHelper.getMessage(4314));
            onUpdateState(11, UIStateType.Disable);
            onUpdateState(12, UIStateType.Disable);
            onUpdateState(14, UIStateType.Disable);
            onUpdateState(15, UIStateType.Disable);
            // guildmember stays null until RefreshMembers runs.
            Protocol_guild.GuildMemberGetList();
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        #region Custom Functions

        public void RefreshMembers()
        {
            guildmember = DataStorage.Instance.my_guild_member_info_arr;
            // This stores the list as read from DataStorage. The Order methods then build new
            // lists with ToList, so the stored list's order is left unchanged.
            TD.obj["GuildMember_ItemGuildPray_LogDetail"] = guildmember;
            switch (last_order[0])
            {
                case 0: OrderLevel(last_order[1] > 0); break;
                case 1: OrderReborn(last_order[1] > 0); break;
                case 2: OrderFight(last_order[1] > 0); break;
                case 3: OrderPosition(last_order[1] > 0); break;
                case 4: OrderActive(last_order[1] > 0); break;
                case 5: OrderTime(last_order[1] > 0); break;
                // With no earlier sort, last_order[0] is -1. That falls through to
                // OrderPosition(false), which sorts by place descending and sets last_order to {3,
                // 0}.
                default: OrderPosition(false); break;
            }
            memberNumInfo = $"{DataStorage.Instance.my_guild_info.member_num}/{DataStorage.Instance.my_guild_info.member_max}";
            // Control 6 is shown only to viewers at ViceLeader place or above.
            if (UIFeatureGuild.GetMyGuildDetail().place >= (int)GuildPlaceType.ViceLeader) onUpdateState(6, UIStateType.Show);
            else onUpdateState(6, UIStateType.Hide);
        }
        public void QuitGuild()
        {
            // A leader who is the only member (guildmember.Count == 1) is offered a dismiss
            // instead of a quit. Both paths act only on Confirm. guildmember has to be filled by
            // RefreshMembers first.
            if (UIFeatureGuild.GetMyGuildDetail().place == (int)GuildPlaceType.Leader && guildmember.Count == 1) { UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4874), new Dictionary<UIEnum_CheckDlgBtnType, string>() { {UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015)}, { UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016)}, }, (btnType) =>
               {
                    if (btnType == UIEnum_CheckDlgBtnType.Confirm) Protocol_guild.GuildDismiss();
               }); }
            else UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4977), new Dictionary<UIEnum_CheckDlgBtnType, string>() { { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) }, { UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016) }, }, (btnType) =>
            {
                if (btnType == UIEnum_CheckDlgBtnType.Confirm) Protocol_guild.GuildQuit();
            });
        }
        public void OrderLevel(bool isup0)
        {
            // OrderBy is stable, so members with equal keys keep their previous relative order.
            if (isup0) guildmember = guildmember.OrderBy(i => i.raw_level).ToList();
            else guildmember = guildmember.OrderByDescending(i => i.raw_level).ToList();
            memberList = guildmember;
            last_order[0] = 0;
            last_order[1] = isup0 ? 1 : 0;
        }
        public void OrderReborn(bool isup1)
        {
            // Reborn, Fight, Active and Time each enable one of controls 11, 12, 14 and 15 and
            // disable the other three. Level and Position leave them unchanged.
            onUpdateState(11, UIStateType.Enable);
            onUpdateState(12, UIStateType.Disable);
            onUpdateState(14, UIStateType.Disable);
            onUpdateState(15, UIStateType.Disable);
            if (isup1) guildmember = guildmember.OrderBy(i => i.reborn).ToList();
            else guildmember = guildmember.OrderByDescending(i => i.reborn).ToList();
            memberList = guildmember;
            last_order[0] = 1;
            last_order[1] = isup1 ? 1 : 0;
        }
        public void OrderFight(bool isup2)
        {
            onUpdateState(11, UIStateType.Disable);
            onUpdateState(12, UIStateType.Enable);
            onUpdateState(14, UIStateType.Disable);
            onUpdateState(15, UIStateType.Disable);
            if (isup2) guildmember = guildmember.OrderBy(i => i.battle_power).ToList();
            else guildmember = guildmember.OrderByDescending(i => i.battle_power).ToList();
            memberList = guildmember;
            last_order[0] = 2;
            last_order[1] = isup2 ? 1 : 0;
        }
        public void OrderPosition(bool isup3)
        {
            if (isup3) guildmember = guildmember.OrderBy(i => i.place).ToList();
            else guildmember = guildmember.OrderByDescending(i => i.place).ToList();
            memberList = guildmember;
            last_order[0] = 3;
            last_order[1] = isup3 ? 1 : 0;
        }
        public void OrderActive(bool isup4)
        {
            onUpdateState(11, UIStateType.Disable);
            onUpdateState(12, UIStateType.Disable);
            onUpdateState(14, UIStateType.Enable);
            onUpdateState(15, UIStateType.Disable);
            if (isup4) guildmember = guildmember.OrderBy(i => i.activity).ToList();
            else guildmember = guildmember.OrderByDescending(i => i.activity).ToList();
            memberList = guildmember;
            last_order[0] = 4;
            last_order[1] = isup4 ? 1 : 0;
        }
        public void OrderTime(bool isup4)
        {
            onUpdateState(11, UIStateType.Disable);
            onUpdateState(12, UIStateType.Disable);
            onUpdateState(14, UIStateType.Disable);
            onUpdateState(15, UIStateType.Enable);
            // last_online is stored as text and parsed with DateTime.Parse to get each member's
            // sort key.
            if (isup4) guildmember = guildmember.OrderBy(i => DateTime.Parse(i.last_online)).ToList();
            else guildmember = guildmember.OrderByDescending(i => DateTime.Parse(i.last_online)).ToList();
            memberList = guildmember;
            last_order[0] = 5;
            last_order[1] = isup4 ? 1 : 0;
        }

        #endregion

        public override void OnEnd()
        {
            base.OnEnd();
            // Removes the marker added in OnStart with the same key, instance and type.
            UIFeatureNew.instance.Remove(_NewKey, insID, (int)NewFeatureType.GuildMemberRefresh, false);
        }
    }
}
