/*
 * Fills one guild row from either a UI_guild_info wrapper or a bare guild_info passed to OnStart,
 * writing name, icon, notice, level, members, activity, funds, id and leader into numbered
 * widgets. OnStart then runs three steps on the same guildinfo. GetGuildRank reads a shared id
 * order from TD.obj to pick a rank badge, InitBtn_Apply checks the player's applications to set
 * the apply button, and LeaderPower shows the edit buttons only to the leader. RefreshGuildInfo
 * later rewrites the changing fields for the player's own guild, and Apply sends a join request.
 */
using GameSystem;
using System.Collections.Generic;
using TD = WelriLix.Module.Data.TD;
using UnityEngine;
using System;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
    public class UIBinderItemGuildInfo:UIBinder
    {
        /// <summary>
        /// Activity needed to reach the next guild level. It must be set before Progress, because
        /// the Progress setter passes it to progress bar 12.
        /// </summary>
        private int _maxprogress;
        private int _progress;

        /// <summary>
        /// Stores the value and redraws progress bar 12 against _maxprogress, so _maxprogress has
        /// to be written first.
        /// </summary>
        private int Progress
        {
            get { return _progress;}
            set {
                _progress=value;
                onUpdateProgress(12,value,_maxprogress);
            }
        }
        
        private guild_info guildinfo;

        public UIBinderItemGuildInfo(int uiPanelType,int instanceID):base(uiPanelType,instanceID)
        {

        }

		#region Props
        private string name
        {
            set
            {
                this.onUpdateTxt(1, value);
            }
        }
        private string icon
        {
            set
            {
                this.onUpdateImg(2, value);
            }
        }

        private string notice
        {
            set
            {
                this.onUpdateTxt(3, value);
            }
        }
        private string lv
        {
            set
            {
                this.onUpdateTxt(4, value);
            }
        }
        private string ranknum
        {
            set
            {
                this.onUpdateTxt(5, value);
            }
        }
        private string ranknumbg
        {
            set
            {
                this.onUpdateImg(9, value);
            }
        }
        private string leaguerNum
        {
            set
            {
                this.onUpdateTxt(6, value);
            }
        }

        private string active
        {
            set
            {
                this.onUpdateTxt(7, value);
            }
        }
        private string money
        {
            set
            {
                this.onUpdateTxt(20 , value);
            }
        }

        private string apply
        {
            set
            {
                this.onUpdateTxt(18, value);
            }
        }
        private string _leaderName
        {
            set
            {
                onUpdateTxt(13, value);
            }
        }
        private string _guildID
        {
            set
            {
                onUpdateTxt(14, value);
            }
        }

        private string _guildExperience
        {
            set
            {
                onUpdateTxt(15, value);
            }
        }
        /// <summary>
        /// Plain numeric guild id kept for GetGuildID; it stays 0 if OnStart got no guild data.
        /// </summary>
        private int _int_guildID
        {
            get;
            set;
        }
		#endregion

        #region override  base function
        public override void OnStart(object info)
        {
            //当前点击的公会的数据信息
            base.OnStart(info);
            onUpdateTxt(19, DataParserHelper.getMessage(4910));
            // The argument is either a wrapper or the guild_info itself. The wrapper's info field
            // holds the guild, and its use_con_my flag swaps widgets 16 and 17.
            UI_guild_info uiGuildInfo = info as UI_guild_info;
            if (uiGuildInfo==null)
            {
                this.guildinfo = info as guild_info;
            }
            else
            {
                this.guildinfo = uiGuildInfo.info;
            }

            // Any other argument leaves guildinfo null, and then none of the fields, the rank, the
            // apply button or the leader buttons is written.
            if (this.guildinfo != null)
            {
                this.name = this.guildinfo.name;
                this.icon = this.guildinfo.icon;
                this.notice = this.guildinfo.notice;
                this.lv = DataParserHelper.getMessage(4227) + guildinfo.level.ToString();
                // The member text is message 4710 followed by current/max, for example the prefix
                // plus "12/30".
                this.leaguerNum = DataParserHelper.getMessage(4710) + this.guildinfo.member_num.ToString() + "/" + this.guildinfo.member_max;
                this.active = DataParserHelper.getMessage(4711) + guildinfo.activity.ToString();
                this.money = DataParserHelper.getMessage(4933) + guildinfo.money.ToString();
                _guildID = DataParserHelper.getMessage(4712) + guildinfo.id;
                _leaderName = DataParserHelper.getMessage(4713)+guildinfo.leader_name; 
                _int_guildID = guildinfo.id;
                // The bar shows only below the configured max level, and its target is the next
                // level's activity threshold. For example, a level 3 guild with 450 activity and a
                // level-4 threshold of 1000 shows 450/1000.
                if (guildinfo.level < UIFeatureGuild.GetGuildConfigMaxLevel())
                {
                    onUpdateState(12,UIStateType.Show);
                    _maxprogress = PrototypeStorage.Instance.dict_guild_level_config[guildinfo.level + 1].activity;
                    Progress = guildinfo.activity;
                    _guildExperience = guildinfo.activity + "/" + _maxprogress;
                }
                else
                {
                    onUpdateState(12, UIStateType.Hide);
                   
                }
                if (uiGuildInfo != null)
                {
                    // Only a wrapper can switch layouts: with use_con_my set, widget 17 is shown
                    // and 16 hidden; otherwise neither widget is touched.
                    if (uiGuildInfo.use_con_my)
                    {
                        onUpdateState(17, UIStateType.Show);
                        onUpdateState(16, UIStateType.Hide);
                    }
                }
                // These three methods read guildinfo, so they run only inside the non-null branch.
                GetGuildRank();
                InitBtn_Apply();
                LeaderPower();
            }
        }
        #endregion
       

        /// <summary>
        /// The rank is the guild's position in the id list stored under "IDOrder_GuildNo_Main",
        /// plus one. The first three positions get a medal image in widget 9; any other position
        /// hides 9 and shows the plain rank text in widget 5. The list is read but not removed, so
        /// every row can use it, and without the key neither widget changes.
        /// </summary>
        private void GetGuildRank()
        {
           
            if (TD.obj.ContainsKey("IDOrder_GuildNo_Main"))
            {
                
                List<int> order= TD.obj["IDOrder_GuildNo_Main"] as List<int>;
                this.onUpdateState(9, UIStateType.Show);

                int  index=(order.IndexOf(guildinfo.id));
                ranknum = (index+1).ToString();
                if (index == 0)
                {
                    ranknumbg = "UI_Icon_Ranking_No1";
                }
                else if (index == 1)
                {
                    ranknumbg = "UI_Icon_Ranking_No2";
                }
                else if (index == 2)
                {
                    ranknumbg = "UI_Icon_Ranking_No3";
                }
                else
                {
                    //不是前3名情况：
                    onUpdateState(9, UIStateType.Hide);
                    onUpdateState(5, UIStateType.Show);
                    
                }

            }

        }

       /// <summary>
       /// The button counts as applied when any entry in the player's application list has this
       /// guild's id. It then shows message 4714 and is disabled; otherwise it shows message 4715
       /// and is enabled. Widget 8 is shown first in both cases.
       /// </summary>
       public void InitBtn_Apply()
       {
           this.onUpdateState(8,UIStateType.Show);
           bool isApply = false;

           foreach (guild_application_info info in DataStorage.Instance.my_guild_application_info_arr)
           {
               if (info.guild_id == guildinfo.id)
               {
                   isApply = true;
               }
           }

           if (isApply)
           {
               apply = DataParserHelper.getMessage(4714);
               this.onUpdateState(8, UIStateType.Disable);
           }
           else
           {
               apply = DataParserHelper.getMessage(4715);
               this.onUpdateState(8, UIStateType.Enable);
           }

       }

        /// <summary>
        /// Hides edit widgets 10 and 11 first, then shows them again only when the guild's leader
        /// equals the current player's UID, so each call starts from hidden.
        /// </summary>
        private void LeaderPower()
        {
            //不是会长不能修改信息，把修改信息的按钮disable
            onUpdateState(10, UIStateType.Hide);
            onUpdateState(11, UIStateType.Hide);
            if (guildinfo.leader == PlayerManager.Instance.PlayerUID)
            {
                onUpdateState(10, UIStateType.Show);
                onUpdateState(11, UIStateType.Show);
           }
        }

       #region UI callBack
       /// <summary>
       /// Sends a join request for the shown guild through Protocol_guild; with no guild data it
       /// only logs an error.
       /// </summary>
       public void Apply()
       {
               if (guildinfo != null)
                   Protocol_guild.GuildJoin(guildinfo.id);
               else
                    Debug.LogError("====== tester ===> you has not joined a guild yet!");
       }
       #endregion

       /// <summary>
       /// Replaces the icon image only; guildinfo.icon is not changed.
       /// </summary>
       public void SetIcon(string icon_name)
       {
           this.icon = icon_name;
       }

       public int GetGuildID()
       {
           return _int_guildID;
       }

		#region 刷新方法

       /// <summary>
       /// Acts only when this row shows the player's own guild. It swaps guildinfo for the stored
       /// my_guild_info and rewrites the level, member, activity, funds, id, leader and progress
       /// fields. Name, icon, notice, rank and button states keep what OnStart set.
       /// </summary>
       public void RefreshGuildInfo()
       {
           if (guildinfo.id == DataManager.my_guild_id)
           {
               this.guildinfo = DataStorage.Instance.my_guild_info;

               this.lv = DataParserHelper.getMessage(4227) + guildinfo.level.ToString();
               this.leaguerNum = DataParserHelper.getMessage(4710) + this.guildinfo.member_num.ToString() + "/" + this.guildinfo.member_max;
               this.active = DataParserHelper.getMessage(4711) + guildinfo.activity.ToString();
               this.money = DataParserHelper.getMessage(4933) + guildinfo.money.ToString();
               _guildID = DataParserHelper.getMessage(4712) + guildinfo.id;
               _leaderName = DataParserHelper.getMessage(4713) + guildinfo.leader_name;
               _int_guildID = guildinfo.id;
               // The max level here comes from UIFeatureGuild, as in OnStart, so both checks
               // agree and the bar shows the same way.
               if (guildinfo.level < UIFeatureGuild.GetGuildConfigMaxLevel())
               {
                    onUpdateState(12,UIStateType.Show);
                    _maxprogress = PrototypeStorage.Instance.dict_guild_level_config[guildinfo.level + 1].activity;
                    Progress = guildinfo.activity;

                    _guildExperience = guildinfo.activity + "/" + _maxprogress;
               }
               else
               {
                   onUpdateState(12, UIStateType.Hide);
                   
               }
           }
       }
		#endregion

    }
}
