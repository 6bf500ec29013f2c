/*
 * Shows one single-player stage. OnStart takes the stage level handed over in TD.val, builds the
 * Stage through StageManager, and fills the name, boss, drop list, sweep count and difficulty
 * texts. UpdateButtonStatus and FightBossOrSweep test the same conditions in the same order:
 * cutscene first, then boss challenge, then sweep when the farm status is 0. This keeps the label
 * on the single action button in line with what pressing it does. Sweeping hands the stage id to
 * the SelectSweepNum panel through TD.val, and ShowBossInfo hands the Stage itself to the BossInfo
 * panel through TD.obj; both button methods read _Stage and rely on OnStart having built it.
 */
using System;
using System.Collections.Generic;
using WelriLix.Module.UI;
using WelriLix.Util;
using GameSystem;
using GameSystem.ItemSystem;

namespace WelriLix.Business.UI
{

    /// <summary>
    /// UIBinderLevelInfo.
    /// </summary>
    public class UIBinderLevelInfo : UIBinder
    {
        public UIBinderLevelInfo(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID) { }

        private Stage _Stage;

        /// <summary>
        /// Starts at 1 and takes stage_progress from the character statistics in OnStart when that
        /// value is non-zero.
        /// </summary>
        private int progress = 1;

        private string _Name
        {
            set
            {
                this.onUpdateTxt(UIText.UIBinderLevelInfo_Chapter, value);
            }
        }

        private string _Icon
        {
            set
            {
                this.onUpdateImg(UIImage.UIBinderLevelInfo_ChapterIcon, value);
            }
        }

        private string _DropTxt
        {
            set
            {
                this.onUpdateTxt(UIText.UIBinderLevelInfo_Drop, value);
            }
        }

        private int _SweepNum;

        private int SweepNum
        {
            get { return _SweepNum; }
            set
            {
                this._SweepNum = value;
                this.onUpdateTxt(UIText.UIBinderLevelInfo_SweepNum, value.ToString());
            }
        }

        private string _SweepNumTitle
        {
            set
            {
                this.onUpdateTxt(UIText.UIBinderLevelInfo_SweepNumTitle, value);
            }
        }

        private bool _IsSweep;

        private bool IsSweep
        {
            get { return _IsSweep; }
            set
            {
                this._IsSweep = value;
            }
        }

        private int _Difficulty;

        private int Difficulty
        {
            get { return _Difficulty; }
            set
            {
                this._Difficulty = value;
                // Each difficulty from 0 to 3 picks its own template message (4702 to 4705). It
                // fills %str% with a per-difficulty text for the tip label and with message 4165
                // for the battle label. Any other value is stored without touching either label.
                switch (value)
                {
                    case 0:
                        //Easy
                        string message_4702 = DataParserHelper.getMessage(4702);
                        this.onUpdateTxt(UIText.UIBinderLevelInfo_Tip, message_4702.Replace("%str%", DataParserHelper.getMessage(4166)));
                        this.onUpdateTxt(UIText.UIBinderLevelInfo_Battle, message_4702.Replace("%str%", DataParserHelper.getMessage(4165)));
                        break;
                    case 1:
                        //Normal
                        string message_4703 = DataParserHelper.getMessage(4703);
                        this.onUpdateTxt(UIText.UIBinderLevelInfo_Tip, message_4703.Replace("%str%", DataParserHelper.getMessage(4167)));
                        this.onUpdateTxt(UIText.UIBinderLevelInfo_Battle, message_4703.Replace("%str%", DataParserHelper.getMessage(4165)));
                        break;
                    case 2:
                        //Hard
                        string message_4704 = DataParserHelper.getMessage(4704);
                        this.onUpdateTxt(UIText.UIBinderLevelInfo_Tip, message_4704.Replace("%str%", DataParserHelper.getMessage(4168)));
                        this.onUpdateTxt(UIText.UIBinderLevelInfo_Battle, message_4704.Replace("%str%", DataParserHelper.getMessage(4165)));
                        break;
                    case 3:
                        //VeryHard
                        string message_4705 = DataParserHelper.getMessage(4705);
                        this.onUpdateTxt(UIText.UIBinderLevelInfo_Tip, message_4705.Replace("%str%", DataParserHelper.getMessage(4169)));
                        this.onUpdateTxt(UIText.UIBinderLevelInfo_Battle, message_4705.Replace("%str%", DataParserHelper.getMessage(4165)));
                        break;
                    default:
                        break;
                }
            }
        }

