/*
 * Shows one guild tech entry with actions. OnStart copies the passed MyGduildScienceSKill into the
 * view, finds the prototype config id for its current skill and level, and chooses visible slots
 * by state. The unlock and upgrade actions appear only when GetMyGuildDetail().place is at least
 * 5. It also builds a "56_" key for the current config and a "55_" key for the config that an
 * unlock or upgrade would reach, registering them with UIFeatureNew on slots 0x13 and 0x12. OnEnd
 * unregisters both and, where UIFeatureTips still holds a value, sends TipsRead with the matching
 * config id.
 */
namespace WelriLix.Business.UI
{
    using WelriLix.Module.UI;
    using System;
    using System.Runtime.CompilerServices;

    public class UIBinderItemGuildScienceDetail : UIBinder
    {
        private MyGduildScienceSKill tech;
        /// <summary>
        /// Config id behind the "55_" key: the current config when unlocking, the next level's
        /// config when upgrading.
        /// </summary>
        private int _UpNewKeyParam;
        private string _LearnedNewKey = string.Empty;
        private string _UpNewKey = string.Empty;

        public UIBinderItemGuildScienceDetail(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        private string _icon
        {
            set
            {
                this.onUpdateImg(1, value);
            }
        }

        private string _level
        {
            set
            {
                this.onUpdateTxt(2, value);
            }
        }

        private string _name
        {
            set
            {
                this.onUpdateTxt(3, value);
            }
        }

        private string _award
        {
            set
            {
                this.onUpdateTxt(4, value);
            }
        }

        private string _next_award
        {
            set
            {
                this.onUpdateTxt(5, value);
            }
        }

        private string _money
        {
            set
            {
                this.onUpdateTxt(6, value);
            }
        }

        private string _limit
        {
            set
            {
                this.onUpdateTxt(14, value);
            }
        }

        private string _Txt_Limit_Upgrade
        {
            set
            {
                this.onUpdateTxt(0x11, value);
            }
        }

        public override void OnStart(object info)
        {
            base.OnStart(info);
            this.onUpdateName(10, DataParserHelper.getMessage(0x1277));
            this.onUpdateName(9, DataParserHelper.getMessage(0x1089));
            this.onUpdateTxt(13, DataParserHelper.getMessage(0x1346));
            this._Txt_Limit_Upgrade = DataParserHelper.getMessage(0x1089);
            this.tech = info as MyGduildScienceSKill;
            this._icon = this.tech.skill_icon_name;
            this._level = DataParserHelper.getMessage(0x1083) + this.tech.skill_level;
            this._name = this.tech.skill_name;
            this._award = this.tech.text_effect;
            this._next_award = this.tech.text_next_condition;
            // Writes the found id onto the passed object. For a CANT_UNLOCK or CAN_UNLOCK entry
            // skill_level is 1, so this is the level-1 config; with no match the id stays 0.
            foreach (guild_tech_config config in PrototypeStorage.Instance.dict_guild_tech_config.Values)
            {
                if ((config.skill_id == this.tech.skill_id) && (config.skill_level == this.tech.skill_level))
                {
                    this.tech.proto_config_id = config.id;
                    break;
                }
            }
            this._LearnedNewKey = "56_" + this.tech.proto_config_id.ToString();
            // Both marker slots start hidden; the UIFeatureNew registrations at the end of OnStart
            // control them.
            this.onUpdateState_ShowOrHide(0x12, false);
            this.onUpdateState_ShowOrHide(0x13, false);
            switch (this.tech.state)
            {
                case Guild_Tech_State.CANT_UNLOCK:
                    this.onUpdateState_ShowOrHide(12, true);
                    this.onUpdateState_ShowOrHide(15, false);
                    this.onUpdateState_ShowOrHide(10, false);
                    this.onUpdateState_ShowOrHide(0x10, false);
                    this.onUpdateState_ShowOrHide(9, false);
                    this.onUpdateState_ShowOrHide(11, false);
                    break;

                case Guild_Tech_State.CAN_UNLOCK:
                    // When place is below 5 nothing in this case changes, and _UpNewKey stays
                    // empty.
                    if (UIFeatureGuild.GetMyGuildDetail().place >= 5)
                    {
                        this.onUpdateState_ShowOrHide(15, true);
                        this.onUpdateState_ShowOrHide(10, true);
                        this.onUpdateState_ShowOrHide(12, false);
                        this.onUpdateState_ShowOrHide(0x10, false);
                        this.onUpdateState_ShowOrHide(9, false);
                        this.onUpdateState_ShowOrHide(11, false);
                        this._money = this.tech.skill_cost.ToString();
                        this._UpNewKeyParam = this.tech.proto_config_id;
                        this._UpNewKey = "55_" + this._UpNewKeyParam.ToString();
                    }
                    break;

                case Guild_Tech_State.CANT_UPGRADE:
                    this.onUpdateState_ShowOrHide(0x10, true);
                    this.onUpdateState_ShowOrHide(15, false);
                    this.onUpdateState_ShowOrHide(9, false);
                    this.onUpdateState_ShowOrHide(10, false);
                    this.onUpdateState_ShowOrHide(12, false);
                    this.onUpdateState_ShowOrHide(11, false);
                    // limit_level is set only for CANT_UPGRADE entries, so this replacement uses
                    // the required guild level from GetMyGuildScience.
                    this._limit = DataParserHelper.getMessage(0xbe1).Replace("%num%", this.tech.limit_level.ToString());
                    break;

                case Guild_Tech_State.CAN_UPGRADE:
                    if (UIFeatureGuild.GetMyGuildDetail().place >= 5)
                    {
                        this.onUpdateState_ShowOrHide(15, true);
                        this.onUpdateState_ShowOrHide(9, true);
                        this.onUpdateState_ShowOrHide(10, false);
                        this.onUpdateState_ShowOrHide(12, false);
                        this.onUpdateState_ShowOrHide(0x10, false);
                        this.onUpdateState_ShowOrHide(11, false);
                        this._money = this.tech.skill_cost.ToString();
                        // With no next-level config the loop finds nothing and _UpNewKey stays
                        // empty.
                        foreach (guild_tech_config config2 in PrototypeStorage.Instance.dict_guild_tech_config.Values)
                        {
                            if ((config2.skill_id == this.tech.skill_id) && (config2.skill_level == (this.tech.skill_level + 1)))
                            {
                                this._UpNewKeyParam = config2.id;
                                this._UpNewKey = "55_" + this._UpNewKeyParam.ToString();
                                break;
                            }
                        }
                    }
                    break;

                case Guild_Tech_State.MAX:
                    this.onUpdateState_ShowOrHide(11, true);
                    this.onUpdateState_ShowOrHide(0x10, false);
                    this.onUpdateState_ShowOrHide(15, false);
                    this.onUpdateState_ShowOrHide(9, false);
                    this.onUpdateState_ShowOrHide(10, false);
                    this.onUpdateState_ShowOrHide(12, false);
                    break;
            }
            // Registers even when a key is still empty, and OnEnd removes the same key/slot pairs.
            UIFeatureNew.instance.Add(this._UpNewKey, this.insID, 0x12, false);
            UIFeatureNew.instance.Add(this._LearnedNewKey, this.insID, 0x13, false);
        }

        public void Upgrade()
        {
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            // Compares the stored guild money with the cost shown; the member list is requested
            // again right after the upgrade request.
            if (DataStorage.Instance.my_guild_info.money >= this.tech.skill_cost)
            {
                Protocol_guild.GuildTechUpgrade(this.tech.skill_id);
                Protocol_guild.GuildMemberGetList();
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
            }
            else
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(0x111f), 400f);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
        }

        public void UnLock()
        {
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            if (DataStorage.Instance.my_guild_info.money >= this.tech.skill_cost)
            {
                Protocol_guild.GuildTechUnlock(this.tech.skill_id);
                Protocol_guild.GuildMemberGetList();
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
            }
            else
            {
                UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(0x111f), 400f);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
        }

        /// <summary>
        /// The numbers 0x38 and 0x37 equal 56 and 55, matching the "56_" and "55_" key prefixes.
        /// Each id sent is the same one used to build that key.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();
            UIFeatureNew.instance.Remove(this._LearnedNewKey, this.insID, 0x13, false);
            UIFeatureNew.instance.Remove(this._UpNewKey, this.insID, 0x12, false);
            if (UIFeatureTips.getTipsValue(this._LearnedNewKey) > 0)
            {
                Protocol_character.TipsRead(0x38, this.tech.proto_config_id.ToString());
            }
            if (UIFeatureTips.getTipsValue(this._UpNewKey) > 0)
            {
                Protocol_character.TipsRead(0x37, this._UpNewKeyParam.ToString());
            }
        }
    }
}
