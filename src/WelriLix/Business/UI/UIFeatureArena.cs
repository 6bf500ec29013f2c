/*
 * Helpers for the ladder arena UI that read config tables from PrototypeStorage and the player's
 * state from DataStorage, mostly by scanning dictionary values for the first matching entry.
 * Level, score and reward lookups parse bracketed config strings and return an empty string or
 * zero when nothing matches. The week runs Monday to Sunday and is rebuilt from TimeManager.Now on
 * every call, so the cooldown, season-end and rank checks all work from the same current week.
 * Daily state resets at 05:00, and rune ownership checks equipped runes first, then the inventory.
 */
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using System;
using System.Collections.Generic;
namespace WelriLix.Business.UI
{
    public static class UIFeatureArena
    {
        /// <summary>
        /// 通过等级为int值  获取“等级组”的图标str
        /// </summary>
        /// <param name="level">等级 int</param>
        /// <returns>返回 等级组的图标str</returns>
        public static string GetArenaLevelGroupIcon(int level)
        {
            // Takes the icon of the first config whose level matches, in the dictionary's
            // enumeration order; an unknown level leaves the empty string.
            string icon = string.Empty;
            foreach (ladder_level_config item in PrototypeStorage.Instance.dict_ladder_level_config.Values)
            {
                if (item.level == level)
                {
                    icon = item.icon;
                    break;
                }
            }
            return icon;
        }
        /// <summary>
        /// 通过等级为int值  获取“等级组”的名称str
        /// </summary>
        /// <param name="level">等级 int</param>
        /// <returns>返回 等级组的名称str</returns>
        public static string GetArenaLevelGroup(int level)
        {
            // Same scan as the icon lookup, returning level_nanme of the first matching config or
            // an empty string.
            string level_nanme = string.Empty;
            foreach (ladder_level_config item in PrototypeStorage.Instance.dict_ladder_level_config.Values)
            {
                if (item.level == level)
                {
                    level_nanme = item.level_nanme;
                    break;
                }
            }
            return level_nanme;
        }
        /// <summary>
        /// 获取这个等级 升级需要的分数
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public static int GetArenaUpCurrentLevelNeedScore(int level)
        {
            // Stays 0 when no config matches, when the condition does not have exactly two parts,
            // or when it is not a score condition.
            int upNeedScore = 0;
            // Below level 5 the requirement comes from the next level's config, so level 4 reads
            // the level-5 config. From level 5 upward level+1 exceeds 5, so only the level-5
            // config can match and every higher level shares its requirement, e.g. level 7 reads
            // the same score as level 5.
            foreach (ladder_level_config ld in PrototypeStorage.Instance.dict_ladder_level_config.Values)
            {
                //如果等级小于5 计算升级到下一个等级需要的分数
                if (ld.level == level + 1 && ld.level <= 5)
                {
                    // A condition "(c,300)", with c a numeric condition type, loses both brackets
                    // to become "c,300" and splits into two parts; when c equals the score
                    // condition the result is 300. int.Parse throws if either part is not an
                    // integer.
                    string condition = ld.condition.Replace("(", String.Empty);
                    condition = condition.Replace(")", String.Empty);
                    string[] coditions = condition.Split(',');
                    if (coditions.Length == 2 && int.Parse(coditions[0]) == (int)ENUM_CONDITION.ENUM_CONDITION_SCORE)
                    {
                        upNeedScore = int.Parse(coditions[1]);
                    }
                    // The scan stops at the matching config even when its condition is not a
                    // score, leaving the result at 0.
                    break;
                }
                //如果等级大于5 取5级配置的分数
                else if (level >= 5 && ld.level == 5)
                {
                    string condition = ld.condition.Replace("(", String.Empty);
                    condition = condition.Replace(")", String.Empty);
                    string[] coditions = condition.Split(',');
                    if (coditions.Length == 2 && int.Parse(coditions[0]) == (int)ENUM_CONDITION.ENUM_CONDITION_SCORE)
                    {
                        upNeedScore = int.Parse(coditions[1]);
                    }
                    break;
                }
            }
            return upNeedScore;
        }
        /// <summary>
        /// 跟对手挑战后 嬴得的分
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public static int GetArenaChallengeAddScore(int UserId)
        {
            int addScore = 0;
            // Position stays 0 when UserId is in none of the four match slots, so the lookup below
            // searches for a config with id 0. Slots are checked in order, so an id present in two
            // slots maps to the lower position.
            int position = 0;
            if (DataStorage.Instance.my_character_challenge_info.match_id_1 == UserId)
            {
                position = 1;
            }
            else if (DataStorage.Instance.my_character_challenge_info.match_id_2 == UserId)
            {
                position = 2;
            }
            else if (DataStorage.Instance.my_character_challenge_info.match_id_3 == UserId)
            {
                position = 3;
            }
            else if (DataStorage.Instance.my_character_challenge_info.match_id_4 == UserId)
            {
                position = 4;
            }
            // The match config whose id equals the opponent's slot position holds that slot's
            // award string.
            foreach (ladder_search_match_config sm in PrototypeStorage.Instance.dict_ladder_search_match_config.Values)
            {
                if (sm.id == position)
                {
                    // Each comma-separated piece is read as "(type*amount)"; e.g. "(a*10),(b*25)"
                    // with b equal to the ladder currency gives 25. Only the first ladder-currency
                    // piece counts, and int.Parse throws on a non-integer part.
                    string[] arr = sm.award.Split(',');
                    for (int i = 0; i < arr.Length; i++)
                    {
                        arr[i] = arr[i].Replace("(", String.Empty);
                        arr[i] = arr[i].Replace(")", String.Empty);
                        string[] arr2 = arr[i].Split('*');
                        if (arr2.Length == 2 && int.Parse(arr2[0]) == (int)ENUM_CURRENCY_TYPE.ENUM_CURRENCY_TYPE_LADDER)
                        {
                            addScore = int.Parse(arr2[1]);
                            break;
                        }
                    }
                    // The scan ends at the matching position's config; without a ladder-currency
                    // entry the result remains 0.
                    break;
                }
            }
            return addScore;
        }
        /// <summary>
        /// 跟对手挑战后 嬴得的东西为 金币
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public static int GetArenaChallengeAddCoin(int UserId)
        {
            int addGold = 0;
            // Slot mapping matches GetArenaChallengeAddScore, including position 0 for an unknown
            // UserId.
            int position = 0;
            if (DataStorage.Instance.my_character_challenge_info.match_id_1 == UserId)
            {
                position = 1;
            }
            else if (DataStorage.Instance.my_character_challenge_info.match_id_2 == UserId)
            {
                position = 2;
            }
            else if (DataStorage.Instance.my_character_challenge_info.match_id_3 == UserId)
            {
                position = 3;
            }
            else if (DataStorage.Instance.my_character_challenge_info.match_id_4 == UserId)
            {
                position = 4;
            }
            foreach (ladder_search_match_config sm in PrototypeStorage.Instance.dict_ladder_search_match_config.Values)
            {
                if (sm.id == position)
                {
                    // Here the award is parsed by DataParserHelper.getIdAndNumsFromString, and the
                    // first entry with the coin currency id is returned at once; no coin entry
                    // leaves 0.
                    List<id_and_num> idNumLst = DataParserHelper.getIdAndNumsFromString(sm.award);
                    for (int i = 0; i < idNumLst.Count; i++)
                    {
                        if (idNumLst[i].id == (int)ENUM_CURRENCY_TYPE.ENUM_CURRENCY_TYPE_COIN)
                        {
                            addGold = idNumLst[i].num;
                            return addGold;
                        }
                    }
                }
            }
            return addGold;
        }
        #region  机天梯首页逻辑
        /// <summary>
        /// Returns this week's Monday, keeping the current time of day: Sunday (DayOfWeek 0) steps
        /// back 6 days, any other day steps back DayOfWeek−1 days, e.g. Wednesday (3) goes back 2.
        /// Callers use only the date part.
        /// </summary>
        public static DateTime getWeekStartTime()
        {
            DateTime startW = default(DateTime);
            if (TimeManager.Now.DayOfWeek == DayOfWeek.Sunday)
            {
                startW = TimeManager.Now.AddDays(-(int)TimeManager.Now.DayOfWeek - 6);//项目中周日本属于下周
            }
            else
            {
                startW = TimeManager.Now.AddDays(-(int)TimeManager.Now.DayOfWeek + 1);
            }
            return startW;
        }
        /// <summary>
        /// Returns the Sunday that closes the week begun by getWeekStartTime: on Sunday it is
        /// today, otherwise today plus 7−DayOfWeek days, e.g. Wednesday plus 4.
        /// </summary>
        public static DateTime getWeekEndTime()
        {
            DateTime endW = default(DateTime);

            if (TimeManager.Now.DayOfWeek == DayOfWeek.Sunday)
            {
                endW = TimeManager.Now.AddDays(-(int)TimeManager.Now.DayOfWeek);
            }
            else
            {
                endW = TimeManager.Now.AddDays(6 - (int)TimeManager.Now.DayOfWeek + 1);
            }
            return endW;
        }
        /// <summary>
        /// Joins month and day numbers with localized text fetched by message id into "start -
        /// end"; years are added only when the week spans two years.
        /// </summary>
        public static string GetWeekDateStr()
        {
            string str;
            DateTime startW = getWeekStartTime();
            DateTime endW = getWeekEndTime();

            if (startW.Year != endW.Year)//如果跨年 年月日都显示
            {
                str = startW.Year.ToString() + DataParserHelper.getMessage(4758) + startW.Month.ToString() + DataParserHelper.getMessage(4759) + startW.Day.ToString() + DataParserHelper.getMessage(4760) + " - " + endW.Year.ToString() + DataParserHelper.getMessage(4758) + endW.Month.ToString() + DataParserHelper.getMessage(4759) + endW.Day.ToString() + DataParserHelper.getMessage(4760);
            }
            else
            {
                str = startW.Month.ToString() + DataParserHelper.getMessage(4759) + startW.Day.ToString() + DataParserHelper.getMessage(4760) + " - " + endW.Month.ToString() + DataParserHelper.getMessage(4759) + endW.Day.ToString() + DataParserHelper.getMessage(4760);
            }
            return str;
        }
        /// <summary>
        /// 花币购买开始天梯CD
        /// </summary>
        /// <returns></returns>
        public static bool CheckIsCoolDown()
        {
            // True from Monday 00:00 up to, but not including, 05:00 of the current week.
            bool isCool = false;
            DateTime weekStartTime = getWeekStartTime();
            // Monday at 8:00 minus 8 hours is Monday 00:00; at Monday 03:30 the span is 3h30m, so
            // Days is 0, Hours is 3 and the cooldown applies, while at 05:00 Hours reaches 5 and
            // it ends.
            string str = weekStartTime.ToString("yyyy-MM-dd") + " 8:00:00";
            DateTime startTime = DateTime.Parse(str);
            startTime = startTime.AddHours(-8);
            TimeSpan ts = TimeManager.Now.Subtract(startTime);
            if (ts.Days == 0 && ts.Hours < 5)
            {
                isCool = true;
            }
            return isCool;
        }
        public static string GetCoolDownTimeString()
        {
            DateTime weekStartTime = getWeekStartTime();
            string str = weekStartTime.ToString("yyyy-MM-dd") + " 08:00:00";
            DateTime startTime = DateTime.Parse(str);
            startTime = startTime.AddHours(-8);
            TimeSpan ts = TimeManager.Now.Subtract(startTime);
            // Seconds left of the 5-hour (18000 s) window since Monday 00:00; e.g. at Monday
            // 03:30:00 it is 18000 − 12600 = 5400. ts.Days is not counted; while CheckIsCoolDown
            // returns true the value lies between 1 and 18000.
            int coolTime = 18000 - ((ts.Hours * 60 * 60) + (ts.Minutes * 60) + ts.Seconds);
            return UIFeatureCommon.GetTimeString(coolTime);
        }
        /// <summary>
        /// 获取有是有赛季的剩余时间
        /// </summary>
        /// <returns></returns>
        public static string GetGameOverCoolDownTimeStr()
        {
            // Stays empty when three or more days remain, or when less than one hour remains.
            string res = string.Empty;
            DateTime weekEndTime = getWeekEndTime();
            string str = weekEndTime.ToString("yyyy-MM-dd") + " 08:00:00";
            DateTime endTime = DateTime.Parse(str);
            // Sunday 08:00 plus 16 hours is 00:00 of the Monday after that Sunday, the end point
            // counted down to here.
            endTime = endTime.AddHours(24 - 8);
            TimeSpan timeLeft = endTime.Subtract(TimeManager.Now);
            if (timeLeft.Days > 0 && timeLeft.Days < 3)
            {
                // Any leftover hours or minutes round the day count up: Saturday 10:00 leaves
                // 1d14h and shows 2, Friday 10:00 leaves 2d14h and shows 3; exactly 2d0h0m shows
                // 2.
                if (timeLeft.Hours > 0 || timeLeft.Minutes > 0)
                {
                    int showTime = timeLeft.Days + 1;
                    res = showTime.ToString() + DataParserHelper.getMessage(4185);
                }
                else
                {
                    res = timeLeft.Days.ToString() + DataParserHelper.getMessage(4185);
                }
            }
            else if (timeLeft.Days == 0 && timeLeft.Hours > 0)
            {
                // In the last day only whole hours are shown, e.g. 5h40m shows 5.
                res = timeLeft.Hours.ToString() + DataParserHelper.getMessage(4186);
            }
            return res;
        }
        /// <summary>
        /// 使用天梯符的提醒 每天5点之后显示一次该提醒
        /// </summary>
        /// <returns></returns>
        public static bool CheckIsTheFirstTimeInToday()
        {
            // True when nothing is stored under "LastRemindTime" or the stored time is earlier
            // than the latest 05:00 reset.
            bool isTheFirstTime = true;
            if (!LD.Has("LastRemindTime")) { return isTheFirstTime; }
            string str = LD.GetString("LastRemindTime");
            // DateTime.Parse throws if the stored text is not a valid date.
            DateTime dt = DateTime.Parse(str);
            // Today's 05:00 is the reset point. Before 05:00 the most recent reset is 05:00 of the
            // previous day, so a reminder shown since then counts as shown.
            string str2 = TimeManager.Now.ToString("yyyy-MM-dd") + " 05:00:00";
            DateTime dt2 = DateTime.Parse(str2);
            if (TimeManager.Now < dt2) dt2 = dt2.AddDays(-1);
            if (dt.CompareTo(dt2) >= 0)
            {
                isTheFirstTime = false;
            }
            return isTheFirstTime;
        }
        /// <summary>
        /// 是否显示上周的排名
        /// </summary>
        /// <returns></returns>
        public static bool CheckShowRank()
        {
            // Compares against Monday 08:00 itself, not the 00:00 point the cooldown methods
            // derive; only a time later than 08:00 clears the flag, so exactly 08:00 still shows
            // the rank.
            bool showFlag = true;
            DateTime weekStartTime = getWeekStartTime();
            string str = weekStartTime.ToString("yyyy-MM-dd") + " 08:00:00";
            DateTime startTime = DateTime.Parse(str);
            // 周一8点之前 显示上周排名
            if (TimeManager.Now.CompareTo(startTime) > 0)
            {
                showFlag = false;
            }
            return showFlag;
        }
        public static List<task_config> GetTaskList()
        {
            // Collects every ladder daily task config in the dictionary's enumeration order; an
            // empty list means none are configured.
            List<task_config> taskList = new List<task_config>();
            foreach (task_config tk in PrototypeStorage.Instance.dict_task_config.Values)
            {
                if (tk.type == (int)ENUM_TASK.ENUM_TASK_LADDER_DAILY)
                {
                    taskList.Add(tk);
                }
            }  
            return taskList;
        }
        /// <summary>
        /// A task counts as finished only if it was committed at or after the latest 05:00 reset. An empty
        /// commit time means it is not finished. Only the first entry with this id is checked.
        /// </summary>
        public static bool CheckTaskFinished(int TaskId)
        {
            bool taskFinish = false;
            foreach (task_info tki in DataStorage.Instance.my_task_info_arr)
            {
                if (tki.task_id == TaskId)
                {
                    if (tki.commit_time != String.Empty)
                    {
                        // commit_time must parse as a date, otherwise DateTime.Parse throws.
                        DateTime resTime = DateTime.Parse(tki.commit_time);
                        string str = TimeManager.Now.ToString("yyyy-MM-dd") + " 05:00:00";
                        DateTime dt2 = DateTime.Parse(str);
                        if (TimeManager.Now < dt2) dt2 = dt2.AddDays(-1);
                        if (resTime.CompareTo(dt2) >= 0)
                        {
                            taskFinish = true;
                        }
                    }
                    break;
                }
            }
            return taskFinish;
        }
        #endregion

