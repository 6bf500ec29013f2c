/*
 * Binds one stage row of the guild copy panel to a guild_stage_config. OnStart looks up the
 * guild's progress for that stage, turns it into a percentage of guild_stage_total_point and picks
 * one of three states. SetStat then shows the slot that matches the state. ShowDetail passes the
 * stage through Module.Data.TD.obj and opens the stage detail panel.
 */
namespace WelriLix.Business.UI
{
    using WelriLix.Module.UI;
    using UnityEngine;
    public class UIBinderItemGuild_CopyMainStage : UIBinder
    {
        /// <summary>当前进度</summary>
        float progress = 0;

        /// <summary>当前副本的配置</summary>
        guild_stage_config stage;

        /// <summary>构造方法</summary>
        public UIBinderItemGuild_CopyMainStage(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }
        
        #region 绑定字段--生命周期同实例--------------------------------------------------------------------------
        /// <summary>关卡快表</summary>
        string _stage
        {
            set { onUpdateImg(1, value); }
        }

        /// <summary>难度级详表</summary>
        string _difficulty
        {
            set { onUpdateImg(2, value); }
        }

        /// <summary>进度详表</summary>
        float _progress
        {
            get { return progress; }
            // The setter sends the value with guild_stage_member_point from the guild settings as
            // the bar's maximum.
            set
            {
                progress = value;
                onUpdateProgress(3, progress, PrototypeStorage.Instance.s_guild_setting.guild_stage_member_point);
            }
        }

        /// <summary>进度详表</summary>
        string _percentage
        {
            set { onUpdateTxt(5, value); }
        }

        /// <summary>状态切换</summary>
        string _state
        {
            set { onUpdateTxt(4, value); }
        }
        #endregion----------------------------------------------------------------------------------------------

        #region ViewModel 部分

        /// <summary>
        /// The three display states of a stage row. SetStat maps each state to one visible slot
        /// among 6, 7 and 8.
        /// </summary>
        public enum Stage_stat
        {
            /// <summary>未开放</summary>
            NotOpen,
            /// <summary>进行中</summary>
            Progress,
            /// <summary>已完成</summary>
            Complete
        }

        public override void OnStart(object info)
        {
            base.OnStart(info);

            stage = info as guild_stage_config;

            guild_stage_info progress_info = UI.UIFeatureGuild.GetGuildCopyStageInfo(stage.id);
            // A stage with no progress record stays NotOpen and shows 0%.
            Stage_stat stat = Stage_stat.NotOpen;
            if (progress_info != null)
            {
                // The percentage uses floating-point division: 450 points of a 1000 total give 45,
                // shown as 45%. Uneven values keep their decimals in the text.
                _progress = progress_info.stage_prgress * 100f / PrototypeStorage.Instance.s_guild_setting.guild_stage_total_point;
                // Reaching or passing the total marks the stage Complete. Only a stage still in
                // progress gets its difficulty image set.
                if (progress_info.stage_prgress >= PrototypeStorage.Instance.s_guild_setting.guild_stage_total_point)
                {
                    stat = Stage_stat.Complete;
                }
                else
                {
                    _difficulty = Business.UI.UIFeatureGuild.GetStagedictfficult_ImgName(this.stage.id);
                    stat = Stage_stat.Progress;
                }
            }
            else
            {
                _progress = 0;
            }

            // progress is the backing field written through _progress above, so the text matches
            // the value sent to the bar.
            _percentage = progress.ToString() + "%";

            SetStat(stat);
        }

        public void ShowDetail()
        {
            // The stage is stored under the TD key before LoadUI, so it is already in place when
            // the panel opens.
            Module.Data.TD.obj["obj_GuildInfo_CopyMainStageDetail"] = this.stage;
            Module.UI.UIHub.instance.LoadUI(UIPanelType.GuildInfo_CopyMainStageDetail);
        }

        public void SetStat(Stage_stat stat)
        {
            // Each case shows exactly one of slots 6, 7 and 8 and hides the other two. A value
            // outside the enum changes nothing.
            switch (stat)
            {
                case Stage_stat.NotOpen:
                    onUpdateState(6, UIStateType.Hide);
                    onUpdateState(7, UIStateType.Show);
                    onUpdateState(8, UIStateType.Hide);
                    break;
                case Stage_stat.Progress:
                    onUpdateState(6, UIStateType.Show);
                    onUpdateState(7, UIStateType.Hide);
                    onUpdateState(8, UIStateType.Hide);
                    break;
                case Stage_stat.Complete:
                    onUpdateState(6, UIStateType.Hide);
                    onUpdateState(7, UIStateType.Hide);
                    onUpdateState(8, UIStateType.Show);
                    break;
            }
        }
        #endregion
    }
}
