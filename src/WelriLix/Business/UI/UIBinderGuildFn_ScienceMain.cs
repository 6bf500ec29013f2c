/*
 * Shows the guild tech list. OnStart only labels the panel and sends a tech-list request;
 * RefreshScience then draws guild money, guild level and the list built by GetMyGuildScience. That
 * builder turns each tech's level-1 config plus the guild's stored tech entry into a
 * MyGduildScienceSKill carrying a Guild_Tech_State. The first result is sorted by state and cached
 * in _mysciencelist; later calls keep that order and swap in fresh entries by skill_id.
 */
namespace WelriLix.Business.UI
{
    using WelriLix.Module.UI;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class UIBinderGuildFn_ScienceMain : UIBinder
    {
        /// <summary>
        /// Holds the row order across refreshes; it starts empty, and that is what makes the first
        /// GetMyGuildScience call sort.
        /// </summary>
        private List<MyGduildScienceSKill> _mysciencelist = new List<MyGduildScienceSKill>();

        public UIBinderGuildFn_ScienceMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        private List<MyGduildScienceSKill> _sciencelist
        {
            set
            {
                this.onUpdateLst<MyGduildScienceSKill>(3, value);
            }
        }

        private string _money
        {
            set
            {
                this.onUpdateTxt(1, value);
            }
        }

        private string _level
        {
            set
            {
                this.onUpdateTxt(2, value);
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            this.onUpdateName(4, DataParserHelper.getMessage(0x10da));
            this.onUpdateTxt(5, DataParserHelper.getMessage(0x1345));
            Protocol_guild.GuildTechGetList();
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);
        }

        public void RefreshScience()
        {
            guild_info my_guild_info = DataStorage.Instance.my_guild_info;
            this._money = my_guild_info.money.ToString();
            this._level = DataParserHelper.getMessage(0x130e) + my_guild_info.level;
            this._sciencelist = this.GetMyGuildScience();
        }

        /// <summary>
        /// Uses one entry per tech: the level-1 configs define which skills appear, whatever level
        /// the guild has reached.
        /// </summary>
        private List<MyGduildScienceSKill> GetMyGuildScience()
        {
            int level = DataStorage.Instance.my_guild_info.level;
            List<MyGduildScienceSKill> collection = new List<MyGduildScienceSKill>();
            List<guild_tech_config> techConfigs = new List<guild_tech_config>(PrototypeStorage.Instance.dict_guild_tech_config.Values);
            List<guild_tech_config> firstLevelConfigs = techConfigs.FindAll(i => i.skill_level == 1);
            foreach (guild_tech_config config in firstLevelConfigs)
            {
                guild_tech_info t = DataStorage.Instance.my_guild_tech_info_arr.Find(i => i.skill_id == config.skill_id);
                MyGduildScienceSKill item = new MyGduildScienceSKill();
                item.skill_name = config.name;
                item.skill_icon_name = config.icon;
                // The guild has no entry for this skill, so unlocking is judged from the level-1
                // config. condition and cost must parse as integers, otherwise int.Parse throws
                // FormatException. For example, guild level 3 with condition "5" gives
                // CANT_UNLOCK, with %num% replaced by 5.
                if (t == null)
                {
                    item.skill_id = config.skill_id;
                    item.skill_level = config.skill_level;
                    int requiredLevel = int.Parse(config.condition);
                    if (level >= requiredLevel)
                    {
                        item.state = Guild_Tech_State.CAN_UNLOCK;
                        item.text_effect = config.decription;
                        item.text_next_condition = DataParserHelper.getMessage(0x130f) + config.decription;
                        item.skill_cost = int.Parse(config.cost);
                    }
                    else
                    {
                        item.state = Guild_Tech_State.CANT_UNLOCK;
                        item.text_effect = config.decription;
                        item.text_next_condition = DataParserHelper.getMessage(0x130d).Replace("%num%", requiredLevel.ToString());
                    }
                }
                else
                {
                    // For a learned skill the current level gives the effect text and the next
                    // level gives the requirement and cost. With no next-level config the skill is
                    // MAX and skill_cost stays -1. For example, at level 2, a level-3 condition of
                    // "4" with guild level 4 gives CAN_UPGRADE.
                    guild_tech_config nextConfig = techConfigs.Find(i => (i.skill_id == t.skill_id) && (i.skill_level == (t.skill_level + 1)));
                    guild_tech_config currentConfig = techConfigs.Find(i => (i.skill_id == t.skill_id) && (i.skill_level == t.skill_level));
                    item.skill_id = t.skill_id;
                    item.skill_level = t.skill_level;
                    item.text_effect = (currentConfig == null) ? string.Empty : currentConfig.decription;
                    item.text_next_condition = (nextConfig == null) ? string.Empty : (DataParserHelper.getMessage(0x130f) + nextConfig.decription);
                    if (nextConfig == null)
                    {
                        item.state = Guild_Tech_State.MAX;
                    }
                    else
                    {
                        int requiredLevel = int.Parse(nextConfig.condition);
                        item.skill_cost = int.Parse(nextConfig.cost);
                        if (level >= requiredLevel)
                        {
                            item.state = Guild_Tech_State.CAN_UPGRADE;
                        }
                        else
                        {
                            // limit_level is set only in this state; the detail view reads it to
                            // fill its required-level text.
                            item.limit_level = requiredLevel;
                            item.state = Guild_Tech_State.CANT_UPGRADE;
                        }
                    }
                }
                collection.Add(item);
            }
            // After the first call, entries are replaced in place by skill_id, so the row order
            // and membership stay as first built. A skill missing from the cache is not added.
            if (this._mysciencelist.Count > 0)
            {
                for (int j = 0; j < this._mysciencelist.Count; j++)
                {
                    MyGduildScienceSKill skill2 = collection.Find(x => x.skill_id == this._mysciencelist[j].skill_id);
                    if (skill2 != null)
                    {
                        this._mysciencelist[j] = skill2;
                    }
                }
            }
            else
            {
                // Orders by the enum's numeric values; OrderBy is stable, so skills with the same
                // state keep their config order.
                this._mysciencelist = collection.OrderBy<MyGduildScienceSKill, Guild_Tech_State>(i => i.state).ToList<MyGduildScienceSKill>();
            }
            return this._mysciencelist;
        }
    }
}