        #region  机天梯符文相关
        public static List<int> GetMySkillLstInShop()
        {
            // The dictionary serves as a set, so each skill id is listed once even when several
            // shop entries for the career sell runes of the same skill.
            Dictionary<int, int> hasSkillDict = new Dictionary<int, int>();
            List<int> hasSkillList = new List<int>();
            foreach (ladder_shop_config lsp in PrototypeStorage.Instance.dict_ladder_shop_config.Values)
            {
                if (DataStorage.Instance.my_character_info.career == lsp.career )
                {
                    if (!hasSkillDict.ContainsKey(lsp.skill_id))
                    {
                        hasSkillDict.Add(lsp.skill_id, 1);
                    }
                }
             }
            foreach (KeyValuePair<int,int> i in hasSkillDict)
            {
                hasSkillList.Add(i.Key);
            }
            return hasSkillList;
        }
        public static GameSystem.SkillSystem.Skill  GetSkillBySkillId(int skillId)
        {
            // A new Skill is built on each call; Level is the player's learned level, or 0 when
            // the skill is not in my_skill_info_arr.
            GameSystem.SkillSystem.Skill skill = new GameSystem.SkillSystem.Skill();
            bool isMySkill = false;
            skill.Id = skillId;
            for (int i = 0; i < DataStorage.Instance.my_skill_info_arr.Count; i++)
            {
                if (DataStorage.Instance.my_skill_info_arr[i].skill_id == skillId)
                {
                    skill.Level = DataStorage.Instance.my_skill_info_arr[i].skill_level;
                    isMySkill = true;
                    break;
                }
            }
            if (!isMySkill)
            {
                skill.Level = 0;
            }
            // Icon, name and description come from the first skill_config with this id; with no
            // match they keep the values of a new Skill.
            foreach (skill_config skill_t in PrototypeStorage.Instance.dict_skill_config.Values)
            {
                if (skill_t.id == skillId)
                {
                    skill.IconName = skill_t.icon;
                    skill.Name = skill_t.name;
                    skill.Description = skill_t.descripition;
                    break;
                }
            }
            return skill;
        }
        /// <summary>
        /// 根据技能id获取符文竞技场商店里卖该技能的某职业符文
        /// </summary>
        /// <param name="skillId"></param>
        /// <returns></returns>
        public static List<ladder_shop_config> GetSkillRuneInShop(int skillId)
        {
            // Returns every shop entry for the player's career that sells a rune of this skill;
            // empty if there is none.
            List<ladder_shop_config> runeList = new List<ladder_shop_config>();
            foreach (ladder_shop_config lsp in PrototypeStorage.Instance.dict_ladder_shop_config.Values)
            {
                if (DataStorage.Instance.my_character_info.career == lsp.career && lsp.skill_id == skillId)
                {
                    runeList.Add(lsp);
                }
            }
            return runeList;
        }
        public static int GetRuneOwnedCount(int skillId)
        {
            int ownedRuneCount = 0;
            List<ladder_shop_config> runeList = new List<ladder_shop_config>();
            foreach (ladder_shop_config lsp in PrototypeStorage.Instance.dict_ladder_shop_config.Values)
            {
                if (DataStorage.Instance.my_character_info.career == lsp.career && lsp.skill_id == skillId)
                {
                    runeList.Add(lsp);
                }
            }
            // Each equipped rune_info with the shop rune's id adds one; a rune with no equipped
            // match adds one if its item is in the inventory. E.g. three runes for the skill, one
            // equipped and one in the bag, give 2.
            for (int i = 0; i < runeList.Count; i++)
			{
                bool idAdded = false;

                foreach (rune_info sr in DataStorage.Instance.my_rune_info_arr)
                {
                    if (sr.rune_id == runeList[i].rune_id)
                    {
                        idAdded = true;
                        ownedRuneCount++;
                    }
                }
                if (!idAdded)
                {
                    int count_item = GameSystem.ItemSystem.InventoryManager.Instance.GetItemCountByProtoId(runeList[i].item_id);
                    if (count_item > 0 )
                    {
                        ownedRuneCount++;
                    }
                }
			}
            return ownedRuneCount;
        }
        public static bool CheckRuneHaveOwned(ladder_shop_config shop)
        {
            bool isMyRune = false;
            // An equipped match skips the inventory lookup; the result is true if either source
            // holds the rune.
            bool runeIdAdded = false;
            //我身上装备的有这个符文就算已经拥有了
            foreach (rune_info sr in DataStorage.Instance.my_rune_info_arr)
            {
                if (sr.rune_id == shop.rune_id) 
                {
                    runeIdAdded = true;
                    isMyRune = true;
                }
            }
            //再看背包中是否有这个符文
            if (!runeIdAdded)
            {
                int count_item = GameSystem.ItemSystem.InventoryManager.Instance.GetItemCountByProtoId(shop.item_id);
                if (count_item > 0)
                {
                    isMyRune = true;
                }
            }
            return isMyRune;
        }

        /// <summary>
        /// 根据符文ID得到符文配置
        /// </summary>
        /// <param name="Runeid"></param>
        /// <returns></returns>
        public static rune_config GetRuneNameByRuneId(int Runeid)
        {
            // Returns the first config with this id, or null when none matches.
            rune_config rune_c = new rune_config();
            foreach (rune_config ru in PrototypeStorage.Instance.dict_rune_config.Values)
            {
                if (ru.id == Runeid)
                {
                    rune_c= ru;
                    return rune_c;
                }
            }
            return null;
        }
        #endregion
    }
}
