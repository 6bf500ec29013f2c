/*
 * Binds one pray option row from a guild_pray_config. OnStart reads the option's cost, chooses
 * which of three type visuals and which currency icon to show, fills the bonus texts and the tech
 * contribution bonus, and disables the pray button when the remaining count stored by the pray
 * panel is 0. Pray then checks the chosen currency and amount before sending the pray request.
 */
namespace WelriLix.Business.UI
{
    using WelriLix.Module.Data;
    using WelriLix.Module.UI;
    using System;
    using System.Collections.Generic;

    public class UIBinderItemGuildPray_Type : UIBinder
    {
        private guild_pray_config _prayType;
        private bool ispray;
        private string cost = string.Empty;
        /// <summary>
        /// Defaults used unless the config's cost string yields exactly one id/num pair.
        /// </summary>
        private int money_type = 1;
        private int money_num = 0x3e8;

        public UIBinderItemGuildPray_Type(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        private string _type_title
        {
            set
            {
                this.onUpdateTxt(1, value);
            }
        }

        private string _typeIcon
        {
            set
            {
                this.onUpdateImg(2, value);
            }
        }

        private string _speed_add
        {
            set
            {
                this.onUpdateTxt(3, value);
            }
        }

        private string _active_add
        {
            set
            {
                this.onUpdateTxt(4, value);
            }
        }

        private string _money_add
        {
            set
            {
                this.onUpdateTxt(5, value);
            }
        }

        private string _contribution_add
        {
            set
            {
                this.onUpdateTxt(6, value);
            }
        }

        private string _moneyIcon
        {
            set
            {
                this.onUpdateImg(7, value);
            }
        }

        private string _money
        {
            set
            {
                this.onUpdateTxt(8, value);
            }
        }

        private string _tech
        {
            set
            {
                this.onUpdateTxt(11, value);
            }
        }

        private bool _type1
        {
            set
            {
                this.onUpdateState_ShowOrHide(12, value);
            }
        }

        private bool _type2
        {
            set
            {
                this.onUpdateState_ShowOrHide(13, value);
            }
        }

        private bool _type3
        {
            set
            {
                this.onUpdateState_ShowOrHide(14, value);
            }
        }

        public override void OnStart(object info)
        {
            base.OnStart(info);
            this.onUpdateName(9, DataParserHelper.getMessage(0x12f8));
            this._prayType = info as guild_pray_config;
            // A cost string with zero or several pairs keeps the field defaults for both the check
            // and the displayed price.
            List<id_and_num> idAndNumsFromString = DataParserHelper.getIdAndNumsFromString(this._prayType.cost);
            if (idAndNumsFromString.Count == 1)
            {
                this.money_type = idAndNumsFromString[0].id;
                this.money_num = idAndNumsFromString[0].num;
            }
            // Only ids 1, 2 and 3 show a type slot (12, 13 or 14) and set an icon; any other id
            // leaves all three slots and the icon untouched.
            if (this._prayType.id == 1)
            {
                this._type1 = true;
                this._moneyIcon = "Icon_Curreny_Coin01";
            }
            else if (this._prayType.id == 2)
            {
                this._type2 = true;
                this._moneyIcon = "Icon_Curreny_Diam02";
            }
            else if (this._prayType.id == 3)
            {
                this._type3 = true;
                this._moneyIcon = "Icon_Curreny_Diam02";
            }
            this._speed_add = DataParserHelper.getMessage(0x1313).Replace("%num%", this._prayType.pray_prgress.ToString());
            this._active_add = DataParserHelper.getMessage(0x1314).Replace("%num%", this._prayType.activity.ToString());
            this._money_add = DataParserHelper.getMessage(0x1315).Replace("%num%", this._prayType.guild_money.ToString());
            int myGuildTech = UIFeatureGuild.GetMyGuildTech(ENUM_GUILD_TECH.ENUM_GUILD_TECH_GUILD_TECH_PRAY_CONTRIBUTION);
            // A bonus of 10 shows "+10%" and reveals slot 10; 0 or less hides it.
            if (myGuildTech > 0)
            {
                this._tech = "+" + myGuildTech.ToString() + "%";
                this.onUpdateState(10, UIStateType.Show);
            }
            else
            {
                this.onUpdateState(10, UIStateType.Hide);
            }
            this._contribution_add = DataParserHelper.getMessage(0x1316).Replace("%num%", this._prayType.contribution.ToString());
            this._money = this.money_num.ToString();
            // Disabled only when the key exists and holds exactly 0; a missing key leaves the
            // button enabled. The cast throws if the stored value is not a boxed int.
            if (TD.val.ContainsKey("Surplus_ItemGuildPray_Type") && (((int) TD.val["Surplus_ItemGuildPray_Type"]) == 0))
            {
                this.onUpdateState(9, UIStateType.Disable);
            }
            else
            {
                this.onUpdateState(9, UIStateType.Enable);
            }
        }

        public void Pray()
        {
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            // The same type and amount shown on the button are checked here, so the price shown
            // and the check always agree.
            if (UIFeatureCommon.CheckCostMoneyEnough(this.money_type, this.money_num))
            {
                this.ispray = true;
                Protocol_guild.GuildPray(this._prayType.id);
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_GUILD_PRAY);
            }
            else
            {
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
            }
        }

        public void Repray()
        {
            if (this.ispray)
            {
            }
        }
    }
}
