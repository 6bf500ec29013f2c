/*
 * Renders one guild member row from a guild_member_info: labels, VIP marker, level, power, reborn
 * icon, position, activity, online state, avatar and total contribution. It reads the manage mode
 * of open GuildInfo_MemberDetailTip binders to show or hide the manage button in slot 23. It shows
 * the capture-leader button in slot 24 for the leader row when the leader has been offline longer
 * than the configured days and the local player's index in the member list is within the
 * configured top range. MemberDetailShow, ManageMode and Capture open the detail tip, switch the
 * tips into manage mode, and send the capture request.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using System;
using System.Linq;

namespace WelriLix.Business.UI
{
    public class UIBinderItemCharaGuildInfo : UIBinder
    {
        public UIBinderItemCharaGuildInfo(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        string _level { set { onUpdateTxt(2, value); } }
        string _name { set { onUpdateTxt(3, value); } }
        string _icon { set { onUpdateImg(6, value); } }
        string _fight { set { onUpdateTxt(4, value); } }
        string _reborn { set { onUpdateTxt(9, value); } }
        string _position { set { onUpdateTxt(10, value); } }
        string _active { set { onUpdateTxt(11, value); } }
        string _state { set { onUpdateTxt(12, value); } }
        string _avatar { set { onUpdateImg(13, value); } }
        string _contribution { set { onUpdateTxt(14, value); } }

        private guild_member_info member;
        public override void OnStart(object info)
        {
            base.OnStart(info);

            onUpdateTxt(15, DataParserHelper.getMessage(4903));
            onUpdateTxt(16, DataParserHelper.getMessage(4904));
            onUpdateTxt(17, DataParserHelper.getMessage(4905));
            onUpdateTxt(18, DataParserHelper.getMessage(4906));
            onUpdateTxt(19, DataParserHelper.getMessage(4907));
            onUpdateTxt(20, DataParserHelper.getMessage(4908));
            onUpdateTxt(21, DataParserHelper.getMessage(4909));

            onUpdateTxt(22, DataParserHelper.getMessage(10015));
            onUpdateTxt(25, DataParserHelper.getMessage(10016));

            // Filled from the row data; a non-guild_member_info value makes member null.
            member = info as guild_member_info;

            //vip
            if (member.is_vip == 1)
            {
                onUpdateState(1, UIStateType.Show);
            }
            else
            {
                onUpdateState(1, UIStateType.Hide);
            }
            //名字
            _name = member.name;
            //等级
            _level = DataParserHelper.getMessage(4227) + (member.raw_level % 1000).ToString();
            //战力
            _fight = member.battle_power.ToString();
            //转生
            var reborn = UIFeatureCommon.GetReBornIcon(member.reborn);
            // Slot 9 gets the icon image, or is hidden when no icon name comes back.
            if (reborn != string.Empty)
            {
                onUpdateImg(9, reborn);
            }
            else
            {
                onUpdateState(9, UIStateType.Hide);
            }
            //职位
            _position = UIFeatureGuild.GetPosition(member.place);
            //活跃
            _active = member.activity.ToString();
            //状态
            _state = UIFeatureFriend.ShowOffLineTime(member.last_online);
            //头像
            _avatar = member.avatar;
            //贡献
            _contribution = member.contribution_total.ToString();

            // With several open detail-tip binders, the last one visited decides the mode.
            bool inManageMode = false;
            UIHub.instance.GetBinders<UIBinderGuildInfo_MemberDetailTip>(UIPanelType.GuildInfo_MemberDetailTip).
            ForEach(i =>
            {
                inManageMode = i.inManagerMode();
            });

            var myGuildDetail = UIFeatureGuild.GetMyGuildDetail();
            // Players whose own place is below 5 never see the manage button, and neither does
            // anyone while manage mode is on.
            if (myGuildDetail.place < 5 || inManageMode)
            {
                onUpdateState(23, UIStateType.Hide);
            }
            else
            {
                onUpdateState(23, UIStateType.Show);
            }
            onUpdateState(24, UIStateType.Hide);
            // Only the row with place 10 can offer capture. Example: capture_leader_offline_day 7
            // and last_online 8 days ago passes this check.
            if (member.place == 10)
            {
                var lastonLine = DateTime.Parse(member.last_online);
                if ((DateTime.Now.Subtract(lastonLine)).TotalDays >
                   PrototypeStorage.Instance.s_guild_setting.capture_leader_offline_day)
                {
                    var myGuildDetail1 = UIFeatureGuild.GetMyGuildDetail();
                    var myGuildMembers = DataStorage.Instance.my_guild_member_info_arr.ToList();
                    // Position of the local player's entry in the member list; with
                    // capture_leader_top_member 3, indices up to 4 show the button.
                    int index = myGuildMembers.IndexOf(myGuildDetail1);
                    if (index <= PrototypeStorage.Instance.s_guild_setting.capture_leader_top_member + 1)
                    {
                        onUpdateState(24, UIStateType.Show);
                    }
                }
            }
        }

        //界面打开
        public void MemberDetailShow()
        {
            // The detail tip reads this member from TD.obj under "MemberDetail_MemberDetailTip".
            TD.obj["MemberDetail_MemberDetailTip"] = member;
            UIHub.instance.LoadUI(UIPanelType.GuildInfo_MemberDetailTip);
        }

        //管理按钮
        public void ManageMode()
        {
            // Hides this row's button and switches each open detail tip into manage mode.
            onUpdateState(23, UIStateType.Hide);

            UIHub.instance.GetBinders<UIBinderGuildInfo_MemberDetailTip>(UIPanelType.GuildInfo_MemberDetailTip).
            ForEach(i =>
            {
                i.setManagerMode(true);
            });
        }

        //夺取帮主
        public void Capture()
        {
            Protocol_guild.GuildCaptureLeader();
        }
    }
}