        public override void OnStart()
        {
            base.OnStart();

            // The stage level must be put in TD.val by the panel that opens this one; without it
            // the panel keeps its default texts.
            if (!Module.Data.TD.val.ContainsKey("SinglePlayerStage_StageLevel"))
            {
                return;
            }

            this.onUpdateName(UIText.UIBinderLevelInfo_BossTitle, DataParserHelper.getMessage(4413));
            this._SweepNumTitle = DataParserHelper.getMessage(4157); //"已扫荡次数"
            this.onUpdateTxt(UIText.UIBinderLevelInfo_DropTitle, DataParserHelper.getMessage(4170));//"掉落物品"

            if (DataStorage.Instance.my_character_statistic_info.stage_progress != 0)
            {
                this.progress = DataStorage.Instance.my_character_statistic_info.stage_progress;
            }

            int stageLevel = (int)Module.Data.TD.val["SinglePlayerStage_StageLevel"];
            // Removing the key consumes the hand-over, so a later open without a fresh value
            // returns early instead of reusing an old level.
            Module.Data.TD.val.Remove("SinglePlayerStage_StageLevel");
            _Stage = StageManager.Instance.CreateStage(StageType.SingleplayStage, PlayerManager.Instance.player.RebirthLevel, stageLevel);
            //Name
            if (this._Stage == null)
            {
                // With no stage built, the name, button, boss, drop list and difficulty all stay
                // unset.
                return;
            }
            this._Name = _Stage.Name;

            //Button
            UpdateButtonStatus();

            //Drop
            this._DropTxt = DataParserHelper.getMessage(4164);

            //Boss
            var boss = CharacterManager.CreateBoss(_Stage.BossId);
            // Boss icon and name are only set when CharacterManager builds a boss for the stage's
            // BossId.
            if (boss != null)
            {
                this._Icon = boss.IconName;
                this.onUpdateTxt(UIText.UIBinderLevelInfo_BossName, boss.Name);
            }

            this.UpdateSweepNum();

            this.onUpdateLst<Item>(ListView.UIBinderLevelInfo_DropList, this._Stage.LootItems);
            // Runs last, using the stage's DisplayLevel and SuggestPower; the Difficulty setter
            // then writes the tip and battle texts.
            this.Difficulty = UIFeatureBattle.GetFarmDificultyStatus(_Stage.DisplayLevel, _Stage.SuggestPower);
        }

        /// <summary>
        /// Updates the button status.
        /// </summary>
        public void UpdateButtonStatus()
        {
            int rewardStatus = UIFeatureBattle.GetFarmStatus(this._Stage.DisplayLevel);
            bool mark = UIFeatureBattle.CanChallengeBoss(this._Stage.DisplayLevel);
            bool hasCutscene = UIFeatureBattle.HasStageCutScene(this._Stage.DisplayLevel);

            // A cutscene wins over a boss challenge, and a challenge wins over a sweep. When none
            // of them applies and the farm status is not 0, the button is hidden.
            if (hasCutscene)
            {
                this.onUpdateName(UIBtn.UIBinderLevelInfo_FightBossOrSweep, DataParserHelper.getMessage(10021));//剧情战斗
                this.onUpdateState(UIBtn.UIBinderLevelInfo_FightBossOrSweep, UIStateType.Show);
            }
            else if (mark)
            {
                //挑战BOSS
                this.onUpdateName(UIBtn.UIBinderLevelInfo_FightBossOrSweep, DataParserHelper.getMessage(4162));
                this.onUpdateState(UIBtn.UIBinderLevelInfo_FightBossOrSweep, UIStateType.Show);
            }
            else if (rewardStatus == 0)
            {
                //扫荡
                this.onUpdateName(UIBtn.UIBinderLevelInfo_FightBossOrSweep, DataParserHelper.getMessage(4156));//"扫荡"
                this.onUpdateState(UIBtn.UIBinderLevelInfo_FightBossOrSweep, UIStateType.Show);
            }
            else
            {
                this.onUpdateState(UIBtn.UIBinderLevelInfo_FightBossOrSweep, UIStateType.Hide);
            }

        }

