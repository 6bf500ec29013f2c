/*
 * Connects the melting shop and its suit-making page to the UI hub. Six notifications feed the
 * melting shop binders: server replies for melting, refreshing the shop, buying exchange equipment
 * and wearing equipment act only on error code zero, an animation finish event acts only for the
 * melting animation, and a selection event rebuilds the equipment list. The melting reply also
 * resets every binder's request state whatever its code. Button actions use the instance ID from
 * the first argument, except the tab and slot actions, which take the index first and the instance
 * ID second.
 */
using System;
using System.Collections.Generic;
using WelriLix.Module.UI;

namespace WelriLix.Business.UI
{
	public sealed partial class UIHandler
	{
		#region 熔铸

		/// <summary>
		/// 熔铸装备界面
		/// </summary>
		/// <returns>The UI data4 smelting equipment.</returns>
        [UIBinderAtt(UIPanelType.MeltingShop)]
        public UIBinder GetUIData4MeltingShop(int instanceID)
		{
            // 554 goes with the instance ID into a new binder on each call.
            return new UIBinderMeltingShop(554, instanceID);
		}

		[Events4NotifyAtt(true)]
        public void AddNotifyEvts_MeltingShop()
        {
            UINotifyMgr.Register<int>(repMeltingToGetMeltingValue_MeltingShop, "Server_MeltingEquipment");
            // This handler takes a UIEventType rather than an error code, and is removed with the
            // matching generic type below.
            UINotifyMgr.Register<UIEventType>(repMeltingEquipAnimFinish, "UIEventAnim_Finish");
            UINotifyMgr.Register(ChangeMeltingEquipList_MeltingShop, "UI_SelectMeltEquip");
            UINotifyMgr.Register<int>(Resp_EquipSlotWear_MeltingShop, "Server_EquipSlotWear");
            UINotifyMgr.Register<int>(repRefreshMeltingEquipment_MeltingShop, "Server_RefreshMeltingShop");
            UINotifyMgr.Register<int>(Resp_BuyExchangeEquip_MeltingShop, "Server_BuyMeltingShop");
        }

		[Events4NotifyAtt(false)]
        public void RemoveNotifyEvts_MeltingShop()
        {
            UINotifyMgr.Remove<int>(repMeltingToGetMeltingValue_MeltingShop);
			UINotifyMgr.Remove<UIEventType>(repMeltingEquipAnimFinish);
            UINotifyMgr.Remove(ChangeMeltingEquipList_MeltingShop);
            UINotifyMgr.Remove<int>(Resp_EquipSlotWear_MeltingShop);
            UINotifyMgr.Remove<int>(repRefreshMeltingEquipment_MeltingShop);
            UINotifyMgr.Remove<int>(Resp_BuyExchangeEquip_MeltingShop);
        }

        private void repMeltingToGetMeltingValue_MeltingShop(int errcode)
        {
            if (errcode == 0)
            {
                // On success the melt result is applied on every open shop binder before the
                // request state is reset.
                UIHub.instance.GetBinders<UIBinderMeltingShop>(UIPanelType.MeltingShop).ForEach(i =>
                {
                    i.Update4ResultMelting();
                });
            }

            // This reset sits outside the error check, so it also runs after a failed melt, and
            // every open binder's request state is reset either way.
            UIHub.instance.GetBinders<UIBinderMeltingShop>(UIPanelType.MeltingShop).ForEach(i =>
            {
                i.ResetRequestProtocalState();
            });
        }

        private void repRefreshMeltingEquipment_MeltingShop(int errcode)
        {
            if (errcode == 0)
            {
                UIHub.instance.GetBinders<UIBinderMeltingShop>(UIPanelType.MeltingShop).ForEach(i =>
                {
                    i.Resp_RefreshExchangeEquip();
                });
            }
        }

        private void Resp_BuyExchangeEquip_MeltingShop(int errcode)
        {
            if (errcode == 0)
            {
                UIHub.instance.GetBinders<UIBinderMeltingShop>(UIPanelType.MeltingShop).ForEach(i =>
                {
                    i.Resp_BuyExchangeEquip();
                });
            }
        }

