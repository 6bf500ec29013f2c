/*
 * Routes the AutomatedTestMain panel's button actions 7, 8, 10, 11 and 12 to matching methods on
 * that panel's binder. Each handler reads the panel instance id from arr[0], looks up the binder
 * through UIHub and calls one method. No handler checks the lookup for null, so the id must belong
 * to an open panel.
 */
using WelriLix.Module.UI;
using UnityEngine;

namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        #region UIPanel_AutomatedTestMain ActionList

        [UIActionAtt(7, UIPanelType.AutomatedTestMain)]
        public void StopAmdBackToStart_AutomatedTestMain(params object[] arr)
        {
            var binder = UIHub.instance.GetBinder<UIBinderAutomatedTestMain>((int)arr[0]);
            binder.StopAmdBackToStart();
        }

        [UIActionAtt(8, UIPanelType.AutomatedTestMain)]
        public void ClickChangeMode_AutomatedTestMain(params object[] arr)
        {
            var binder = UIHub.instance.GetBinder<UIBinderAutomatedTestMain>((int)arr[0]);
            binder.ClickChangeMode();
        }

        [UIActionAtt(10, UIPanelType.AutomatedTestMain)]
        public void AddSpeed_AutomatedTestMain(params object[] arr)
        {
            var binder = UIHub.instance.GetBinder<UIBinderAutomatedTestMain>((int)arr[0]);
            binder.AddSpeed();
        }

        [UIActionAtt(11, UIPanelType.AutomatedTestMain)]
        public void ReduceSpeed_AutomatedTestMain(params object[] arr)
        {
            var binder = UIHub.instance.GetBinder<UIBinderAutomatedTestMain>((int)arr[0]);
            binder.ReduceSpeed();
        }

        /// <summary>
        /// Action 12 calls the binder's DoRecord.
        /// </summary>
        [UIActionAtt(12, UIPanelType.AutomatedTestMain)]
        public void Record_AutomatedTestMain(params object[] arr)
        {
            var binder = UIHub.instance.GetBinder<UIBinderAutomatedTestMain>((int)arr[0]);
            binder.DoRecord();
        }

        #endregion
    }
}
