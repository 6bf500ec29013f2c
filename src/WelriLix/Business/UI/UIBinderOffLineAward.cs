/*
 * Fills the offline-reward panel from BattleManager.Instance.OfflineResult. OnStart turns the
 * offline seconds into a days, hours, minutes and seconds string. It then appends label and value
 * rows for that time, the current stage, experience, gold and equipment to a list bound to the
 * award ListView.
 */
using System.Collections.Generic;
using WelriLix.Module.UI;
using WelriLix.Util;
using GameSystem;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// UIBinderOffLineAward.
    /// </summary>
    public class UIBinderOffLineAward : UIBinder
    {
        /// <summary>
        /// Rows of label and value text in display order; OnStart appends to this same list.
        /// </summary>
        List<Pair<string, string>> lst = new List<Pair<string, string>>();
        public UIBinderOffLineAward(int uiPanelType, int instanceID)
            : base(uiPanelType, instanceID) { }
        
        public override void OnStart()
        {
            base.OnStart();

            this.onUpdateName(UIBtn.UIBinderOffLineAward_Close, DataParserHelper.getMessage(4015));//"确定"
            this.onUpdateTxt(UIText.UIBinderOffLineAward_Title, DataParserHelper.getMessage(8007));//离线收益

            int second = BattleManager.Instance.OfflineResult.OfflineSeconds;
            int temp = second / 60;
            int hour = 0;
            int minute = 0;
            string time = string.Empty;
            // Under a minute only seconds are shown; for example, 45 gives "45" followed by the
            // second unit text.
            if (second < 60)
            {
                time = second.ToString() + DataParserHelper.getMessage(4182);
            }
            else if (temp >= 60)
            {
                // Whole hours come from whole minutes: 3725 seconds gives temp 62 and hour 1, and
                // then minute 2 and second 5 below.
                hour = temp / 60;
                if (hour >= 24)
                {
                    // From 24 hours on, days are split off and hour, minute and second are
                    // recomputed from what remains; 90061 seconds gives day 1, hour 1, minute 1
                    // and second 1.
                    int day = hour / 24;
                    hour = (second - day * 24 * 60 * 60) / 60 / 60;
                    minute = (second - day * 24 * 60 * 60 - hour * 60 * 60) / 60;
                    second = second - day * 24 * 60 * 60 - hour * 60 * 60 - minute * 60;
                    time = day.ToString() + DataParserHelper.getMessage(4179) +
                        hour.ToString() + DataParserHelper.getMessage(4180) +
                        minute.ToString() + DataParserHelper.getMessage(4181) +
                        second.ToString() + DataParserHelper.getMessage(4182);
                }
                else
                {
                    minute = (second - hour * 60 * 60) / 60;
                    second = second - hour * 60 * 60 - minute * 60;
                    time = hour.ToString() + DataParserHelper.getMessage(4180) +
                        minute.ToString() + DataParserHelper.getMessage(4181) +
                        second.ToString() + DataParserHelper.getMessage(4182);
                }
            }
            else
            {
                // Between one minute and one hour, 125 seconds gives temp 2 and second 5.
                second -= temp * 60;
                time = temp.ToString() + DataParserHelper.getMessage(4181) +
                    second.ToString() + DataParserHelper.getMessage(4182);
            }

            lst.Add(new Pair<string, string>(DataParserHelper.getMessage(4173), time));
            Stage now = StageManager.Instance.CreateStage(StageType.SingleplayStage, PlayerManager.Instance.player.RebirthLevel, StageManager.Instance.CurrentStage.DisplayLevel);
            if (now != null)
            {
                // The stage name is wrapped in a rich-text color tag. The row is left out when no
                // stage can be built for the current DisplayLevel.
                lst.Add(new Pair<string, string>(DataParserHelper.getMessage(4174), "<color=#88664CFF>" + now.Name + "</color>"));
            }
            lst.Add(new Pair<string, string>(DataParserHelper.getMessage(4175), BattleManager.Instance.OfflineResult.ExpIncome.ToString()));
            // This row shows the sum of EquipmentSoldCount and GoldIncome.
            lst.Add(new Pair<string, string>(DataParserHelper.getMessage(4176), (BattleManager.Instance.OfflineResult.EquipmentSoldCount + BattleManager.Instance.OfflineResult.GoldIncome).ToString()));
            lst.Add(new Pair<string, string>(DataParserHelper.getMessage(4177), BattleManager.Instance.OfflineResult.EquipmentCount.ToString() + DataParserHelper.getMessage(4183)));

            this.onUpdateLst<Pair<string, string>>(ListView.UIBinderOffLineAward_Award, lst);
        }

        #region UIBinderOffLineAward
        /// <summary>
        /// Binder to close.
        /// </summary>
        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);
        }
        #endregion
    }
}
