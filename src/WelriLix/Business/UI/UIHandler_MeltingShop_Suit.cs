/*
 * Handles the suit melting shop panel. A bound action jumps to the treasure task screen, and
 * notifications refresh every UIBinderMeltingShop_Suit. An enchant reply triggers a full update
 * only on success, a recipe selection passes its item id through, and item storage changes reload
 * the item list.
 */
using GameSystem;
using GameSystem.SkillSystem;
using WelriLix.Module.UI;
using WelriLix.Business.UI;
using System.Collections.Generic;
using UnityEngine;

namespace WelriLix.Business.UI {
	public sealed partial class UIHandler{
		/// <summary>
		/// Only action 2 is bound in this file, and it jumps to the treasure tasks with argument 0.
		/// </summary>
		[UIActionAtt(2, UIPanelType.MeltingShop_Suit)]
		public void JumpPetTreasure_MeltingShop_Suit(params object[] arr) {
			UIFeatureCommon.JumpTo((int)UIEnum_JumpType.TaskTreasure, 0);
		}
		
		[Events4NotifyAtt(true)]
		public void AddNotifyEvts_MeltingShop_Suit() {
			// The three subscriptions take different parameter types, so each Remove below must
			// use the same generic form.
			UINotifyMgr.Register<int>(Server_EquipSlotUseEnchant_MeltingShop_Suit, "Server_EquipSlotUseEnchant");
			UINotifyMgr.Register<int>(SelectRepice_MeltingShop_Suit, "MeltShow_SelectRecipe");
			UINotifyMgr.Register(UpdateItems_MeltingShop_Suit, "Storage_my_item_info_arr");
		}

		[Events4NotifyAtt(false)]
		public void RemoveNotifyEvts_MeltingShop_Suit() {
			UINotifyMgr.Remove<int>(Server_EquipSlotUseEnchant_MeltingShop_Suit);
			UINotifyMgr.Remove<int>(SelectRepice_MeltingShop_Suit);
			UINotifyMgr.Remove(UpdateItems_MeltingShop_Suit);
		}

		private void Server_EquipSlotUseEnchant_MeltingShop_Suit(int errcode) {
			// Error code 0 is the only value that triggers UpdateAll. Any other code leaves the
			// shop as it is.
			if (errcode == 0) {
				UIHub.instance.GetBinders<UIBinderMeltingShop_Suit>(UIPanelType.MeltingShop_Suit).ForEach(i => i.UpdateAll());
			}
		}
		
		private void SelectRepice_MeltingShop_Suit(int itemid) {
			// The item id from the event goes unchanged to every binder, so all open instances
			// select the same recipe.
			UIHub.instance.GetBinders<UIBinderMeltingShop_Suit>(UIPanelType.MeltingShop_Suit).ForEach(i => i.SelectRecipe(itemid));
		}
		
		private void UpdateItems_MeltingShop_Suit() {
			UIHub.instance.GetBinders<UIBinderMeltingShop_Suit>(UIPanelType.MeltingShop_Suit).ForEach(i => i.UpdateItems());
		}
	}
}
