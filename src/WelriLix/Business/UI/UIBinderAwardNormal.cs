/*
 * Shows award bags handed over through `TD.obj`. A normal award bag goes to list 1 under group 3,
 * and a lucky-bag bag goes to list 7 or 8 under group 4, depending on its size. The two keys are
 * checked independently, so both groups can show at once, and each key is removed once read. On
 * close, both lists' animation intervals are reset and slots 9 and 10 are disabled, once per
 * panel. Skip ends the open animation of the panel and of both lists.
 */
using System.Collections.Generic;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using UnityEngine;
using GameSystem;
using GameSystem.ItemSystem;
using System;
using Data = WelriLix.Module.Data;

/*
 * 战斗获得食材界面 获得成就界面 回溯获得碎片界面
*/
namespace WelriLix.Business.UI
{
    public class UIBinderAwardNormal : UIBinder
    {
        /// <summary>
        /// Holds the last bag read; when both keys are present it ends up as the lucky-bag bag.
        /// </summary>
        TempBag Bag;
		/// <summary>
		/// Guards the close-time cleanup so repeated close calls run it only once.
		/// </summary>
		bool _close = false;
        public UIBinderAwardNormal(int uiPanelType, int instanceID) : base(uiPanelType, instanceID) { }
        public override void OnStart()
        {
            base.OnStart();
            this.onUpdateName(2, DataParserHelper.getMessage(4015));
            this.onUpdateName(9, DataParserHelper.getMessage(4015));
            // Both groups start hidden; each is shown only if its key is present.
            this.onUpdateState(3, UIStateType.Hide);
            this.onUpdateState(4, UIStateType.Hide);
			
			//战斗掉落池，成就获得奖励
            if (true == Data.TD.obj.ContainsKey("TempBag_INCOME_AwardNormal"))
            {
                this.onUpdateState(3, UIStateType.Show);
                Bag = (TempBag)WelriLix.Module.Data.TD.obj["TempBag_INCOME_AwardNormal"];
                Data.TD.obj.Remove("TempBag_INCOME_AwardNormal");
                List<Item> itemList = UIFeatureCommon.GetTempBagItemList(Bag);
                this.onUpdateLst(1, itemList);
            }
			//福袋奖励
            if (true == Data.TD.obj.ContainsKey("TempBag_INCOME_AwardRBMShop"))
            {
                this.onUpdateState(4, UIStateType.Show);
                Bag = (TempBag)WelriLix.Module.Data.TD.obj["TempBag_INCOME_AwardRBMShop"];
                Data.TD.obj.Remove("TempBag_INCOME_AwardRBMShop");
                // Uses the bag's items directly, not `GetTempBagItemList`.
                List<Item> itemList = Bag.Items;
                this.onUpdateState(6, UIStateType.Hide);
                // Fewer than 5 items use layout 5 with list 7, otherwise layout 6 with list 8; for
                // example 4 items go to list 7 and 5 items go to list 8. Layout 6 is hidden first
                // so only one layout shows.
                if (itemList.Count < 5)
                {
                    this.onUpdateState(5, UIStateType.Show);
                    this.onUpdateLst(7, itemList);
                }
                else
                {
                    this.onUpdateState(6, UIStateType.Show);
                    this.onUpdateLst(8, itemList);
                }
            }
        }

		/// <summary>
		/// 关闭界面时把UIList动画还原
		/// </summary>
        public override void OnBtnClose()
        {
			if(!_close)
			{
				// Both lists are reset whichever one was filled.
				UIList lstReward = UIHub.instance.GetHolder(this.insID).GetObj(7).GetComponent<UIList>();
				UIList lstReward2 = UIHub.instance.GetHolder(this.insID).GetObj(8).GetComponent<UIList>();
				if (lstReward != null)
				{
					lstReward.UpdateAnimationInterval();
				}
				if (lstReward2 != null)
				{
					lstReward2.UpdateAnimationInterval();
				}
				
				//动态列表无关闭动画，直接调用关闭
				this.onUpdateState(9,UIStateType.Disable);
				this.onUpdateState(10,UIStateType.Disable);
				// Set after the cleanup so a second close goes straight to the base close and the
				// `UIHub` close.
				_close = true;
			}
            
			base.OnBtnClose();
            UIHub.instance.CloseUI(this.insID);
        }

		/// <summary>
		/// 动画跳过
		/// </summary>
        public void OnBtnSkip()
        {
            UIStateAnimator anim = UIHub.instance.GetHolder(this.insID).gameObject.GetComponent<UIStateAnimator>();
            if (anim != null)
            {
                anim.Skip(UIStateType.Open);
            }
            UIList lstReward = UIHub.instance.GetHolder(this.insID).GetObj(7).GetComponent<UIList>();
            if (lstReward != null)
            {
                lstReward.SkipItemsAnimation(UIStateType.Open);
            }
            UIList lstReward2 = UIHub.instance.GetHolder(this.insID).GetObj(8).GetComponent<UIList>();
            if (lstReward2 != null)
            {
                lstReward2.SkipItemsAnimation(UIStateType.Open);
            }
        }
    }
}
