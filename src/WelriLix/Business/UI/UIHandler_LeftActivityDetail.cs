/*
 * Handles two activity panels. For the left activity panel it holds a remove method for two
 * handlers, a payload-free update and an error-coded update that both end in UpdateActivity on
 * every left activity binder. For the activity detail panel it has a binder factory, a task
 * completion notification and three buttons: completion with code zero refreshes every open detail
 * binder, two buttons close the panel and the third receives the award.
 */
using UnityEngine;
using WelriLix.Module.UI;
using System.Collections.Generic;
using UnityEngine.UI;
namespace WelriLix.Business.UI
{
    public sealed partial class UIHandler
    {
        #region 

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_LeftActivity()
        {
            UINotifyMgr.Remove(UpdateActivity1_LeftActivity);
            UINotifyMgr.Remove<int>(UpdateActivity2_LeftActivity);
        }

        private void UpdateActivity1_LeftActivity()
        {
            UIHub.instance.GetBinders<UIBinderLeftActivity>(UIPanelType.LeftActivity).ForEach(i =>
            {
                i.UpdateActivity();
            });
        }
        /// <summary>
        /// Nonzero codes are dropped, so only a successful reply reaches
        /// UpdateActivity1_LeftActivity.
        /// </summary>
        private void UpdateActivity2_LeftActivity(int errorcode)
        {
            if (errorcode == 0)
                UpdateActivity1_LeftActivity();
        }
        #endregion

        /// <summary>
        /// Ui data for LeftActivityDetail panel binder.
        /// </summary>
        /// <returns>The UI data4 LeftActivityDetail.</returns>
        [UIBinderAtt(UIPanelType.LeftActivityDetail)]
        public UIBinder GetUIData4LeftActivityDetail(int instanceID)
        {
            // 1006 passes through with the instance ID into a new binder.
            return new UIBinderLeftActivityDetail(1006, instanceID);
        }
        #region
        /// <summary>
        /// Adds the notify evts_ left activity detail.
        /// </summary>
        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_LeftActivityDetail()
        {
            UINotifyMgr.Register<int>(UpdateActivity_LeftActivityDetail, "Server_CompleteTask");
        }

        /// <summary>
        /// Removes the notify evts_ left activity detail.
        /// </summary>
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_LeftActivityDetail()
        {
            UINotifyMgr.Remove<int>(UpdateActivity_LeftActivityDetail);
        }

        private void UpdateActivity_LeftActivityDetail(int errorCode)
        {
            if (errorCode == 0)
            {
                // This refresh targets the detail panel type, not the left activity panel,
                // although both binders expose UpdateActivity.
                UIHub.instance.GetBinders<UIBinderLeftActivityDetail>(UIPanelType.LeftActivityDetail).ForEach(i =>
                {
                    i.UpdateActivity();
                });
            }
        }
        #endregion
        [UIActionAtt(1, UIPanelType.LeftActivityDetail)]
        public void Close1_LeftActivityDetail(params object[] arr)
        {
            // Actions 1 and 2 both close the panel through OnBtnClose.
            UIHub.instance.GetBinder<UIBinderLeftActivityDetail>((int)arr[0]).OnBtnClose();
        }

        [UIActionAtt(2, UIPanelType.LeftActivityDetail)]
        public void Close2_LeftActivityDetail(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderLeftActivityDetail>((int)arr[0]).OnBtnClose();
        }

        [UIActionAtt(3, UIPanelType.LeftActivityDetail)]
        public void ReceieveAward_LeftActivityDetail(params object[] arr)
        {
            // The award request goes to the binder named by the first argument.
            UIHub.instance.GetBinder<UIBinderLeftActivityDetail>((int)arr[0]).ReceiveAward();
        }
    }
}