        #region UIBinderLevelInfo
        /// <summary>
        /// Binder to close.
        /// </summary>
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);
        }

        /// <summary>
        /// 挑战副本BOSS
        /// 跳转副本
        /// </summary>
        public void FightBossOrSweep()
        {
            int rewardStatus = UIFeatureBattle.GetFarmStatus(this._Stage.DisplayLevel);
            bool mark = UIFeatureBattle.CanChallengeBoss(this._Stage.DisplayLevel);
            bool hasCutscene = UIFeatureBattle.HasStageCutScene(this._Stage.DisplayLevel);

            if (hasCutscene)
            {
                // The cutscene path acts only while the player has the BUFF_FAST_TOAL buff;
                // without it the press does nothing.
                if (PlayerManager.Instance.player.Buffs.GetBuff(GameSystem.BuffType.BUFF_FAST_TOAL) != null)
                {
                    // Plays the first configured cutscene for this DisplayLevel whose begin_timing
                    // is 1. The two panels are closed even if no entry matches.
                    foreach (var cutInfo in PrototypeStorage.Instance.dict_cutscene_config.Values)
                    {
                        if (cutInfo.stage_progress == _Stage.DisplayLevel && cutInfo.begin_timing == 1)
                        {
                            CutSceneManager.Instance.PlayCutscene(cutInfo.id);
                            break;
                        }
                    }
                    UIHub.instance.CloseUI(UIPanelType.LevelInfo);
                    UIHub.instance.CloseUI(UIPanelType.PVEMain);
                }
            }
            else if (mark)
            {
                //Boss
                if (_Stage.DisplayLevel != DataStorage.Instance.my_character_info.progress)
                {
                    if (PlayerManager.Instance.player.Buffs.GetBuff(GameSystem.BuffType.BUFF_FAST_TOAL) != null)
                    {
                        // If the current stage already is this one and the game mode is fighting
                        // its boss, only a tip is shown, so the challenge is not started twice.
                        if (StageManager.Instance.CurrentStage.StageLevel == _Stage.StageLevel && GameRoot.Instance.CurrentGameMode.IsFightBoss)
                        {
                            //战斗过不要理它
                            UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(10051), string.Empty, 400);
                        }
                        else
                        {
                            StageManager.Instance.ChallengeBoss(GameModeType.Singleplay, _Stage.StageLevel);
                            UIHub.instance.CloseUI(UIPanelType.LevelInfo);
                            UIHub.instance.CloseUI(UIPanelType.PVEMain);
                        }
                    }
                    else
                    {
                        //未开放
                        UIHub.instance.LoadCheckDialog_Notify(DataParserHelper.getMessage(4347), new Dictionary<UIEnum_CheckDlgBtnType, string>() { { UIEnum_CheckDlgBtnType.Confirm, DataParserHelper.getMessage(4015) } });
                    }
                }
                else
                {
                    // Same guard as above, for the stage at the character's current progress,
                    // which needs no buff.
                    if (StageManager.Instance.CurrentStage.StageLevel == _Stage.StageLevel && GameRoot.Instance.CurrentGameMode.IsFightBoss)
                    {
                        //战斗过不要理它
                        UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(10051), string.Empty, 400);
                    }
                    else
                    {
                        StageManager.Instance.ChallengeBoss(GameModeType.Singleplay, _Stage.StageLevel);
                        UIHub.instance.CloseUI(UIPanelType.LevelInfo);
                        UIHub.instance.CloseUI(UIPanelType.PVEMain);
                    }
                }
            }
            else
            {
                // With a farm status other than 0 the press does nothing.
                if (rewardStatus == 0)
                {
                    // SweepNum is the count refreshed by UpdateSweepNum. With at least one, the
                    // stage Id goes through TD.val to SelectSweepNum, whose DoSweep reads and
                    // removes it.
                    if (SweepNum > 0)
                    {
                        Module.Data.TD.val["SweepStage_SelectSweepNum"] = this._Stage.Id;
                        UIHub.instance.LoadUI(UIPanelType.SelectSweepNum);
                    }
                    else
                    {
                        // With none left, the buy panel is opened for the farm-boss daily buy
                        // instead.
                        Module.Data.TD.val["SelectBuyCount_EnumDefine"] = ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_FARM_BOSS;
                        UIHub.instance.LoadUI(UIPanelType.SelectBuyCount);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the boss info.
        /// </summary>
        public void ShowBossInfo()
        {
            // Stores the whole Stage object under this key, not only a boss id.
            Module.Data.TD.obj["BossId_LevelInfo"] = _Stage;
            UIHub.instance.LoadUI(UIPanelType.BossInfo);
        }

        /// <summary>
        /// Updates the sweep number.
        /// </summary>
        public void UpdateSweepNum()
        {
            // Counts the stack of the first inventory entry for item 390001, the same item
            // SelectSweepNum uses for its maximum. With no entry the count is 0, and the setter
            // updates the label either way.
            var lst = GameSystem.ItemSystem.InventoryManager.Instance.GetItemById(390001);
            if (lst.Count > 0)
            {
                SweepNum = lst[0].Stack;
            }
            else
            {
                SweepNum = 0;
            }
        }
        #endregion
    }
}
