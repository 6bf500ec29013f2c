/*
 * Shows the local player's own rankings: battle power, stage progress, ladder score, tower stage
 * and guild power, each with a rank line. OnStart registers five new-marker keys, "21_1" to
 * "21_5", with UIFeatureNew on slots 11 to 15. OnEnd removes them and, for each key whose tip
 * value is above 0, reports it read with TipsRead(21, suffix). All figures come from
 * my_today_leader_board_info, and when that is null only the markers and sub-item 16 are set. The
 * ladder and tower rows depend on the SystemUnlockManager entries "9" and "12".
 */
using System;
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using GameSystem;

namespace WelriLix.Business.UI
{
    public class UIBinderMyRankMain : UIBinder
    {

        /// <summary>
        /// Marker keys. They stay empty until OnStart sets them, and OnEnd uses whatever they hold.
        /// </summary>
        string _FightNewKey = string.Empty;
        string _ProcessNew = string.Empty;
        string _LadderNew = string.Empty;
        string _SkyTownerNew = string.Empty;
        string _GuildFightNew = string.Empty;
        
        public UIBinderMyRankMain(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        /// <summary>
        /// These number properties only store the figures shown. Unlike the text setters in other
        /// binders, setting them updates no slot.
        /// </summary>
        private int __powerNumber = 0;
        private int _powerNumber
        {
            get{ return __powerNumber;}
            set
            {
                __powerNumber = value;
            }
        }

        private int __pushFigureNumber = 0;
        private int _pushFigureNumber
        {
            get{ return __pushFigureNumber;}
            set
            {
                __pushFigureNumber = value;
            }
        }

        private int __TownNumber = 0;
        private int _TownNumber
        {
            get{ return __TownNumber;}
            set
            {
                __TownNumber = value;
            }
        }

        private int __UnionNumber = 0;
        private int _UnionNumber
        {
            get{ return __UnionNumber;}
            set
            {
                __UnionNumber = value;
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            // The formats hold placeholders that string.Replace fills below: %num% in the number,
            // rank, battle power and union score formats, and %name% in the stage, ladder and
            // tower formats.
            string strNumberFormat = DataParserHelper.getMessage(4476);
            string strRankFormat = DataParserHelper.getMessage(4477);
            string strBattlePowerFormat = DataParserHelper.getMessage(4478);
            string strStagePushedFormat = DataParserHelper.getMessage(4479);
            string strLadderScoreFormat = DataParserHelper.getMessage(4480);
            string strTowerStageFormat = DataParserHelper.getMessage(4481);
            string strUnionScoreFormat = DataParserHelper.getMessage(4482);

            _FightNewKey = "21_1";
            _ProcessNew = "21_2";
            _LadderNew = "21_3";
            _SkyTownerNew = "21_4";
            _GuildFightNew = "21_5";
            UIFeatureNew.instance.Add(_FightNewKey, insID, 11);
            UIFeatureNew.instance.Add(_ProcessNew, insID, 12);
            UIFeatureNew.instance.Add(_LadderNew, insID, 13);
            UIFeatureNew.instance.Add(_SkyTownerNew, insID, 14);
            UIFeatureNew.instance.Add(_GuildFightNew, insID, 15);

            // Sub-item 16 gets the local character id before the null check, so it is filled even
            // when there is no leaderboard data.
            onUpdateSonItem(16, DataStorage.Instance.my_character_info.id);
            today_leader_board_info data_board = DataStorage.Instance.my_today_leader_board_info;
            if (data_board == null)
            {
                return;
            }

            _powerNumber = data_board.battle_power;
            onUpdateTxt(1, strBattlePowerFormat.Replace("%num%", _powerNumber.ToString()));
            // A rank of 1 or more is shown through the rank format. A lower value is multiplied by
            // 100 and shown through the number format, so a value of 0 shows "0". Every rank line
            // below follows this rule.
            if (data_board.battle_power_rank >= 1)
            {
                onUpdateTxt(2, strRankFormat.Replace("%num%", data_board.battle_power_rank.ToString()));
            }
            else
            {
                onUpdateTxt(2, strNumberFormat.Replace("%num%", (data_board.battle_power_rank * 100).ToString()));
            }

            _pushFigureNumber = data_board.stage_progress;
            onUpdateTxt(3, strStagePushedFormat.Replace("%name%", UIFeatureMap_Comn.GetStageNameByProgress(data_board.stage_progress)));
            if (data_board.stage_progress_rank >= 1)
            {
                onUpdateTxt(4, strRankFormat.Replace("%num%", data_board.stage_progress_rank.ToString()));
            }
            else
            {
                onUpdateTxt(4, strNumberFormat.Replace("%num%", (data_board.stage_progress_rank * 100).ToString()));
            }

            // When unlock "9" exists with enable false, the ladder row shows an empty group name
            // and message 4461 instead of score and rank. A missing status, or enable true, shows
            // the group from the ladder score and the rank.
            SystemUnlockStatus unlock_ladder = SystemUnlockManager.GetUnlock("9");
            bool isladderOpen = false;
            if (unlock_ladder != null && unlock_ladder.enable == false)
                isladderOpen = true;
            if (isladderOpen == true)
            {
                onUpdateTxt(5, strLadderScoreFormat.Replace("%name%", string.Empty));
                onUpdateTxt(6, DataParserHelper.getMessage(4461));
            }
            else
            {
                onUpdateTxt(5, strLadderScoreFormat.Replace("%name%", UIFeatureCommon.GetLevelGroup(data_board.ladder_score)));
                if (data_board.ladder_rank >= 1)
                {
                    onUpdateTxt(6, strRankFormat.Replace("%num%", data_board.ladder_rank.ToString()));
                }
                else
                {
                    onUpdateTxt(6, strNumberFormat.Replace("%num%", (data_board.ladder_rank * 100).ToString()));
                }
            }

            // The tower row follows the same rule with unlock "12". Its stage name joins messages
            // 4297 plus the tower level and 4307 plus the sub level, and falls back to the raw
            // tower number when no config exists.
            SystemUnlockStatus unlock_tower = SystemUnlockManager.GetUnlock("12");
            bool istowerOpen = false;
            if (unlock_tower != null && unlock_tower.enable == false)
                istowerOpen = true;

            if (istowerOpen == true)
            {
                onUpdateTxt(7, strTowerStageFormat.Replace("%name%", string.Empty));
                onUpdateTxt(8, DataParserHelper.getMessage(4461));
            }
            else
            {
                _TownNumber = data_board.tower;
                var _towerConfig = UIFeatureSkyTower.GetSkyTownerConfigByStageId(data_board.tower);
                if (_towerConfig != null)
                {
                    string res = DataParserHelper.getMessage(4297 + _towerConfig.tower_level) + DataParserHelper.getMessage(4307 + _towerConfig.sub_level);

                    onUpdateTxt(7, strTowerStageFormat.Replace("%name%", res));
                }
                else
                {
                    onUpdateTxt(7, strTowerStageFormat.Replace("%name%", data_board.tower.ToString()));
                }

                if (data_board.tower_rank >= 1)
                {
                    onUpdateTxt(8, strRankFormat.Replace("%num%", data_board.tower_rank.ToString()));
                }
                else
                {
                    onUpdateTxt(8, strNumberFormat.Replace("%num%", (data_board.tower_rank * 100).ToString()));
                }
            }

            _UnionNumber = data_board.guild_battle_power;
            // Only a non-zero guild_id shows slot 10 and fills the guild score and rank. Otherwise
            // the score is blank and slot 10 gets message 4483, with its state left unchanged.
            if (DataStorage.Instance.my_character_info.guild_id != 0)
            {
                onUpdateState(10, UIStateType.Show);
                onUpdateTxt(9, strUnionScoreFormat.Replace("%num%", _UnionNumber.ToString()));
                if (data_board.guild_battle_power_rank >= 1)
                {
                    onUpdateTxt(10, strRankFormat.Replace("%num%", data_board.guild_battle_power_rank.ToString()));
                }
                else
                {
                    onUpdateTxt(10, strNumberFormat.Replace("%num%", (data_board.guild_battle_power_rank * 100).ToString()));
                }
            }
            else
            {
                onUpdateTxt(9, strUnionScoreFormat.Replace("%num%", string.Empty));
                onUpdateTxt(10, DataParserHelper.getMessage(4483));
            }

        }



        /// <summary>
        /// After the base handling, closes this panel through UIHub by its instance id.
        /// </summary>
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        /// <summary>
        /// Removes the markers before reporting. Each TipsRead uses group 21 and the key's suffix,
        /// and is sent only for keys whose tip value is above 0.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();
            UIFeatureNew.instance.Remove(_FightNewKey, insID, 11);
            UIFeatureNew.instance.Remove(_ProcessNew, insID, 12);
            UIFeatureNew.instance.Remove(_LadderNew, insID, 13);
            UIFeatureNew.instance.Remove(_SkyTownerNew, insID, 14);
            UIFeatureNew.instance.Remove(_GuildFightNew, insID, 15);
            
            if (UIFeatureTips.getTipsValue(_FightNewKey) > 0)
            {
                Protocol_character.TipsRead(21, "1");
            }
            if (UIFeatureTips.getTipsValue(_ProcessNew) > 0)
            {
                Protocol_character.TipsRead(21, "2");
            }
            if (UIFeatureTips.getTipsValue(_LadderNew) > 0)
            {
                Protocol_character.TipsRead(21, "3");
            }
            if (UIFeatureTips.getTipsValue(_SkyTownerNew) > 0)
            {
                Protocol_character.TipsRead(21, "4");
            }
            if (UIFeatureTips.getTipsValue(_GuildFightNew) > 0)
            {
                Protocol_character.TipsRead(21, "5");
            }
        }
    }
}
