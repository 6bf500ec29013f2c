/*
 * Static helpers that the battle and map screens call to refresh skill slots on BattleMain binders
 * and to classify stages against the player's progress. Most stage queries read two counters from
 * DataStorage: my_character_info.progress, the level treated as in progress, and
 * my_character_statistic_info.stage_progress, the level treated as cleared. Several checks read a
 * stored 0 as level 1. Levels are grouped by multiples of GameSetting.BossStage and
 * GameSetting.BigBossStage, so several methods round a progress up or down to such a multiple.
 * Chapter queries scan dict_stage_config and keep only entries with type_enum 1 and a reborn equal
 * to the player's RebirthLevel.
 */
using System.Collections.Generic;
using WelriLix.Module.UI;
using GameSystem.SkillSystem;

namespace WelriLix.Business.UI
{
    public static class UIFeatureBattle
    {
        //更新技能界面
        public static void ServerUpdateSkillSlots_BattleMain(int error)
        {
            // Binders are refreshed only when the server reports error code 0; any other code
            // leaves the skill slots as they were.
            if (error == 0)
                UIHub.instance.GetBinders<UIBinderBattleMain>( UIPanelType.BattleMain ).ForEach(i => i.ServerUpdateSkillSlots());
        }
        /// <summary>
        /// Unlike the slot refresh, this pushes the given bag to every BattleMain binder with no
        /// error check.
        /// </summary>
        public static void UpdateMapSkills_BattleMain(EquipableSkillBag bag)
        {
            UIHub.instance.GetBinders<UIBinderBattleMain>( UIPanelType.BattleMain ).ForEach(i => i.UpdateMapSkills(bag));
        }

        /// <summary>
        /// Behaves exactly like ServerUpdateSkillSlots_BattleMain, to which it forwards the code.
        /// </summary>
        public static void ServerUpdateSkillSlots2_BattleMain(int errorcode)
        {
            ServerUpdateSkillSlots_BattleMain(errorcode);
        }

        /// <summary>
        /// 获取副本难度状态
        /// </summary>
        /// <param name="display_level">显示层级</param>
        /// <param name="suggestPower">推荐战力</param>
        public static int GetFarmDificultyStatus(int display_level, int suggestPower)
        {
            // tmp_progress starts at 1 and takes the stored progress only when that is non-zero,
            // so a stored 0 compares as level 1.
            int tmp_progress = 1;
            int status = 0;

            if (DataStorage.Instance.my_character_info.progress != 0)
            {
                tmp_progress = DataStorage.Instance.my_character_info.progress;
            }

            // Levels below progress return 0 without looking at power. The current level and the
            // levels above it fall through to the power bands below.
            if (display_level < tmp_progress)
            {
                status = 0;
            }
            //太简单
            else if (GameSystem.PlayerManager.Instance.player.Power * 0.8 >= suggestPower)
            {
                // Status 1 when 80% of the player's power already meets the suggestion, e.g. Power
                // 1000 and suggestPower 700 give 800 >= 700.
                status = 1;
            }
            //适中
            else if (GameSystem.PlayerManager.Instance.player.Power * 0.8 < suggestPower && GameSystem.PlayerManager.Instance.player.Power >= suggestPower)
            {
                // Status 2 when full power meets the suggestion but 80% of it does not, e.g. Power
                // 1000 and suggestPower 900 give 800 < 900 and 1000 >= 900.
                status = 2;
            }
            //太难
            else
            {
                // Status 3 when even full power falls short, e.g. Power 1000 against suggestPower
                // 1200.
                status = 3;
            }
            return status;
        }
        /// <summary>
        /// 获取副本状态
        /// </summary>
        /// <param name="display_level">显示层级</param>
        public static int GetFarmStatus(int display_level){
            // Both counters default to 1 and take the stored value only when it is non-zero.
            int tmp_stageProgress = 1;
            int tmp_characterInfoProgress = 1;
            int status = 0;

            //判断是否已经通关
            if (DataStorage.Instance.my_character_statistic_info.stage_progress != 0)
            {
                tmp_stageProgress = DataStorage.Instance.my_character_statistic_info.stage_progress;
            }
            if (DataStorage.Instance.my_character_info.progress != 0)
            {
                tmp_characterInfoProgress = DataStorage.Instance.my_character_info.progress;
            }
            // First pass: levels up to the cleared counter get 0, and every level above it gets 2.
            if (display_level <= tmp_stageProgress)
            {
                status = 0;
            }
            else
            {
                status = 2;
            }
            //判断是否正在闯关中
            if (display_level == tmp_characterInfoProgress && display_level != PrototypeStorage.Instance.s_battle_setting.max_stage_level)
            {
                // The in-progress check runs last and overrides the first pass, so the current
                // level reads 1 even when it is also within the cleared counter, except at
                // max_stage_level, where the first-pass value stays. Example: stage_progress 10
                // and progress 11 give 0 for level 10, 1 for level 11 and 2 for level 12.
                status = 1;
            }
            return status;
        }
        /// <summary>
        /// 获取下一个大boss阶段的显示层级
        /// </summary>
        public static int GetNextBigBossStageDisPlayLevel()
        {
            int BigBossStage = 0;
            // Rounds progress up to the next multiple of BigBossStage and keeps it when it already
            // is one. With BigBossStage 10, progress 23 gives 30 and progress 30 gives 30.
            // Progress 0 is kept out of the first branch, so it gives (0 / 10 + 1) * 10 = 10
            // rather than 0.
            if (DataStorage.Instance.my_character_info.progress % GameSetting.BigBossStage == 0 && DataStorage.Instance.my_character_info.progress != 0)
            {
                BigBossStage = DataStorage.Instance.my_character_info.progress;
            }
            else
            {
                //进1位补正
                BigBossStage = (DataStorage.Instance.my_character_info.progress / GameSetting.BigBossStage + 1) * GameSetting.BigBossStage;
            }
            return BigBossStage;
        }
        /// <summary>
        /// 获取当前可以查看的最大层级
        /// </summary>
        public static int GetMaxCanLookStage()
        {
            int MaxCanLookStage = 0;
            int NextBigBossStage = GetNextBigBossStageDisPlayLevel();

            // Normally the next big boss level bounds what can be viewed. Once the cleared counter
            // has passed it, the cleared counter rounded down to a BossStage multiple is used
            // instead. With BossStage 5, next big boss 40 and stage_progress 47, the result is 47
            // / 5 * 5 = 45.
            if (NextBigBossStage >= DataStorage.Instance.my_character_statistic_info.stage_progress)
            {
                MaxCanLookStage = NextBigBossStage;
            }
            else
            {
                MaxCanLookStage = DataStorage.Instance.my_character_statistic_info.stage_progress / GameSetting.BossStage * GameSetting.BossStage;
            }
            return MaxCanLookStage;
        }

