/*
 * Formats one pray log line. It finds the pray's character in the stored guild member list, then
 * fills the %time%, %name% and %type% placeholders of a message template and shows the result.
 */
namespace WelriLix.Business.UI
{
    using WelriLix.Module.UI;
    using System;
    using System.Collections.Generic;

    public class UIBinderItemGuildPray_LogDetail : UIBinder
    {
        private List<guild_member_info> guildmember;
        private guild_pray_daily_log_info _prayLog;
        private string charaName = string.Empty;

        public UIBinderItemGuildPray_LogDetail(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        private string _prayDeatail
        {
            set
            {
                this.onUpdateTxt(1, value);
            }
        }

        public override void OnStart(object info)
        {
            base.OnStart(info);
            this._prayLog = info as guild_pray_daily_log_info;
            this.guildmember = DataStorage.Instance.my_guild_member_info_arr;
            // The loop does not break, so with duplicate character ids the last match wins. With
            // no match the name stays empty and %name% becomes an empty string.
            foreach (guild_member_info info2 in this.guildmember)
            {
                if (info2.character_id == this._prayLog.character_id)
                {
                    this.charaName = info2.name;
                }
            }
            string str = DataParserHelper.getMessage(0x1317);
            // ToShortTimeString uses the current culture, so the displayed time format depends on
            // the device locale.
            DateTime time = DateTime.Parse(this._prayLog.event_time);
            str = str.Replace("%time%", time.ToShortTimeString());
            str = str.Replace("%name%", this.charaName);
            str = str.Replace("%type%", UIFeatureGuild.GetPrayType(this._prayLog.pray_type));
            this._prayDeatail = str;
        }
    }
}
