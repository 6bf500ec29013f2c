/*
 * Ranking panel for guilds. It fills list control 2 with the top guild list from UIFeatureGuild
 * and binds the player's own guild, wrapped in UI_guild_info with the flag set to true, to child
 * item 3.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using System.Collections.Generic;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// Pairs a guild_info with a boolean flag for a child item. The parameterless constructor
    /// leaves info null and the flag false.
    /// </summary>
    public class UI_guild_info
    {
        public guild_info info;
        public bool use_con_my;
        public UI_guild_info()
        {
            info = null;
            use_con_my = false;
        }
        public UI_guild_info(guild_info _info, bool _use_con_my)
        {
            info = _info;
            use_con_my = _use_con_my;
        }
    }
    public class UIBinderGuildInfo_RankMain : UIBinder
    {
        public UIBinderGuildInfo_RankMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        private List<guild_info> guildRankList { set { onUpdateLst<guild_info>(2, value); } }
        public override void OnStart()
        {
            base.OnStart();
            onUpdateName(4, DataParserHelper.getMessage(4314));
            onUpdateTxt(5, DataParserHelper.getMessage(4948));
            // When dict_guild_info is null, the ranking list is not filled, but the own-guild item
            // below is still bound.
            if (DataStorage.Instance.dict_guild_info == null) { }
            else UpdateGuilds();
            UI_guild_info item = new UI_guild_info(DataStorage.Instance.my_guild_info, true);
            onUpdateSonItem<UI_guild_info>(3, item);
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        #region Custom Functions

        public void UpdateGuilds()
        {
            var result = UIFeatureGuild.GetGuildRecommendList(UIEnum_GuildListType.Top);
            // The order is written to TD.obj before guildRankList is assigned, so it is already
            // stored when list control 2 is updated.
            TD.obj[$"IDOrder_GuildNo_Main"] = UIFeatureGuild.GetRecommendGuildOrder(result);
            guildRankList = result;
        }
        #endregion
    }
}