        ///检查是否是大关卡
        public static bool CheckIsBigBossStage(int  stageid)
        {
            bool IsBigBossStage = false;
            // Only the last three digits of stageid count, so 2030 and 30 both give level 30. A
            // remainder of 0, as for 1000, is never a big boss level.
            int BigBossLevel = stageid % 1000;
            if (BigBossLevel != 0 && BigBossLevel % GameSetting.BigBossStage == 0)
            {
                IsBigBossStage = true;
            }
            return IsBigBossStage;
        }

        /// <summary>
        /// 检查是否是Boss层级
        /// </summary>
        public static bool CheckIsBossStage(int stageid)
        {
            bool IsBossStage = false;
            // Same rule as CheckIsBigBossStage, with the BossStage step in place of BigBossStage.
            int BossLevel = stageid % 1000;
            if (BossLevel != 0 && BossLevel % GameSetting.BossStage == 0)
            {
                IsBossStage = true;
            }
            return IsBossStage;
        }

        /// <summary>
        /// Returns true for levels within the cleared counter and for levels up to the next
        /// BossStage multiple at or above the in-progress level. With BossStage 5, stage_progress
        /// 10 and progress 12, levels 1 to 15 return true and level 16 returns false.
        /// </summary>
        public static bool CheckStageCanShowBossInfo(int display_level)
        {
            int tmp_stageProgress = 1;
            int tmp_characterInfoProgress = 1;
            int NextProgress = 1;
            //判断是否已经通关
            if (DataStorage.Instance.my_character_statistic_info.stage_progress != 0)
            {
                tmp_stageProgress = DataStorage.Instance.my_character_statistic_info.stage_progress;
            }
            if (DataStorage.Instance.my_character_info.progress != 0)
            {
                tmp_characterInfoProgress = DataStorage.Instance.my_character_info.progress;
            }

            if (display_level <= tmp_stageProgress)
            {
                return true;
            }

            if (tmp_characterInfoProgress % GameSetting.BossStage == 0)
            {
                NextProgress = tmp_characterInfoProgress;
            }
            else
            {
                NextProgress = (tmp_characterInfoProgress / GameSetting.BossStage + 1) * GameSetting.BossStage;
            }
            if (display_level <= NextProgress)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 是否可以挑战Boss
        /// </summary>
        public static bool CanChallengeBoss(int display_level)
        {
            int tmp_characterInfoProgress = 1;
            int tmp_Progress = 1;
            if (DataStorage.Instance.my_character_info.progress != 0)
            {
                tmp_characterInfoProgress = DataStorage.Instance.my_character_info.progress;
            }
            //boss关层
            if (tmp_characterInfoProgress % GameSetting.BossStage == 0)
            {
                tmp_Progress = tmp_characterInfoProgress;
            }
            else
            {
                // Rounds the in-progress level up to the next BossStage multiple. With BossStage
                // 5, progress 12 gives 15, and progress 15 stays 15.
                tmp_Progress = (tmp_characterInfoProgress / GameSetting.BossStage + 1) * GameSetting.BossStage;
            }

            // When both counters have reached max_stage_level, no level can be challenged. This
            // check uses the raw progress, not the 0-to-1 substitute.
            if (DataStorage.Instance.my_character_statistic_info.stage_progress >= PrototypeStorage.Instance.s_battle_setting.max_stage_level && DataStorage.Instance.my_character_info.progress >= PrototypeStorage.Instance.s_battle_setting.max_stage_level)
            {
                return false;
            }

            // The challengeable window runs from the in-progress level to that boss level
            // inclusive, e.g. 12 through 15. Cleared levels below the window return false.
            if (display_level >= tmp_characterInfoProgress && display_level <= tmp_Progress)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 判断当前层级是否有阶段前剧情
        /// </summary>
        /// <param name="display_level">显示层</param>
        public static bool HasStageCutScene(int display_level)
        {
            // All three gates must pass: the player carries buff 22, the level lies in the
            // CanChallengeBoss window, and a cutscene config with begin_timing 1 exists for this
            // level.
            if (GameSystem.PlayerManager.Instance.player.Buffs.GetBuff(22) != null)
            {
                if (CanChallengeBoss(display_level))
                {
                    foreach (cutscene_config cutscene in PrototypeStorage.Instance.dict_cutscene_config.Values)
                    {
                        // Only the first matching config in dictionary enumeration order is
                        // checked, because the method returns on it either way.
                        if (cutscene.stage_progress == display_level && cutscene.begin_timing == 1)
                        {
                            // If the config's id appears in my_cutscene_info_arr the result is
                            // false; otherwise it is true.
                            foreach (cutscene_info curscene in DataStorage.Instance.my_cutscene_info_arr)
                            {
                                if (curscene.cutscene_id == cutscene.id)
                                {
                                    return false;
                                }
                            }
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 通过章节Id获取章节里的所有关卡
        /// </summary>
        public static List<stage_config> GetChapterCanLockStageByChapterId(int ChapterId)
        {
            List<stage_config> tmpList = new List<stage_config>();
            //获取关卡的起始，用来添加一层关卡，因为该次的进度有需求必须加进第一层
            int FirstStageProgressNum = GetChapterStartProgressNumByChapterId(ChapterId);
            // The result follows dict_stage_config enumeration order, not progress order.
            foreach (stage_config stage in PrototypeStorage.Instance.dict_stage_config.Values)
            {
                if (stage.chapter_id == ChapterId && stage.reborn == GameSystem.PlayerManager.Instance.player.RebirthLevel && stage.type_enum == 1)
                {
                    // Keeps only BossStage multiples plus the chapter's first level, then drops
                    // anything above GetMaxCanLookStage. With BossStage 5, a chapter starting at
                    // 31 and a viewing limit of 40 yield levels 31, 35 and 40.
                    if (stage.progress % GameSetting.BossStage == 0 || stage.progress == FirstStageProgressNum)
                    {
                        if (stage.progress <= GetMaxCanLookStage())
                        {
                            tmpList.Add(stage);
                        }
                    }
                }
            }
            return tmpList;
        }

        /// <summary>
        /// 通过玩家当前关卡进度，获取关卡信息
        /// </summary>
        public static stage_config GetCurrentStageConfig()
        {
            foreach (stage_config stage in PrototypeStorage.Instance.dict_stage_config.Values)
            {
                // A stored progress of 0 matches the level-1 stage; otherwise the stage with
                // exactly that progress matches. Null is returned when no stage for the current
                // rebirth with type_enum 1 matches.
                if (DataStorage.Instance.my_character_info.progress != 0 && stage.progress == DataStorage.Instance.my_character_info.progress && stage.reborn == GameSystem.PlayerManager.Instance.player.RebirthLevel && stage.type_enum == 1)
                {
                    return stage;
                }
                else if (DataStorage.Instance.my_character_info.progress == 0 && stage.progress == 1 && stage.reborn == GameSystem.PlayerManager.Instance.player.RebirthLevel && stage.type_enum == 1)
                {
                    return stage;
                }
            }
            return null;
        }

        /// <summary>
        /// 通过章节ID获得对应的章节标题名称
        /// </summary>
        public static string GetChapterTitleImgStr(int ChapterId)
        {
            string ChapterTitleImgStr;
            // Chapter ids 2 to 5 each have their own image name; chapter 1 and any other id fall
            // to the default.
            switch (ChapterId)
            {
                case 2:
                    ChapterTitleImgStr = "Font_title_bar_Map_BLSM";
                    break;
                case 3:
                    ChapterTitleImgStr = "Font_title_bar_Map_YSHG";
                    break;
                case 4:
                    ChapterTitleImgStr = "Font_title_bar_Map_HYHS";
                    break;
                case 5:
                    ChapterTitleImgStr = "Font_title_bar_Map_FKZC";
                    break;
                default:
                    ChapterTitleImgStr = "Font_title_bar_Map_QYSL";
                    break;
            }
            return ChapterTitleImgStr;
        }

        /// <summary>
        /// 通过章节ID获得对应的章节Icon图名称
        /// </summary>
        public static string GetChapterImgStr(int ChapterId)
        {
            string ChapterImgStr;
            // Uses the same id mapping as GetChapterTitleImgStr, with the default again covering
            // chapter 1 and unknown ids.
            switch (ChapterId)
            {
                case 2:
                    ChapterImgStr = "Icon_Island_Map_Chapter_002";
                    break;
                case 3:
                    ChapterImgStr = "Icon_Island_Map_Chapter_003";
                    break;
                case 4:
                    ChapterImgStr = "Icon_Island_Map_Chapter_004";
                    break;
                case 5:
                    ChapterImgStr = "Icon_Island_Map_Chapter_005";
                    break;
                default:
                    ChapterImgStr = "Icon_Island_Map_Chapter_001";
                    break;
            }
            return ChapterImgStr;
        }

        /// <summary>
        /// 获得某条章节里一共多少条关卡的数目
        /// </summary>
        public static int GetOneChapterAllStageCountByChapterId(int ChapterId)
        {
            int count = 0;
            // Counts every type_enum 1 stage of the chapter for the current rebirth, not only the
            // entries that GetChapterCanLockStageByChapterId keeps.
            foreach (stage_config stage in PrototypeStorage.Instance.dict_stage_config.Values)
            {
                if (stage.reborn == GameSystem.PlayerManager.Instance.player.RebirthLevel && stage.type_enum == 1 && stage.chapter_id == ChapterId)
                {
                    count ++;
                }
            }
            return count;
        }

        /// <summary>
        /// 获得最大解锁章节的索引
        /// </summary>
        public static int GetUnLockedMaxChapterIndex()
        {
            foreach (stage_config stage in PrototypeStorage.Instance.dict_stage_config.Values)
            {
                // Returns the chapter of the stage whose progress equals the cleared counter. When
                // no stage matches, chapter 1 is returned.
                if (stage.progress == DataStorage.Instance.my_character_statistic_info.stage_progress && stage.reborn == GameSystem.PlayerManager.Instance.player.RebirthLevel && stage.type_enum == 1)
                {
                    return stage.chapter_id;
                }
            }
            return 1;
        }

        /// <summary>
        /// 获得某条章节起始的关卡进度层数
        /// </summary>
        /// <param name="ChapterId">章节id</param>
        public static int GetChapterStartProgressNumByChapterId(int ChapterId)
        {
            // Counts the current-rebirth type_enum 1 stages in all lower chapter ids and adds one.
            // If chapters 1 and 2 hold 30 stages each, chapter 3 starts at 61. The result is a
            // real progress only when levels are numbered consecutively in chapter order.
            int count = 0;
            foreach (stage_config stage in PrototypeStorage.Instance.dict_stage_config.Values)
            {
                if (stage.reborn == GameSystem.PlayerManager.Instance.player.RebirthLevel && stage.type_enum == 1 && stage.chapter_id <ChapterId)
                {
                    count ++;
                }
            }
            return count + 1;
        }

        /// <summary>
        /// 通过关卡进度层获取章节Id
        /// </summary>
        /// <param name="displayerLevel">显示层</param>
        public static int GetChapterIdByDisplayLevel(int displayerLevel)
        {
            foreach (stage_config stage in PrototypeStorage.Instance.dict_stage_config.Values)
            {
                if (stage.reborn == GameSystem.PlayerManager.Instance.player.RebirthLevel && stage.type_enum == 1 && stage.progress == displayerLevel)
                {
                    return stage.chapter_id;
                }
            }
            // A result of 0 means that no stage of the current rebirth has that level.
            return 0;
        }
    }
}
