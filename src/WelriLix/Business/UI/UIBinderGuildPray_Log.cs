/*
 * Shows the guild's daily prayer log. OnStart sets the button caption and sends GuildPrayLog.
 * InitPray then binds DataStorage's my_guild_pray_daily_log_info_arr to list slot 2, so it shows
 * only what that list holds when InitPray is called.
 */
namespace WelriLix.Business.UI
{
    using Module.UI;
    using System.Collections.Generic;
    using UI;

    public class UIBinderGuildPray_Log : UIBinder
    {
        public UIBinderGuildPray_Log(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        #region 绑定字段--生命周期同实例--------------------------------------------------------------------------
        /// <summary>
        /// 标题
        /// </summary>
        string _title
        {
            set { onUpdateTxt(1, value); }
        }



        List<guild_pray_daily_log_info> _prayList
        {
            set { this.onUpdateLst(2, value); }
        }

        #endregion----------------------------------------------------------------------------------------------

        #region ViewModel 部分

        public override void OnStart()
        {
            base.OnStart();
            //按钮
            onUpdateName(3, DataParserHelper.getMessage(4314));
            Protocol_guild.GuildPrayLog();
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        public void InitPray()
        {
            // The list is passed straight from DataStorage, with no filtering or sorting.
            _prayList = DataStorage.Instance.my_guild_pray_daily_log_info_arr;
        }
        #endregion
    }
}
