/*
 * Static helpers for the guild UI that read guild state from DataStorage and guild configuration
 * from PrototypeStorage. They cover membership, recommended guild lists, rank text and icon names,
 * tech effect values, guild stage progress and difficulty, and task lookups. Most methods are
 * lookups that map small integer codes to asset names or message-table text, and they fall back to
 * an empty string when a code has no entry. The stage helpers chain together: GetChapterProgress
 * uses GetGuildCopyStage and GetGuildCopyStageInfo, and both difficulty helpers use GetStage and
 * compare its power with the current player's Power. ShowChapterResetDialog and DoubleCheckBuyRune
 * have side effects: they clear a reset flag, write TD.obj, open panels and send guild protocol
 * requests.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using WelriLix.Util;
using WelriLix.Module;

using GameUI;
using GameSystem;
using WelriLix.Business.UI;

namespace WelriLix.Business.UI
{
	public static class UIFeatureGuild
	{
        /// <summary>
        /// A guild_id of zero or below means no guild, and any positive id counts as joined.
        /// </summary>
        public static bool HasJoinedGuild()
        {
            return DataStorage.Instance.my_character_info.guild_id > 0;
        }

        /// <summary>
        /// Takes the result entries stored under the list type's integer value and resolves each
        /// entry's guild_id to its full guild_info through the dict_guild_info indexer. It returns
        /// those guilds ordered by activity, highest first. A list type with no stored results
        /// gives an empty list.
        /// </summary>
        public static List<guild_info> GetGuildRecommendList( UIEnum_GuildListType idx )
        {
            List<guild_info> list = new List<guild_info>() ;
            if ( DataStorage.Instance.dict_guild_result_info_arr.ContainsKey( (int)idx ) )
            {

                foreach ( var guild in DataStorage.Instance.dict_guild_result_info_arr[(int)idx] )
                {
                    var tmpGuild = DataStorage.Instance.dict_guild_info[guild.guild_id];
                    list.Add(tmpGuild);
                }

            }
            // OrderByDescending is a stable sort, so guilds with equal activity keep the order
            // they had in the stored result list.
            list = list.OrderByDescending( i => i.activity ).ToList();
            return list;
        }

        /// <summary>
        /// Keeps the input order, so passing the output of GetGuildRecommendList gives guild ids
        /// ranked by activity.
        /// </summary>
        public static List< int > GetRecommendGuildOrder( List< guild_info > guildlist )
        {
            List< int > guildIdList = new List< int >();

            for( int i = 0; i < guildlist.Count; ++i )
            {
                guildIdList.Add( guildlist[i].id );
            }

            return guildIdList;
        }

        /// <summary>
        /// Public and static, so its contents stay shared across every caller until some caller
        /// clears it.
        /// </summary>
        public static List<int> cacheCurSelectApplyMember = new List<int>();

        public static bool isColeader = true;

        /// <summary>
        /// Counts the characters that equal one of '0' to '9' and returns true only when every
        /// character matched. For example, "12a" gives a count of 2 against a length of 3, so the
        /// result is false. A sign, decimal point or space also makes the result false. An empty
        /// string returns true because both counts are 0, and a null string throws at ToCharArray.
        /// </summary>
        public static bool IsNumber(string str)
        {
            var isNum = false;
            var count = 0;
            var chars = str.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                for (int j = '0'; j < '9' + 1; j++)
                {
                    if(chars[i] == j)
                    {
                        count +=1;
                        break;
                    }
                }
            }
            if (chars.Length == count)
            {
                isNum = true;
            }
            return isNum;
        }

        /// <summary>
        /// 公会转生图片
        /// </summary>
        public static string GetRebornIconName(int num)
        {
            string name = string.Empty;
            // Numbers 1 to 5 map directly to Icon_Rebirth_1 to Icon_Rebirth_5, while 0, negatives
            // and values above 5 fall through to string.Empty.
            switch (num)
            {
                case 1:
                    name = "Icon_Rebirth_1";
                    break;
                case 2:
                    name = "Icon_Rebirth_2";
                    break;
                case 3:
                    name = "Icon_Rebirth_3";
                    break;
                case 4:
                    name = "Icon_Rebirth_4";
                    break;
                case 5:
                    name = "Icon_Rebirth_5";
                    break;
            }
            return name;
        }

        /// <summary>
        /// 公会职位
        /// </summary>
        public static string GetPosition(int num)
        {
            string pos = string.Empty;

            // Only the codes 1, 3, 5 and 10 have text, so a code in the gaps, such as 2 or 4,
            // returns an empty string.
            if (num == 1)
            {
                pos = DataParserHelper.getMessage(4826);
            }
            else if (num == 3)
            {
                pos = DataParserHelper.getMessage(4827);
            }
            else if (num == 5)
            {
                pos = DataParserHelper.getMessage(4828);
            }
            else if (num == 10)
            {
                pos = DataParserHelper.getMessage(4829);
            }

            return pos;
        }

        /// <summary>
        /// 祈神类型
        /// </summary>
        public static string GetPrayType(int type)
        {
            string typeStr = string.Empty;
            // Types 1 to 3 each map to one message id, and any other type returns an empty string.
            switch (type)
            {
                case 1:
                    typeStr = DataParserHelper.getMessage(4830);
                    break;
                case 2:
                    typeStr = DataParserHelper.getMessage(4831);
                    break;
                case 3:
                    typeStr = DataParserHelper.getMessage(4832);
                    break;
            }
            return typeStr;
        }

        /// <summary>
        /// 得到公会内某学科的值
        /// </summary>
        /// <param name="techenum">某效果（枚举）</param>
        /// <returns>某效果值</returns>
        public static int GetMyGuildTech(ENUM_GUILD_TECH techenum)
        {
            // For each tech entry the guild owns, scans every tech config for the one with the
            // same skill_id and skill_level. When that config's module_effect equals the requested
            // enum, its effect value is taken. The value is overwritten, not added, so when
            // several owned techs share an effect the last match in iteration order wins, and no
            // match leaves 0. The int cast drops any fractional part, and the nested scan costs
            // owned entries times config count.
            var techEffectValue = 0;

            var mytechinfoArr = DataStorage.Instance.my_guild_tech_info_arr;
            for (var i = 0; i < mytechinfoArr.Count; ++i)
            {
                foreach (var item in PrototypeStorage.Instance.dict_guild_tech_config.Values)
                {
                    if (item.skill_id == mytechinfoArr[i].skill_id && item.skill_level == mytechinfoArr[i].skill_level)
                    {
                        if (item.module_effect == (int)techenum)
                        {
                            techEffectValue = (int)item.module_effect_value;
                        }
                    }
                }
            }
            return techEffectValue;
        }

        /// <summary>
        /// 得到自己的公会信息
        /// </summary>
        public static guild_member_info GetMyGuildDetail()
        {
            // Looks up the current character's id among the cached guild members through
            // GetGuildMember.
            return GetGuildMember(DataStorage.Instance.my_character_info.id);
        }

        /// <summary>
        /// 得到练功房类型
        /// </summary>
        /// <param name="type">类型枚举</param>
        public static string GetTrainTypeIcon(int type)
        {
            var typeStr = string.Empty;
            // The mapping is not in sequence: type 2 uses the _003 asset and type 3 uses the _002
            // asset. Other types give an empty string.
            switch (type)
            {
                case 1:
                    typeStr = "UI_Training_House_001";
                    break;
                case 2:
                    typeStr = "UI_Training_House_003";
                    break;
                case 3:
                    typeStr = "UI_Training_House_002";
                    break;
            }
            return typeStr;
        }

        /// <summary>
        /// Builds the label by replacing the %num% placeholder of a template message with a second
        /// message. Types 1 to 3 pair 3026 with 3201, 3027 with 3202 and 3028 with 3203, and
        /// unmatched types return an empty string.
        /// </summary>
        public static string GetTrainType(int type)
        {
            string str = string.Empty;
            switch (type)
            {
                case 1:
                    str = DataParserHelper.getMessage(3026).Replace("%num%", DataParserHelper.getMessage(3201));
                    break;
                case 2:
                    str = DataParserHelper.getMessage(3027).Replace("%num%", DataParserHelper.getMessage(3202));
                    break;
                case 3:
                    str = DataParserHelper.getMessage(3028).Replace("%num%", DataParserHelper.getMessage(3203));
                    break;
            }
            return str;
        }

        /// <summary>
        /// 获取某公会某玩家信息
        /// </summary>
        /// <param name="chara_id">需获取玩家的ID</param>
        public static guild_member_info GetGuildMember(int chara_id)
        {
            guild_member_info info = new guild_member_info();
            // Copies the cached member array into a new List so that List.Find can be used. It
            // returns the first member whose character_id matches, or the default value of
            // guild_member_info when none matches.
            List<guild_member_info> list = new List<guild_member_info>(DataStorage.Instance.my_guild_member_info_arr);
            info = list.Find(i => i.character_id == chara_id);
            return info;
        }

        /// <summary>
        /// 返回公会副本章节名
        /// </summary>
        public static string GetGuildCopyChapterName(int num)
        {
            string name = string.Empty;
            // Chapter numbers 1 to 5 map to the names Font_title_bar_GHNo01 to GHNo05, zero-padded
            // to two digits, and other numbers give an empty string.
            switch (num)
            {
                case 1:
                    name = "Font_title_bar_GHNo01";
                    break;
                case 2:
                    name = "Font_title_bar_GHNo02";
                    break;
                case 3:
                    name = "Font_title_bar_GHNo03";
                    break;
                case 4:
                    name = "Font_title_bar_GHNo04";
                    break;
                case 5:
                    name = "Font_title_bar_GHNo05";
                    break;
            }
            return name;
        }

        /// <summary>
        /// 据章节ID返回该章节关卡List
        /// </summary>
        public static List<guild_stage_config> GetGuildCopyStage(int chapter_id)
        {
            // Collects every stage config whose chapter matches and sorts the list by id
            // ascending, so the order does not depend on dictionary enumeration. An unknown
            // chapter gives an empty list.
            List<guild_stage_config> chapter_info = new List<guild_stage_config>();
            foreach (var item in PrototypeStorage.Instance.dict_guild_stage_config.Values)
            {
                if (item.chapter == chapter_id)
                {
                    chapter_info.Add(item);
                }
            }
            chapter_info = chapter_info.OrderBy(i => i.id).ToList();
            return chapter_info;
        }

        /// <summary>
        /// 据关卡ID返回该关卡信息
        /// </summary>
        public static guild_stage_config GetGuildCopyStageSingle(int stageid)
        {
            // Returns the first config whose id matches. When none matches it returns a freshly
            // constructed guild_stage_config instead of null.
            guild_stage_config chapter_info = new guild_stage_config();
            foreach (var item in PrototypeStorage.Instance.dict_guild_stage_config.Values)
            {
                if (item.id == stageid)
                {
                    return item;
                }
            }
            return chapter_info;
        }

        /// <summary>
        /// 返回章节攻略进度
        /// </summary>
        public static float GetChapterProgress(int chapter_id)
        {
            // Sums stage_prgress over all stages of the chapter, counting a stage with no stage
            // entry as 0. It divides the sum by the maximum possible total,
            // guild_stage_total_point times the stage count. Example: three stages with total
            // point 100 and progress 100, 50 and none give 150 / 300 = 0.5.
            var totalPorgress = 0;
            var guild_stage_list = GetGuildCopyStage(chapter_id);
            for (var i = 0; i < guild_stage_list.Count; i++)
            {
                var stageinfo = GetGuildCopyStageInfo(guild_stage_list[i].id);
                if (stageinfo != null)
                {
                    totalPorgress += stageinfo.stage_prgress;
                }
                else
                {
                    totalPorgress += 0;
                }
            }

            // The 1.0f factor makes this a float division, so partial progress is not truncated to
            // 0.
            return totalPorgress / (1.0f * PrototypeStorage.Instance.s_guild_setting.guild_stage_total_point * guild_stage_list.Count);
        }

        /// <summary>
        /// 据关卡ID返回关卡信息
        /// </summary>
        public static guild_stage_info GetGuildCopyStageInfo(int stage_id)
        {
            // Scans every stage entry without breaking, so if a stage_id appears more than once
            // the last entry wins. Returns null when no entry matches, and GetChapterProgress
            // treats that as zero progress.
            guild_stage_info stage = new guild_stage_info();
            var isNoobData = true;
            foreach (var stageinfo in DataStorage.Instance.my_guild_stage_info_arr)
            {
                if (stageinfo.stage_id == stage_id)
                {
                    stage = stageinfo;
                    isNoobData = false;
                }
            }
            if (isNoobData)
            {
                return null;
            }
            return stage;
        }

        /// <summary>
        /// 据关卡ID返回关卡配置
        /// </summary>
        public static stage_config GetStage(int config_id)
        {
            // Scans all configs comparing the id field, keeps the last match, and returns a newly
            // constructed stage_config when nothing matches. The difficulty helpers then read
            // power from that object.
            stage_config stage = new stage_config();
            foreach (var item in PrototypeStorage.Instance.dict_stage_config.Values)
            {
                if (item.id == config_id)
                {
                    stage = item;
                }
            }
            return stage;
        }

        /// <summary>
        /// 据关卡战力返回难度描述
        /// </summary>
        public static string GetStagedictfficult(int stage_id, bool with_font_color = false)
        {
            // Puts the stage into one of three tiers by comparing its power with the player's
            // Power. Tier one is stage power up to 80% of Power, tier two is above 80% but not
            // above Power, and tier three is above Power. Example: Power 10000 gives tier one up
            // to 8000, tier two from above 8000 to 10000, and tier three beyond that.
            // with_font_color chooses between the parallel message sets 3167-3169 and 4167-4169.
            var stagePower = 0;
            var desc = string.Empty;
            var stage = GetStage(stage_id);
            stagePower = stage.power;
            if (GameSystem.PlayerManager.Instance.player.Power * 0.8 >= stagePower)
            {
                if (with_font_color)
                {
                    desc = DataParserHelper.getMessage(3167);
                }
                else
                {
                    desc = DataParserHelper.getMessage(4167);
                }
            }
            else if (GameSystem.PlayerManager.Instance.player.Power * 0.8 < stagePower && GameSystem.PlayerManager.Instance.player.Power >= stagePower)
            {
                if (with_font_color)
                {
                    desc = DataParserHelper.getMessage(3168);
                }
                else
                {
                    desc = DataParserHelper.getMessage(4168);
                }
            }
            else if (with_font_color)
            {
                desc = DataParserHelper.getMessage(3169);
            }
            else
            {
                desc = DataParserHelper.getMessage(4169);
            }
            return desc;
        }

        /// <summary>
        /// 据关卡战力返回难度图片
        /// </summary>
        public static string GetStagedictfficult_ImgName(int stage_id)
        {
            // Uses the same three power tiers as GetStagedictfficult and maps them to the Green,
            // Yellow and Red icon names. The thresholds in both methods have to change together.
            var stagePower = 0;
            var imgName = string.Empty;
            var stage = GetStage(stage_id);
            stagePower = stage.power;
            if (GameSystem.PlayerManager.Instance.player.Power * 0.8 >= stagePower)
            {
                imgName = "Icon_Map_Customs_Guild_Green";
            }
            else if (GameSystem.PlayerManager.Instance.player.Power * 0.8 < stagePower && GameSystem.PlayerManager.Instance.player.Power >= stagePower)
            {
                imgName = "Icon_Map_Customs_Guild_Yellow";
            }
            else
            {
                imgName = "Icon_Map_Customs_Guild_Red";
            }
            return imgName;
        }

        /// <summary>
        /// DateTime.Parse reads the string with the current culture, and the result is compared
        /// with local DateTime.Now. The method returns true only when the parsed time is strictly
        /// earlier. A null or unparsable string throws.
        /// </summary>
        public static bool CheckTargetIsOverTime(string str)
        {
            var isOverTime = false;
            if (System.DateTime.Parse(str).CompareTo(System.DateTime.Now) < 0)
            {
                isOverTime = true;
            }
            return isOverTime;
        }

        /// <summary>
        /// Filters all task configs by type and applies no sort, so the order follows dictionary
        /// enumeration.
        /// </summary>
        public static List<task_config> GetTaskList(ENUM_TASK_TYPE type)
        {
            List<task_config> taskList = new List<task_config>();
            foreach (var item in PrototypeStorage.Instance.dict_task_config.Values)
            {
                if (item.type == (int)type)
                {
                    taskList.Add(item);
                }
            }
            return taskList;
        }

        /// <summary>
        /// A task counts as complete whenever its id appears anywhere in my_task_info_arr; no other
        /// field of the entry is read.
        /// </summary>
        public static bool CheckTaskIsComplete(int taskId)
        {
            var isComplete = false;
            foreach (var item in DataStorage.Instance.my_task_info_arr)
            {
                if (item.task_id == taskId)
                {
                    isComplete = true;
                    break;
                }
            }
            return isComplete;
        }

        public static List<object> GetListOrder(List<object> obj, string str)
        {
            return obj;
        }

        /// <summary>
        /// Computes the highest id among the guild level configs once and stores it in TD.val under
        /// Guild_Config_MaxLevel. Later calls return that stored value cast to int.
        /// </summary>
        public static int GetGuildConfigMaxLevel()
        {
            if (TD.val.ContainsKey("Guild_Config_MaxLevel"))
            {
                return (int)TD.val["Guild_Config_MaxLevel"];
            }

            var maxLevel = 0;
            var levelConfigs = PrototypeStorage.Instance.dict_guild_level_config.Values;
            maxLevel = levelConfigs.Max(i => i.id);
            // After this write, changes to dict_guild_level_config are not reflected until the key
            // is removed from TD.val.
            TD.val["Guild_Config_MaxLevel"] = maxLevel;
            return maxLevel;
        }

        /// <summary>
        /// 弹出章节重置提示
        /// </summary>
        public static void ShowChapterResetDialog()
        {
            // Reports at most one chapter per call. It takes the first chapter flagged with reset,
            // clears that flag and opens the reset tip panel. The panel text is message 3047 with
            // %num% replaced by message 3300 plus the chapter, so chapter 2 uses 3302.
            var resetChapter = -1;
            for (var i = 0; i < DataStorage.Instance.my_guild_chapter_info_arr.Count; i++)
            {
                if (DataStorage.Instance.my_guild_chapter_info_arr[i].reset > 0)
                {
                    resetChapter = DataStorage.Instance.my_guild_chapter_info_arr[i].chapter;
                    // Clearing the flag means this chapter is not reported again. Any other
                    // flagged chapters stay flagged for later calls.
                    DataStorage.Instance.my_guild_chapter_info_arr[i].reset = 0;
                    break;
                }
            }
            if (resetChapter == -1)
            {
                // When no chapter is flagged, the stored description is reset to null and no panel
                // opens.
                TD.obj["Guild_Reset_Desc"] = null;
                return;
            }

            string desc = DataParserHelper.getMessage(3047);
            desc = desc.Replace("%num%", DataParserHelper.getMessage(3300 + resetChapter));
            TD.obj["Guild_Reset_Desc"] = desc;
            UIHub.instance.LoadUI(UIPanelType.GuildInfo_ChapterResetTips);
        }

        /// <summary>
        /// 购买符文前二次确认
        /// </summary>
        public static bool DoubleCheckBuyRune(guild_shop_info guildShop)
        {
            // Returns true when the purchase can proceed without a prompt. That happens when the
            // shop item's type is not 4, or when the player neither holds the item
            // (GetConditionValue is non-zero) nor owns a rune whose first cost entry uses it.
            // Otherwise the method opens a confirm dialog and returns false. The purchase then
            // happens only in the Confirm callback.
            if (PrototypeStorage.Instance.dict_guild_shop_config[guildShop.shop_item_id].item_type == 4)
            {
                var hasRune = false;
                var hasItem = false;
                var itemId = PrototypeStorage.Instance.dict_guild_shop_config[guildShop.shop_item_id].item_id;
                hasItem = DataGetHelper.GetConditionValue(itemId) != 0;
                foreach (var rune in DataStorage.Instance.my_rune_info_arr)
                {
                    var cost = PrototypeStorage.Instance.dict_rune_config[rune.rune_id].cost;
                    // Only the first id/count pair parsed from the rune's cost string is compared,
                    // and the [0] index expects that string to yield at least one pair.
                    var costItem = DataParserHelper.getIdAndNumsFromString(cost)[0];
                    if (costItem.id == itemId)
                    {
                        hasRune = true;
                    }
                }
                if (!hasRune && !hasItem)
                {
                    return true;
                }

                string msg = DataParserHelper.getMessage(3054);
                var btns = new Dictionary<UIEnum_CheckDlgBtnType, string>();
                btns.Add(UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015));
                btns.Add(UIEnum_CheckDlgBtnType.Cancel, DataParserHelper.getMessage(4016));
                UIHub.instance.LoadCheckDialog_Notify(msg, btns, (UIEnum_CheckDlgBtnType btn) =>
                {
                    if (btn == UIEnum_CheckDlgBtnType.Confirm)
                    {
                        // The buy request and the member-list request are sent back to back,
                        // without waiting for the buy response.
                        Protocol_guild.GuildShopBuy(guildShop.slot_id);
                        Protocol_guild.GuildMemberGetList();
                        AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_GUILD_SHOP_BUY);
                    }
                });
                // The touch sound plays when the dialog opens, and the shop-buy sound plays only
                // on Confirm.
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
                return false;
            }
            return true;
        }
	}
}
