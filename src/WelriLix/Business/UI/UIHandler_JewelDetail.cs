/*
 * Drives the bag's jewel detail panel. One payload-free jewel update notification makes every open
 * jewel detail binder recount, and three button actions close the panel, composite the jewel or
 * remove it, each on the binder found by the instance ID passed as the first argument.
 */
using UnityEngine;
using WelriLix.Module.UI;
using System.Collections.Generic;
using UnityEngine.UI;
namespace WelriLix.Business.UI
{
public sealed partial class UIHandler
{   

        /// <summary>
        /// Ui data for JewelDetail panel binder entry.
        /// </summary>
        /// <returns>UI data for JewelDetail panel.</returns>
        [UIBinderAtt(UIPanelType.DetailJewel_Bag)]
        public UIBinder GetUIData4JewelDetail(int instanceID)
        {
            // 308 goes to the binder constructor with the instance ID, and a new binder is built
            // per call.
            return new UIBinderJewelDetail(308, instanceID);
        }

        /// <summary>
        /// Adds the notify evts_ jewel detail.
        /// </summary>
        #region JewelDetail Databinding

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_JewelDetail()
        {
            UINotifyMgr.Register(Update_JewelDetail, "UI_UpdateJewel");
        }
        /// <summary>
        /// Removes the notify evts_ jewel detail.
        /// </summary>
        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_JewelDetail()
        {
            UINotifyMgr.Remove(Update_JewelDetail);
        }

        private void Update_JewelDetail()
        {
            // The notification carries no jewel ID, so every open detail panel recounts, not only
            // the one showing the changed jewel.
            UIHub.instance.GetBinders<UIBinderJewelDetail>(UIPanelType.DetailJewel_Bag).ForEach(i =>
            {
				i.UpdateCount();
            });
        }
        #endregion

        #region Button Click Function
        /// <summary>
        /// on close jewel detail.
        /// </summary>
        [UIActionAtt(1, UIPanelType.DetailJewel_Bag)]
        public void onClose_JewelDetail(params object[] arr)
        {
				UIHub.instance.GetBinder<UIBinderJewelDetail>((int)arr[0]).OnBtnClose();
        }

        [UIActionAtt(2, UIPanelType.DetailJewel_Bag)]
        public void onComposite_JewelDetail(params object[] arr)
		{
			// Button 2 composites and button 3 removes; both reach the binder through the same
			// instance ID cast.
			UIHub.instance.GetBinder<UIBinderJewelDetail>((int)arr[0]).onCompositeJewel();
        }

        [UIActionAtt(3, UIPanelType.DetailJewel_Bag)]
        public void Remove_JewelDetail(params object[] arr)
        {
			UIHub.instance.GetBinder<UIBinderJewelDetail>((int)arr[0]).RemoveJewel();
        }
        #endregion
}
}
