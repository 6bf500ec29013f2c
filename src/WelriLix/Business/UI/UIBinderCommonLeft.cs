/*
 * Manages a quick-fight notice on the left panel. OnStart shows it when feature "38" is unlocked
 * and condition 302 is at most zero. While the notice is active, OnUpdate keeps Id3 and Id5
 * visible only when BattleMain is the topmost holder. A successful quick fight clears the notice,
 * and an unlock event for key "38" raises it.
 */
using GameSystem;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using WelriLix.Util;

namespace WelriLix.Business.UI
{
    public class UIBinderCommonLeft : UIBinder
    {
        /// <summary>
        /// True while the notice is active; when it is false, OnUpdate does nothing.
        /// </summary>
        bool show_notify_quickfight;
        public UIBinderCommonLeft(int uiPanelType, int instanceID) : base(uiPanelType, instanceID)
        {
        }

        public override void OnStart()
        {
            base.OnStart();
            UIFeatureUnlock.Add(38, insID, UIPComn.Id1, UIPComn.Id2);
            bool quick_enable = SystemUnlockManager.GetUnlock("38").enable;
            // Both parts must hold. For example, unlocked with condition value 2 gives false, and
            // unlocked with 0 gives true.
            bool can_quickfight = quick_enable&& DataGetHelper.GetConditionValue(302)<=0;
            ShowNotify_QuickFight(can_quickfight);

        }
        public override void OnUpdate()
        {
            if (show_notify_quickfight)
            {
                if (UIHub.instance.GetHolderToppest() != UIPanelType.BattleMain)
                {
                    onUpdateState_ShowOrHide(UIPComn.Id3, false);
                    onUpdateState_ShowOrHide(UIPComn.Id5, false);
                }
                else
                {
                    onUpdateState_ShowOrHide(UIPComn.Id3, true);
                    onUpdateState_ShowOrHide(UIPComn.Id5, true);
                }
            }
        }

        public void ClickQuickBattle()
        {
            UIHub.instance.LoadUI(UIPanelType.QuickBattle);
        }

        public void SuccQuickFight() {
            ShowNotify_QuickFight(false);
        }

        public void UnlockQuickFight(string key)
        {
            if ("38" == key)
                ShowNotify_QuickFight(true);
        }

        void ShowNotify_QuickFight(bool isShow) {
            show_notify_quickfight = isShow;
            onUpdateState_ShowOrHide(UIPComn.Id3, isShow);
            onUpdateState_ShowOrHide(UIPComn.Id5, isShow);
            // The text from message 10004 is set only when showing, so hiding leaves Id4's text
            // unchanged.
            if (isShow)
                onUpdateTxt(UIPComn.Id4, DataParserHelper.getMessage(10004));
        }
    }
}
