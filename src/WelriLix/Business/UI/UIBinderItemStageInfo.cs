/*
 * Shows one stage entry on the chapter map: its name, its status icons, and, for the stage at the
 * character's current progress, its gold and exp rewards and unlock message. OnStart resets the
 * reward and description widgets, stores the stage_config and calls UpdateInfo. GetDisplayerLevel
 * exposes the stage's progress so UIBinderItemPVECharpter can find the entry to place its marker
 * by, and LookLevelInfo opens the level info panel for this stage.
 */
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using UnityEngine;
namespace WelriLix.Business.UI
{
    public class UIBinderItemStageInfo : UIBinder {
        public UIBinderItemStageInfo(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }
        private stage_config _StageConfig;
        /// <summary>
        /// Write-only properties: each assignment pushes its value straight to a slot.
        /// </summary>
        private string _StageName { set { onUpdateTxt(5, value); } }
        /// <summary>
        /// A null or empty description hides slot 8; otherwise slot 8 is shown and the text goes to
        /// slot 9.
        /// </summary>
        private string _StageDesc {
            set {
                if (string.IsNullOrEmpty(value)) {
                    onUpdateState_ShowOrHide(8, false);
                } else {
                    onUpdateState_ShowOrHide(8, true);
                    onUpdateTxt(9, value);
                }
            }
        }
        /// <summary>
        /// Rewards get a "/M" suffix, so 135 becomes "135/M".
        /// </summary>
        private int _StageRewardGold { set { onUpdateTxt(6, value + "/M"); } }
        private int _StageRewardExp { set { onUpdateTxt(7, value + "/M"); } }

        public override void OnStart(object info) {
            base.OnStart(info);
            // Reset first, because UpdateInfo writes rewards and description only for the
            // current-progress stage; every other entry shows 0/M and no description.
            _StageRewardGold = 0;
            _StageRewardExp = 0;
            _StageDesc = string.Empty;
            _StageConfig = info as stage_config;
            UpdateInfo();
        }

        public void UpdateInfo() {
            if (_StageConfig != null) {
                _StageName = _StageConfig.name;
                // Every status slot is hidden first, and at most two are turned back on below.
                onUpdateState_ShowOrHide(13, false);
                onUpdateState_ShowOrHide(12, false);
                onUpdateState_ShowOrHide(11, false);
                onUpdateState_ShowOrHide(10, false);
                onUpdateState_ShowOrHide(1, false);
                onUpdateState_ShowOrHide(2, false);
                onUpdateState_ShowOrHide(3, false);
                onUpdateState_ShowOrHide(4, false);
                onUpdateState_ShowOrHide(14, false);
                onUpdateState_ShowOrHide(15, false);
                // Stages from the current progress up to the next big boss stage: big boss stages
                // show slots 13 and 14; others show slot 12 plus slot 2, 3 or 4 for farm
                // difficulty status 1, 2 or 3, and no extra slot for any other status.
                if (_StageConfig.progress <= UIFeatureBattle.GetNextBigBossStageDisPlayLevel() && _StageConfig.progress >= DataStorage.Instance.my_character_info.progress) {
                    if (_StageConfig.progress % GameSetting.BigBossStage == 0) {
                        onUpdateState_ShowOrHide(13, true);
                        onUpdateState_ShowOrHide(14, true);
                    } else {
                        onUpdateState_ShowOrHide(12, true);
                        int status = UIFeatureBattle.GetFarmDificultyStatus(_StageConfig.progress, _StageConfig.progress);
                        if (status == 1) {
                            onUpdateState_ShowOrHide(2, true);
                        } else if (status == 2) {
                            onUpdateState_ShowOrHide(3, true);
                        } else if (status == 3) {
                            onUpdateState_ShowOrHide(4, true);
                        }
                    }
                } else {
                    // Outside that range, an icon appears only for farm status 0: slot 11 for big
                    // boss stages, slot 10 otherwise.
                    int hookstatus = UIFeatureBattle.GetFarmStatus(_StageConfig.progress);
                    if (hookstatus == 0) {
                        if (_StageConfig.progress % GameSetting.BigBossStage == 0) {
                            onUpdateState_ShowOrHide(11, true);
                        } else {
                            onUpdateState_ShowOrHide(10, true);
                        }
                    }
                }
            }
            if (_StageConfig != null) {
                if (StageManager.Instance.CurrentStage != null && _StageConfig.progress == DataStorage.Instance.my_character_info.progress) {
                    // While a stage is running, its live name replaces the configured name of the current-progress entry.
                    _StageName = StageManager.Instance.CurrentStage.Name;
                }
                if (_StageConfig.progress == DataStorage.Instance.my_character_info.progress) {
                    // Gold is raised by the gold_effect_rate of each pet with slot above 0 and a
                    // positive rate, then rounded up; e.g. gold 7 with one pet at 15 gives
                    // ceil(7*115/100) = ceil(8.05) = 9.
                    float percent = 100f;
                    foreach (var pet_info in DataStorage.Instance.my_pet_info_arr) {
                        if (pet_info.slot > 0 && pet_info.gold_effect_rate > 0) {
                            percent += pet_info.gold_effect_rate;
                        }
                    }
                    int val = (int)Mathf.Ceil(_StageConfig.gold * percent/100f);
                    _StageRewardGold = val;
                    _StageRewardExp = _StageConfig.exp;
                    _StageDesc = _StageConfig.unlock_message;
                }
            }

        }

		/// <summary>
		/// Stores this stage's progress under "SinglePlayerStage_StageLevel" before loading the
		/// panel; _StageConfig has to be set, since its progress is read without a null check.
		/// </summary>
		public void LookLevelInfo(){
        TD.val["SinglePlayerStage_StageLevel"] = _StageConfig.progress;
			UIHub.instance.LoadUI(UIPanelType.LevelInfo);
		}

        /// <summary>
        /// Returns -1 when OnStart got no stage_config.
        /// </summary>
        public int GetDisplayerLevel()
        {
            if (_StageConfig != null)
            {
                return _StageConfig.progress;
            }
            return -1;
        }
    }
}