        private void ChangeMeltingEquipList_MeltingShop()
        {
            UIHub.instance.GetBinders<UIBinderMeltingShop>(UIPanelType.MeltingShop).ForEach(i =>
            {
                i.RefreshByTogInEquipList();
            });
        }

		private void Resp_EquipSlotWear_MeltingShop(int errcode)
        {
            if (errcode == 0)
            {
                UIHub.instance.GetBinders<UIBinderMeltingShop>(UIPanelType.MeltingShop).ForEach(i =>
                {
                    i.UpdateMeltingEquipListByWareEquip();
                });
            }
        }


        /// <summary>
        /// Any animation type other than MeltingEquip is ignored here.
        /// </summary>
        private void repMeltingEquipAnimFinish(UIEventType anim)
        {
            if (anim == UIEventType.MeltingEquip)
            {
                // The flag is cleared on every binder in one pass, then a second pass applies the
                // melt result, so no binder is updated while its own flag is still set.
                UIHub.instance.GetBinders<UIBinderMeltingShop>(UIPanelType.MeltingShop).ForEach(i =>
                    {
                        i.playMeltingAnimation = false;
                    });

                UIHub.instance.GetBinders<UIBinderMeltingShop>(UIPanelType.MeltingShop).ForEach(i =>
                    {
                        i.Update4ResultMelting();
                    });
            }
        }

		/// <summary>
		/// 装备条件切换
		/// </summary>
		[UIActionAtt(7, UIPanelType.MeltingShop)]
		public void Tabs_MeltingShop(params object[] arr)
        {
			// Tab clicks put the tab index in arr[0] and the instance ID in arr[1], so {1, 9}
			// selects tab 1 on binder 9.
			UIHub.instance.GetBinder<UIBinderMeltingShop>((int)arr[1]).SelectTab((int)arr[0]);
        }

        /// <summary>
        /// 装备槽位切换
        /// </summary>
        [UIActionAtt(8, UIPanelType.MeltingShop)]
        public void Slots_MeltingShop(params object[] arr)
        {
			// Slot clicks use the same order: slot index first, instance ID second.
			UIHub.instance.GetBinder<UIBinderMeltingShop>((int)arr[1]).SelectMeltSlot((int)arr[0]);
        }

	    /// <summary>
	    /// Closes the melting shop.
        /// <param name="arr">Array of parameters.</param>
		/// </summary>
		[UIActionAtt(1, UIPanelType.MeltingShop)]
        public void onCloseMeltingShop(params object[] arr)
		{
			// Plain buttons pass the instance ID alone as the first argument.
			UIHub.instance.GetBinder<UIBinderMeltingShop>((int)arr[0]).OnBtnClose();
		}

	    /// <summary>
	    /// Meltings the value.
	    /// <param name="arr">Array of parameters.</param>
		/// </summary>
		[UIActionAtt(4, UIPanelType.MeltingShop)]
        public void onMeltingValue(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderMeltingShop>((int)arr[0]).onMeltingValueButton();
		}

	    /// <summary>
	    /// Refreshes the melting shop.
	    /// <param name="arr">Array of parameters.</param>
		/// </summary>
		[UIActionAtt(5, UIPanelType.MeltingShop)]
        public void onRefreshMeltingShop(params object[] arr)
		{
			UIHub.instance.GetBinder<UIBinderMeltingShop>((int)arr[0]).onRefreshMeltingShopButton();
		}
		#endregion

		#region 打造

        [UIBinderAtt(UIPanelType.MeltingShop_Suit)]
        public UIBinder GetUIData4MeltingShop_Suit(int instanceID)
        {
            // The suit page gets its own binder, and its single action asks that binder to make
            // the suit.
            return new UIBinderMeltingShop_Suit(6001, instanceID);
        }

        [UIActionAtt(1, UIPanelType.MeltingShop_Suit)]
        public void Make_MeltingShop_Suit(params object[] arr)
        {
            UIHub.instance.GetBinder<UIBinderMeltingShop_Suit>((int)arr[0]).MakeSuit();
        }

		#endregion
	}
}
