/*
 * Keeps the melt paper cost panel's counts current. Four storage notifications, for gold, diamond,
 * other character values and the item array, all end in Update_ItemMeltPaperCost, which calls
 * UpdateCount on every open binder of this panel. The numbered wrappers give each notification
 * name its own handler, and the remove method drops the same four.
 */
using System.Collections.Generic;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
	public sealed partial class UIHandler
	{
        /// <summary>
        /// 成功率卡筹码详情
        /// </summary>
        [UIBinderAtt(UIPanelType.ItemMeltPaperCost)]
        public UIBinder GetUIData4ItemMeltPaperCost(int instanceID)
        {
            // Each call builds a new binder from 6003 and the given instance ID.
            return new UIBinderItemMeltPaperCost(6003, instanceID);
        }

        [Events4NotifyAtt(true)]
        public void AddNotifyEvts_ItemMeltPaperCost()
        {
            UINotifyMgr.Register(Update_ItemMeltPaperCost3, "Storage_my_character_info_gold");
            UINotifyMgr.Register(Update_ItemMeltPaperCost2, "Storage_my_character_info_diamond");
            UINotifyMgr.Register(Update_ItemMeltPaperCost1, "Storage_my_character_info_other");
            UINotifyMgr.Register(Update_ItemMeltPaperCost, "Storage_my_item_info_arr");
        }

        [Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_ItemMeltPaperCost()
        {
            UINotifyMgr.Remove(Update_ItemMeltPaperCost3);
            UINotifyMgr.Remove(Update_ItemMeltPaperCost2);
            UINotifyMgr.Remove(Update_ItemMeltPaperCost1);
            UINotifyMgr.Remove(Update_ItemMeltPaperCost);
        }

		private void Update_ItemMeltPaperCost3()
		{
			Update_ItemMeltPaperCost();
		}

		private void Update_ItemMeltPaperCost2()
		{
			Update_ItemMeltPaperCost();
		}

		private void Update_ItemMeltPaperCost1()
		{
			Update_ItemMeltPaperCost();
		}

		/// <summary>
		/// The refresh takes no argument, so any of the four changes triggers the same full recount
		/// on every open binder.
		/// </summary>
		private void Update_ItemMeltPaperCost()
        {
            UIHub.instance.GetBinders<UIBinderItemMeltPaperCost>(UIPanelType.ItemMeltPaperCost).ForEach(i =>
            {
                i.UpdateCount();
            });
        }
	}
}
