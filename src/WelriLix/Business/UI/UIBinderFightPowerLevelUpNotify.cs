/*
 * Runs the fight-power notice panel. It fills fixed texts, fills three tip lists by catalog 1 to
 * 3, and sets a toggle whose starting state comes from condition 1063. Tog_Notice switches
 * TodayShowFlag between 0 and 1. OnEnd clears "BattlePowerUpPanel_Show" from TD.val and sends the
 * flag as the "battle_power_panel_off" setting.
 */
using WelriLix.Module.UI;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public class UIBinderFightPowerLevelUpNotify : UIBinder
    {
        int _TodayShowFlag;
        public UIBinderFightPowerLevelUpNotify(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }

        /// <summary>
        /// The setter also drives toggle Id11, which is on only when the value is 1.
        /// </summary>
        int TodayShowFlag
        {
            get {
                return _TodayShowFlag;
            }
            set {
                _TodayShowFlag = value;
                onUpdateToggle(UIPComn.Id11, value == 1);
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            onUpdateTxt(UIPComn.Id1, DataParserHelper.getMessage(4438));
            onUpdateTxt(UIPComn.Id12, DataParserHelper.getMessage(4442));
            onUpdateTxt(UIPComn.Id3, DataParserHelper.getMessage(4439));
            onUpdateTxt(UIPComn.Id5, DataParserHelper.getMessage(4440));
            onUpdateTxt(UIPComn.Id7, DataParserHelper.getMessage(4441));

            onUpdateLst(UIPComn.Id8, UIFeatureCommon.GetBattlePowerUpListByCatelog(1));
            onUpdateLst(UIPComn.Id9, UIFeatureCommon.GetBattlePowerUpListByCatelog(2));
            onUpdateLst(UIPComn.Id10, UIFeatureCommon.GetBattlePowerUpListByCatelog(3));

            // A condition value of -1 becomes 0, and any other value is used as it is; for
            // example, 1 turns the toggle on.
            if (DataGetHelper.GetConditionValue(1063) == -1)
            {
                TodayShowFlag = 0;
            }
            else
            {
                TodayShowFlag = DataGetHelper.GetConditionValue(1063);
            }
        }

        public override void OnBtnClose()
        {
            base.OnBtnClose();
            UIHub.instance.CloseUI(insID);
        }

        public void Tog_Notice()
        {
            // Only 0 and 1 switch. Any other stored value stays as it is, and the toggle does not
            // change.
            if (TodayShowFlag == 0)
            {
                TodayShowFlag = 1;
            }
            else if (TodayShowFlag == 1)
            {
                TodayShowFlag = 0;
            }
        }

        public override void OnEnd()
        {
            base.OnEnd();
            WelriLix.Module.Data.TD.val.Remove("BattlePowerUpPanel_Show");
            // Example: condition -1 gives flag 0, one click makes it 1, and closing sends 1.
            Protocol_character.SyncSetting("battle_power_panel_off", TodayShowFlag, 0, 0, 0, 0);
        }
    }
}
