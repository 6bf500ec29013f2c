/*
 * UI binders for guild screens: reviewing join applications as leader, choosing a guild icon,
 * editing the notice, the guild main menu, creating, searching and browsing guilds while the
 * player has no guild, and one mail list row. Each binder sends values to view slots chosen by
 * number through base-class callbacks, and sends protocol requests from OnStart. Its public
 * methods read what DataStorage holds and push it to the view. The applicant panel and its row
 * binders share the selection set UIFeatureGuild.cacheCurSelectApplyMember. Panels also pass data
 * through TD.obj: UIBinderGuildMain.UpdateGuildInfo stores the guild that
 * UIBinderGuildLeader_EditNotice reads in OnStart, so that read depends on the store having
 * happened first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using UnityEngine;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// Applicant list for the guild leader. application_member holds the sorted rows shown, while
    /// the set of chosen ids lives in the shared UIFeatureGuild.cacheCurSelectApplyMember, which
    /// the row binders of panel type ItemCharaGuildApplyInfo also change.
    /// </summary>
    public class UIBinderGuildLeader_ApplyMember : UIBinder
    {
        /// <summary>
        /// Every sort swaps this for a new list built by ToList, so after InitAppication the
        /// DataStorage array it came from keeps its own order.
        /// </summary>
        private List<guild_received_application_info> application_member = new List<guild_received_application_info>();

        /// <summary>
        /// Write-only: it shows the number in text slot 6 and keeps nothing.
        /// </summary>
        private int applyNumInfo
        {
            set
            {
                onUpdateTxt.Invoke(6, value.ToString());
            }
        }

        private List<guild_received_application_info> _memberList;
        /// <summary>
        /// Assigning is what redraws the rows, because the setter pushes the list to list slot 4.
        /// </summary>
        private List<guild_received_application_info> memberList
        {
            get
            {
                return _memberList;
            }
            set
            {
                _memberList = value;
                this.onUpdateLst(4, value);
            }
        }

        public UIBinderGuildLeader_ApplyMember(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }

        /// <summary>
        /// Switches off all three sort indicators (slots 10, 12 and 11) and clears isAll before
        /// asking the server for applications with the arguments 0 and 50.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

            onUpdateName.Invoke(8, DataParserHelper.getMessage(4863));
            onUpdateName.Invoke(7, DataParserHelper.getMessage(4864));
            onUpdateName.Invoke(13, DataParserHelper.getMessage(4314));
            onUpdateTxt.Invoke(14, DataParserHelper.getMessage(4953));
            onUpdateTxt.Invoke(5, DataParserHelper.getMessage(4954));
            onUpdateGroupNames(2, new List<string>()
            {
                DataParserHelper.getMessage(4865), //等级
                DataParserHelper.getMessage(4866), //转生
                DataParserHelper.getMessage(4867), //战力
                DataParserHelper.getMessage(4868), //主角
                DataParserHelper.getMessage(4869), //角色
            });
            onUpdateState.Invoke(10, UIStateType.Disable);
            onUpdateState.Invoke(12, UIStateType.Disable);
            onUpdateState.Invoke(11, UIStateType.Disable);

            isAll = false;

            Protocol_guild.GuildApplicationGet(0, 50);
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();

            UIHub.instance.CloseUI(this.insID);
        }


        /// <summary>
        /// Reads the received-application array from DataStorage and shows its count. It then
        /// applies the default sort, power descending, which also lights the power indicator.
        /// </summary>
        public void InitAppication()
        {
            application_member = DataStorage.Instance.my_guild_received_application_info_arr;
            applyNumInfo = application_member.Count;

            OrderByPower(false);
        }

        /// <summary>
        /// Each sort method lights only its own indicator: 10 for level, 12 for power, 11 for
        /// rebirth. LINQ OrderBy is stable, so ties keep the order left by the previous sort.
        /// </summary>
        public void OrderByLv(bool isUp)
        {
            onUpdateState.Invoke(10, UIStateType.Enable);
            onUpdateState.Invoke(12, UIStateType.Disable);
            onUpdateState.Invoke(11, UIStateType.Disable);

            if (isUp)
            {
                // Only raw_level % 1000 counts, so raw_level 2045 sorts as 45 and comes before 150
                // in ascending order.
                application_member = application_member.OrderBy(i => i.raw_level % 1000).ToList();
            }
            else
            {
                application_member = application_member.OrderByDescending(i => i.raw_level % 1000).ToList();
            }
            memberList = application_member;
        }

        /// <summary>
        /// Sorts by reborn and lights indicator 11. It has the same list swap and redraw as the
        /// other sorts.
        /// </summary>
        public void OrderByRebirth(bool isUp)
        {
            onUpdateState.Invoke(10, UIStateType.Disable);
            onUpdateState.Invoke(12, UIStateType.Disable);
            onUpdateState.Invoke(11, UIStateType.Enable);

            if (isUp)
            {
                application_member = application_member.OrderBy(i => i.reborn).ToList();
            }
            else
            {
                application_member = application_member.OrderByDescending(i => i.reborn).ToList();
            }
            memberList = application_member;
        }

        /// <summary>
        /// Power sort with indicator 12. InitAppication uses this with isUp false, so the strongest
        /// applicant comes first.
        /// </summary>
        public void OrderByPower(bool isUp)
        {
            onUpdateState.Invoke(10, UIStateType.Disable);
            onUpdateState.Invoke(12, UIStateType.Enable);
            onUpdateState.Invoke(11, UIStateType.Disable);

            if (isUp)
            {
                application_member = application_member.OrderBy(i => i.battle_power).ToList();
            }
            else
            {
                application_member = application_member.OrderByDescending(i => i.battle_power).ToList();
            }
            memberList = application_member;
        }

        /// <summary>
        /// Returns without any message when nothing is selected. Otherwise it rejects the batch
        /// with message 3053 when the selected count plus member_num is over member_max. For
        /// example, 3 selected with 48 members and a maximum of 50 gives 51 &gt; 50, so nothing is
        /// sent.
        /// </summary>
        public void Agree()
        {
            if (UIFeatureGuild.cacheCurSelectApplyMember.Count == 0) return;

            if (UIFeatureGuild.cacheCurSelectApplyMember.Count + DataStorage.Instance.my_guild_info.member_num > DataStorage.Instance.my_guild_info.member_max)
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(3053), 400f);
                return;
            }

            if (DataStorage.Instance.my_guild_info.member_num >= DataStorage.Instance.my_guild_info.member_max)
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(3051), 400f);
                return;
            }

            // Joins the ids with commas by putting "," before each one and then dropping the first
            // character, so ids 7 and 9 give ",7,9" and then "7,9". The Remove depends on the
            // Count == 0 return above, because Remove(0, 1) on an empty builder throws.
            allIds = new StringBuilder();
            UIFeatureGuild.cacheCurSelectApplyMember.ForEach(i =>
            {
                allIds.Append("," + i);
            });
            allIds.Remove(0, 1);
            Protocol_guild.GuildApplicationAccept(this.allIds.ToString());
        }

        /// <summary>
        /// Declines the selected applicants. It builds the same comma-joined id string as Agree but
        /// does no capacity check.
        /// </summary>
        public void Refuse()
        {
            if (UIFeatureGuild.cacheCurSelectApplyMember.Count == 0) return;
            allIds = new StringBuilder();            
            UIFeatureGuild.cacheCurSelectApplyMember.ForEach(i=>
            {
                allIds.Append("," + i);
            });    
            allIds.Remove(0, 1);
            Protocol_guild.GuildApplicationDecline(this.allIds.ToString());
        }

        /// <summary>
        /// Asks again for the application list and the member list. It then empties the shared
        /// selection, tells every row binder to clear its check and switches toggle 9 off in the
        /// view.
        /// </summary>
        public void ReAgreeAndRefuse()
        {
            Protocol_guild.GuildApplicationGet(0, 50);
            Protocol_guild.GuildMemberGetList();
            UIFeatureGuild.cacheCurSelectApplyMember.Clear();
            UIHub.instance.GetBinders<UIBinderItemCharaGuildApplyInfo>(UIPanelType.ItemCharaGuildApplyInfo).ForEach(i =>
            {
                i.onSelectAll(false);
            });
            onUpdateToggle(9,false);
        }

        /// <summary>
        /// Mirrors select-all toggle 9. SelectAll flips it and UpdateIsAll recomputes it from the
        /// counts.
        /// </summary>
        private bool isAll = false;
        /// <summary>
        /// Toggles select-all. The shared selection is always cleared first, so switching on gives
        /// exactly the ids in application_member and switching off leaves it empty.
        /// </summary>
        public void SelectAll()
        {
            isAll = !isAll;
            UIFeatureGuild.cacheCurSelectApplyMember.Clear();
            if (isAll)
            {
                // application_member starts as an empty list, so select-all before the
                // application list arrives selects nothing.
                application_member.ForEach(i => 
                {
                    UIFeatureGuild.cacheCurSelectApplyMember.Add(i.id);
                });
            }
            // Pushes the new state to each row binder, so rows show it without adding themselves
            // to the shared selection one at a time.
            UIHub.instance.GetBinders<UIBinderItemCharaGuildApplyInfo>(UIPanelType.ItemCharaGuildApplyInfo).ForEach(i =>
            {
                i.onSelectAll(isAll);
            });
            onUpdateToggle(9, isAll);
        }

        /// <summary>
        /// Turns the toggle on only when the list is not empty and the selection has as many ids as
        /// the list has rows. It compares counts only, so 3 rows with 3 selected ids turns it on.
        /// An empty list keeps it off.
        /// </summary>
        public void UpdateIsAll()
        {
            isAll = false;
            if (application_member.Count > 0 && UIFeatureGuild.cacheCurSelectApplyMember.Count == application_member.Count)
            {
                isAll = true;
            }
            onUpdateToggle(9, isAll);
        }

        /// <summary>
        /// Rebuilt from scratch by each Agree and Refuse call before it is sent.
        /// </summary>
        private StringBuilder allIds = null;

        /// <summary>
        /// When the panel closes, marks tip 24 as read with an empty string argument.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();

            Protocol_character.TipsRead(24, string.Empty);
        }
    }

    /// <summary>
    /// Lets the leader pick a guild icon from the dress configuration.
    /// </summary>
    public class UIBinderGuildLeader_EditIcon : UIBinder
    {
        private List<dress_config> guildIconlist
        {
            set
            {
                // Assigning sends the candidate list to list slot 2.
                this.onUpdateLst(2, value);
            }
        }

        public UIBinderGuildLeader_EditIcon(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }

        public override void OnStart()
        {
            base.OnStart();

            onUpdateName.Invoke(3, DataParserHelper.getMessage(4015));



            // Keeps the dress_config entries with dress_part 201 that also have an item_config
            // entry under the same id. Their order follows the dictionary's enumeration order,
            // which Dictionary does not define.
            List<dress_config> templist = new List<dress_config>();
            if (PrototypeStorage.Instance.dict_dress_config.Values != null)
            {
                foreach (dress_config item in PrototypeStorage.Instance.dict_dress_config.Values)
                {
                    if (item.dress_part == 201 && PrototypeStorage.Instance.dict_item_config.ContainsKey(item.id))
                    {
                        templist.Add(item);
                    }
                }
            }
            guildIconlist = templist;
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();

            UIHub.instance.CloseUI(this.insID);
        }

        /// <summary>
        /// Takes the picked icon name from TD.obj under "UI_Guild_ChangeNewIcon", which this class
        /// never writes. The request goes out only when the name differs from the guild's current
        /// icon, so confirming the current icon sends nothing.
        /// </summary>
        public void ConfirmSelect()
        {
            string iconName = TD.obj["UI_Guild_ChangeNewIcon"].ToString();

            if (iconName != DataStorage.Instance.my_guild_info.icon)
            {
                Protocol_guild.GuildChangeIcon(iconName);
            }
        }
    }

    /// <summary>
    /// Editor for the guild notice. The text being edited is kept in ipt_notice and is also the
    /// input field's starting text.
    /// </summary>
    public class UIBinderGuildLeader_EditNotice : UIBinder
    {
        private string _title
        {
            set
            {
                onUpdateTxt.Invoke(1, value);
            }
        }

        private string ipt_notice;
        /// <summary>
        /// The setter saves the text and pushes it to input slot 2 as its initial string, so Notice
        /// and ChangeNotice also push each edit back to the field.
        /// </summary>
        private string _ipt_notice
        {
            get
            {
                return ipt_notice;
            }
            set
            {
                ipt_notice = value;
                onUpdateIptInitStr.Invoke(2, value);
            }
        }

        private guild_info myguild = null;

        public UIBinderGuildLeader_EditNotice(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }

        public override void OnStart()
        {
            base.OnStart();

            // Reads the guild stored by UIBinderGuildMain.UpdateGuildInfo. If the entry is not a
            // guild_info, "as" gives null and reading notice below throws.
            myguild = TD.obj["notice_GuildLeader_EditNotice"] as guild_info;


            onUpdateName.Invoke(3, DataParserHelper.getMessage(4015));
            

            // Fills the input field through _ipt_notice, so saving without editing keeps the
            // current notice.
            _ipt_notice = myguild.notice;
        }
        /// <summary>
        /// Checks sensitive words first (message 4994), then length. Text with a GetCharCount of 80
        /// is sent, while 81 shows message 3040 and sends nothing.
        /// </summary>
        public void KeepNotice()
        {
            if (UIFeatureCommon.IsSensitiveWord(_ipt_notice))
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4994), 400f);
                return;
            }

            if (UIFeatureCommon.GetCharCount(_ipt_notice) <= 80)
            {
                Protocol_guild.GuildChangeNotice(_ipt_notice);
            }
            else
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(3040), 400f);
            }
        }

        public void Notice(string words)
        {
            _ipt_notice = words;
        }

        public void ChangeNotice(string words)
        {
            _ipt_notice = words;
        }

    }

    /// <summary>
    /// Guild home screen. It registers "new" and unlock markers on its slots, opens the guild
    /// function panels and shares the current guild with the notice editor.
    /// </summary>
    public class UIBinderGuildMain : UIBinder
    {
        /// <summary>
        /// Keys for UIFeatureNew markers. OnEnd must remove each one with the same key, instance
        /// and slot it was added with in OnStart.
        /// </summary>
        string _GuildMemberNewkey = "1031";
        string _NotifyNew = "23";
        string _sendPetNew = "1033";
        string _TraningNew = "1042";
        string _ParyNew = "1044";
        string _ScienceNew = "1043";
        string _CopyNew = "1045";

        guild_info myguild = new guild_info();

        public UIBinderGuildMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
            
        }

        public override void OnStart()
        {
            base.OnStart();

            onUpdateGroupNames(2, new List<string>()
            {
                DataParserHelper.getMessage(4856),//藏经阁
                DataParserHelper.getMessage(4857),//道具发布
                DataParserHelper.getMessage(4858),//福利祈愿
                DataParserHelper.getMessage(4859),//修炼设施
                DataParserHelper.getMessage(4860),//生态科技
                DataParserHelper.getMessage(4861),//公会副本
                DataParserHelper.getMessage(3045),//运势商店

            });
            
            onUpdateName.Invoke(17, DataParserHelper.getMessage(4314));
            onUpdateName.Invoke(18, DataParserHelper.getMessage(4940));
            onUpdateName.Invoke(19, DataParserHelper.getMessage(4939));

            // Marks tip 25 as read only when UIFeatureTips reports it pending.
            if (UIFeatureTips.getTipsValue("25") > 0)
            {
                Protocol_character.TipsRead(25, string.Empty);
            }

            // Each marker is tied to a view slot: member key to 4, notify to 5, pet to 3, training
            // to 16, and 22, 23 and 24 for the next three.
            UIFeatureNew.instance.Add(_GuildMemberNewkey, this.insID, 4);
            UIFeatureNew.instance.Add(_NotifyNew, this.insID, 5);
            UIFeatureNew.instance.Add(_sendPetNew, this.insID, 3);
            UIFeatureNew.instance.Add(_TraningNew, this.insID, 16);

            UIFeatureNew.instance.Add(_ParyNew, this.insID, 22);
            UIFeatureNew.instance.Add(_ScienceNew, this.insID, 23);
            UIFeatureNew.instance.Add(_CopyNew, this.insID, 24);

            // Each unlock entry names two view slots for the feature, for example slots 6 and 7
            // for Unlock.Guild.
            UIFeatureUnlock.Add(Unlock.Guild, this.insID, 6, 7);
            UIFeatureUnlock.Add(Unlock.ProductionCenter, this.insID, 8, 9);
            UIFeatureUnlock.Add(Unlock.GuildPraying, this.insID, 10, 11);
            UIFeatureUnlock.Add(Unlock.Attribute, this.insID, 12, 13);
            UIFeatureUnlock.Add(Unlock.Pet, this.insID, 14, 15);
            UIFeatureUnlock.Add(Unlock.GuildInstance, this.insID, 20, 21);

            
            // Requests the member list and the guild list of type 2 each time the screen opens.
            Protocol_guild.GuildMemberGetList();
            Protocol_guild.GuildGetList(2);

        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();

            UIHub.instance.CloseUI(this.insID);
        }

        /// <summary>
        /// Stores the guild in TD.obj for the notice editor, then hands it to the child item in
        /// slot 1.
        /// </summary>
        public void UpdateGuildInfo()
        {
            myguild = DataStorage.Instance.my_guild_info;
            TD.obj["notice_GuildLeader_EditNotice"] = myguild;
            this.onUpdateSonItem(1, myguild);
        }

        /// <summary>
        /// Casts the index to UIEnum_GuildMainFunc; values without a case do nothing. Pray, Copy
        /// and Pet mark their tips (57, 65, 66) as read before they open their panel.
        /// </summary>
        public void SelectFunc(int idx)
        {
            UIEnum_GuildMainFunc menu = (UIEnum_GuildMainFunc)idx;

            switch (menu)
            {
                case UIEnum_GuildMainFunc.Pray:
                    if (UIFeatureTips.getTipsValue("57") > 0)
                    {
                        Protocol_character.TipsRead(57,string.Empty);
                    }
                    UIHub.instance.LoadUI(UIPanelType.GuildFn_PrayMain);
                    break;
                case UIEnum_GuildMainFunc.Training:
                    // Level 29 gets message 3042 with %num% replaced by 30 and returns before tip
                    // 67 is marked read or any panel opens.
                    if (DataStorage.Instance.my_character_info.level < 30)
                    {
                        UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(3042).Replace("%num%", 30.ToString()), 400f);
                        return;
                    }
                    if (UIFeatureTips.getTipsValue("67") > 0)
                    {
                        Protocol_character.TipsRead(67, string.Empty);
                    }
                    // The copy is used only for its count: with training entries the training info
                    // panel opens, and with none the training main panel opens.
                    List<guild_train_info> myGuilds = new List<guild_train_info>(DataStorage.Instance.my_guild_train_info_arr);
                    if (myGuilds.Count > 0)
                    {
                        UIHub.instance.LoadUI(UIPanelType.GuildInfo_Training);
                    }
                    else
                    {
                        UIHub.instance.LoadUI(UIPanelType.GuildFn_TrainingMain);
                    }
                    break;
                case UIEnum_GuildMainFunc.Science:
                    UIHub.instance.LoadUI(UIPanelType.GuildFn_ScienceMain);
                    break;
                case UIEnum_GuildMainFunc.Copy:
                    if (UIFeatureTips.getTipsValue("65") > 0)
                    {
                        Protocol_character.TipsRead(65, string.Empty);
                    }
                    UIHub.instance.LoadUI(UIPanelType.GuildFn_CopyMain);
                    break;
                case UIEnum_GuildMainFunc.Shop:
                    UIHub.instance.LoadUI(UIPanelType.GuildFn_ShopMain);
                    break;
                case UIEnum_GuildMainFunc.Pet:
                    if (UIFeatureTips.getTipsValue("66") > 0)
                    {
                        Protocol_character.TipsRead(66, string.Empty);
                    }
                    UIHub.instance.LoadUI(UIPanelType.GuildFn_PetMain);
                    break;
            }
        }

        /// <summary>
        /// Removes each marker with the arguments OnStart used. It then checks the tip under the
        /// _NotifyNew key and, if one is pending, marks tip 23 as read.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();

            UIFeatureNew.instance.Remove(_GuildMemberNewkey, this.insID, 4);
            UIFeatureNew.instance.Remove(_NotifyNew, this.insID, 5);
            UIFeatureNew.instance.Remove(_sendPetNew, this.insID, 3);
            UIFeatureNew.instance.Remove(_TraningNew, this.insID, 16);
            UIFeatureNew.instance.Remove(_ParyNew, this.insID, 22);
            UIFeatureNew.instance.Remove(_ScienceNew, this.insID, 23);
            UIFeatureNew.instance.Remove(_CopyNew, this.insID, 24);

            if (UIFeatureTips.getTipsValue(_NotifyNew) > 0)
            {
                Protocol_character.TipsRead(23, string.Empty);
            }

        }

    }

    /// <summary>
    /// Guild creation form for a player with no guild. It checks the name and the diamond balance,
    /// then asks for confirmation before sending the create request.
    /// </summary>
    public class UIBinderGuildNo_Create : UIBinder
    {
        private string ipttitle;
        /// <summary>
        /// The setter only saves the text and pushes it to input slot 3. The name that is checked
        /// and sent is guildName.
        /// </summary>
        private string _Ipt_Naming
        {
            get
            {
                return ipttitle;
            }
            set
            {
                ipttitle = value;
                onUpdateIptInitStr.Invoke(3, value);
            }
        }

        /// <summary>
        /// The last accepted name. UpdateIpt and EndIpt set it, and ConfirmCreate checks it and
        /// sends it.
        /// </summary>
        private string guildName = string.Empty;

        int _costnum = 0;
        private string costTyp
        {
            set
            {
                onUpdateTxt.Invoke(5, value);
            }
        }

        private int costNum
        {
            get
            {
                return _costnum;
            }
            set
            {
                _costnum = value;
                onUpdateTxt.Invoke(6, value.ToString());
            }
        }

        public UIBinderGuildNo_Create(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }

        public override void OnStart()
        {
            base.OnStart();

            onUpdateTxt.Invoke(1, DataParserHelper.getMessage(4855));
            onUpdateName.Invoke(4, DataParserHelper.getMessage(4952));

            // An icon name shown in text slot 5; the cost amount goes to slot 6.
            costTyp = "Icon_Currency_Diam02";
            // Kept in costNum for the dialog, while ConfirmCreate reads the setting again for the
            // balance check.
            costNum = PrototypeStorage.Instance.s_guild_setting.create_guild_money;

            _Ipt_Naming = string.Empty;

            onUpdateTxt.Invoke(2, DataParserHelper.getMessage(4955));
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();

            UIHub.instance.CloseUI(this.insID);
        }

        /// <summary>
        /// Accepts text whose CalWordsLength is 12 or less. Longer text pushes the last accepted
        /// guildName back into the field, so typing a 13th unit puts back the previous 12.
        /// </summary>
        public void UpdateIpt(string createName)
        {
            if (UIFeatureCommon.CalWordsLength(createName) <= 12)
            {
                guildName = createName;
            }
            else
            {
                _Ipt_Naming = guildName;
            }
        }

        /// <summary>
        /// Takes the final text as it is, with no length check.
        /// </summary>
        public void EndIpt(string str)
        {
            guildName = str;
        }

        public void ConfirmCreate()
        {
            // Stops the default button sound so that this method can play its own: touch when the
            // dialog opens, fail otherwise.
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            bool dialogOpened = false;
            // The checks run in order: empty name, diamonds, all-digit name, HasIllegalChar,
            // sensitive words. Only the first failure is reported.
            if (guildName == string.Empty)
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(3001), 400f);
            }
            else if (GameSystem.CurrencyManager.Instance.GetCurrency(GameSystem.CurrencyType.Diamond).Value < PrototypeStorage.Instance.s_guild_setting.create_guild_money)
            {
                // Used when the diamond balance is below create_guild_money. The name checks after
                // this are skipped in that case.
                UIFeatureCommon.CheckCostMoneyEnough(2, PrototypeStorage.Instance.s_guild_setting.create_guild_money);
            }
            else if (UIFeatureGuild.IsNumber(guildName))
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4393), 400f);
            }
            else if (UIFeatureCommon.HasIllegalChar(guildName))
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4394), 400f);
            }
            else if (UIFeatureCommon.IsSensitiveWord(guildName))
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4395), 400f);
            }
            else
            {
                // The create request is sent only if the player confirms the dialog, and the sound
                // only tells whether validation passed.
                dialogOpened = true;
                string message = DataParserHelper.getMessage(4397);
                UIHub.instance.LoadCheckCostDialogUI(
                   DataParserHelper.getMessage(4473),
                   UIFeatureCommon.GetItemIcon(2),
                   costNum,
                   message,
                   new Dictionary<UIEnum_CheckDlgBtnType, string>{
                       { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4366) },
                       { UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4367) }
                   }, btn =>
                   {

                       if (btn == UIEnum_CheckDlgBtnType.Confirm)
                       {
                           // The lambda reads guildName through this when the button is pressed,
                           // so the sent name is whatever the field holds at that moment.
                           Protocol_guild.GuildCreate(guildName, string.Empty);
                       }
                   });
            }

            if (dialogOpened)
            {
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
            }
            else
            {
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
        }

        /// <summary>
        /// Closes the create form and the no-guild main panel, shows message 4398, then opens the
        /// guild main screen.
        /// </summary>
        public void ReCreate()
        {
            UIHub.instance.CloseUI(UIPanelType.GuildNo_Create);
            UIHub.instance.CloseUI(UIPanelType.GuildNo_Main);
            UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4398), 400f);
            UIHub.instance.LoadUI(UIPanelType.GuildMain);
        }
    }


    /// <summary>
    /// No-guild main screen with the top guild list and a search box for an id or a name.
    /// </summary>
    public class UIBinderGuildNo_Main : UIBinder
    {
        private string iptname;
        private string _iptname
        {
            get
            {
                return iptname;
            }
            set
            {
                iptname = value;
                onUpdateIptInitStr.Invoke(3, value);
            }
        }

        /// <summary>
        /// Set from both input callbacks, with no filtering, and checked in ConfirmSearch.
        /// </summary>
        private string searchGuildName = string.Empty;

        private List<guild_info> _guildDetailList
        {
            set
            {
                this.onUpdateLst(2, value);
            }
        }

        public UIBinderGuildNo_Main(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        /// <summary>
        /// Requests guild list type 2 and empties the stored outgoing applications. It resets input
        /// slot 3 straight through the callback, so iptname is left unchanged.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

            onUpdateTxt.Invoke(1, DataParserHelper.getMessage(4854));
            onUpdateName.Invoke(4, DataParserHelper.getMessage(4314));
            onUpdateName.Invoke(5, DataParserHelper.getMessage(4949));
            onUpdateName.Invoke(6, DataParserHelper.getMessage(4950));
            onUpdateTxt.Invoke(7, DataParserHelper.getMessage(4951));
            Protocol_guild.GuildGetList(2);
            DataStorage.Instance.my_guild_application_info_arr.Clear();

            onUpdateIptInitStr(3, string.Empty);
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();

            UIHub.instance.CloseUI(this.insID);
        }

        /// <summary>
        /// Writes the order to "IDOrder_GuildNo_Main". UIBinderGuildNo_Recommend writes the same
        /// key, so the panel that updates last sets it.
        /// </summary>
        public void UpdateGuilds()
        {
            List<guild_info> recomendlist = UIFeatureGuild.GetGuildRecommendList(UIEnum_GuildListType.Top);

            TD.obj["IDOrder_GuildNo_Main"] = UIFeatureGuild.GetRecommendGuildOrder(recomendlist);
            _guildDetailList = recomendlist;
        }

        public void UpdateIpt(string guildName)
        {
            searchGuildName = guildName;
        }

        public void EndIpt(string guildName)
        {
            searchGuildName = guildName;
        }

        /// <summary>
        /// Empty text gives message 3001. All-digit text is searched only when its CalWordsLength
        /// is exactly 6, so "12345" gives 3038. Other text needs no illegal characters, no
        /// sensitive words and a GetCharCount of 8 or less, or else it gives 4399.
        /// </summary>
        public void ConfirmSearch()
        {
            if (searchGuildName == string.Empty)
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(3001), 400f);
                return;
            }

            if (UIFeatureGuild.IsNumber(searchGuildName))
            {
                if (UIFeatureCommon.CalWordsLength(searchGuildName) == 6)
                {
                    Protocol_guild.GuildSearch(searchGuildName);
                }
                else
                {
                    UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(3038), 400f);
                }
            }
            else if (!UIFeatureCommon.HasIllegalChar(searchGuildName) && !UIFeatureCommon.IsSensitiveWord(searchGuildName) && UIFeatureCommon.GetCharCount(searchGuildName) <= 8)
            {

                // Only the name search clears result slot 3 before the request; the numeric search
                // does not.
                if (DataStorage.Instance.dict_guild_result_info_arr.ContainsKey(3))
                {
                    DataStorage.Instance.dict_guild_result_info_arr[3].Clear();
                }
                Protocol_guild.GuildSearch(searchGuildName);
            }
            else
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4399), 400f);
            }
        }

        /// <summary>
        /// Opens the result panel only when result slot 3 exists and has entries; otherwise it
        /// shows message 3002.
        /// </summary>
        public void SuccSearch()
        {
            if (DataStorage.Instance.dict_guild_result_info_arr.ContainsKey(3) && DataStorage.Instance.dict_guild_result_info_arr[3].Count > 0)
            {
                UIHub.instance.LoadUI(UIPanelType.GuildInfo_SearchResult);
            }
            else
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(3002), 400f);
            }
        }
    }

    /// <summary>
    /// Recommended-guild list for a player with no guild. It uses list type 1 and the same order
    /// key as the no-guild main screen.
    /// </summary>
    public class UIBinderGuildNo_Recommend : UIBinder
    {
        private List<guild_info> recommendlist
        {
            set
            {
                this.onUpdateLst(2, value);
            }
        }
        public UIBinderGuildNo_Recommend(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }

        public override void OnStart()
        {
            base.OnStart();

            onUpdateTxt.Invoke(1, DataParserHelper.getMessage(4853));
            onUpdateName.Invoke(3, DataParserHelper.getMessage(4565));

            // Like UIBinderGuildNo_Main but with list type 1, and it also empties the stored
            // outgoing applications.
            Protocol_guild.GuildGetList(1);
            DataStorage.Instance.my_guild_application_info_arr.Clear();
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();

            UIHub.instance.CloseUI(this.insID);
        }

        public void UpdateGuildList()
        {
            List<guild_info> recomendlist = UIFeatureGuild.GetGuildRecommendList(UIEnum_GuildListType.Recommend);

            TD.obj["IDOrder_GuildNo_Main"] = UIFeatureGuild.GetRecommendGuildOrder(recomendlist);

            this.recommendlist = recomendlist;
        }

        /// <summary>
        /// Repeats the request and the clearing that OnStart does.
        /// </summary>
        public void Refresh()
        {
            Protocol_guild.GuildGetList(1);
            DataStorage.Instance.my_guild_application_info_arr.Clear();
        }
    }

    /// <summary>
    /// One mail row. It shows the title, text, date and attachments, and a "new" marker keyed by
    /// the mail id.
    /// </summary>
    public class UIBinderItemMail : UIBinder
    {
        private MailItem _MailInfo;

        private string _Icon
        {
            set
            {
                onUpdateImg.Invoke(1, value);
            }
        }

        private string _Title
        {
            set
            {
                onUpdateTxt.Invoke(3, value);
            }
        }

        private string _Content
        {
            set
            {
                onUpdateTxt.Invoke(5, value);
            }
        }

        private string _Date
        {
            set
            {
                onUpdateTxt.Invoke(4, value);
            }
        }

        private string _NewMailKey = string.Empty;

        private bool _HaveAward;
        /// <summary>
        /// True shows slots 2 and 6 and hides 1 and 7; false does the reverse, so exactly one of
        /// each pair is visible.
        /// </summary>
        private bool HaveAward
        {
            get
            {
                return _HaveAward;
            }
            set
            {
                _HaveAward = value;
                onUpdateState_ShowOrHide(2, value);
                onUpdateState_ShowOrHide(1, !value);

                onUpdateState_ShowOrHide(6, value);
                onUpdateState_ShowOrHide(7, !value);
            }
        }

        private List<GameSystem.ItemSystem.Item> _AwardList
        {
            set
            {
                this.onUpdateLst(8, value);
            }
        }

        public UIBinderItemMail(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {

        }

        /// <summary>
        /// The cast throws InvalidCastException for anything that is not a MailItem. Null passes
        /// the cast, and then reading Id throws.
        /// </summary>
        public override void OnStart(object info)
        {
            base.OnStart(info);

            _MailInfo = (MailItem)info;


            // The marker key is "1_" plus the mail id, so mail 42 uses "1_42" on slot 9.
            _NewMailKey = "1_" + _MailInfo.Id;
            UIFeatureNew.instance.Add(_NewMailKey, this.insID, 9);

            onUpdateName.Invoke(6, DataParserHelper.getMessage(4324));
            onUpdateName.Invoke(7, DataParserHelper.getMessage(4325));

            //附件列表
            if (_MailInfo.Attachments.Count > 0)
            {
                HaveAward = true;
            }
            else
            {
                HaveAward = false;
            }

            _Title = _MailInfo.Title;
            _Content = _MailInfo.ContentText;
            _Date = _MailInfo.SendTimeText;
            // Sends the attachments straight to list slot 8; HaveAward above picked the slot
            // visibility from their count.
            this.onUpdateLst(8, _MailInfo.Attachments);
        }

        /// <summary>
        /// Sends OpenEmail with the id of the mail this row shows.
        /// </summary>
        public void onReceiveMailItemClick()
        {
            Protocol_utility.OpenEmail(_MailInfo.Id);
        }

        /// <summary>
        /// Removes the marker with the key built in OnStart.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();

            UIFeatureNew.instance.Remove(_NewMailKey, this.insID, 9);
        }

    }

}
