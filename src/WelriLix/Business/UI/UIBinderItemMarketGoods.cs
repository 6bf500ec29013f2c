/*
 * Fills one market row from a Goods object and handles its buy and detail actions. OnStart reads
 * the goods' item, discount, first cost entry and stock, and pushes them into the bound slots. It
 * keeps the cost entry and a sold-out flag in fields for the two click handlers. onBuyItem checks
 * bag space and currency before it sends a purchase request. ShowDetail hands the goods to a
 * detail panel through the shared TD.obj table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Module.UI;
using WelriLix.Module.Data;

namespace WelriLix.Business.UI
{
	public class UIBinderItemMarketGoods: UIBinder {
		public UIBinderItemMarketGoods (int uiPanelType, int instanceID) : base (uiPanelType, instanceID) {
		}

		ItemQualityType _Quality;
		Goods _goods;

		ItemQualityType Quality {
			get {
				return _Quality;
			}

			set {
				_Quality = value;
				// The quality image is looked up each time Quality is set, so the frame always
				// matches the stored value.
				onUpdateImg.Invoke(1, UIFeatureCommon.GetQualityImg(_Quality));
			}
		}

		string _icon {
			set {
				onUpdateImg.Invoke (2, value);
			}
		}

		string _iconOverlay {
			set {
				// A null or empty overlay name hides image slot 12 instead of loading a blank
				// sprite.
				if (value != null && value != string.Empty) {
					onUpdateImg.Invoke (12, value);
					onUpdateState_ShowOrHide.Invoke (12, true);
				} else {
					onUpdateState_ShowOrHide.Invoke (12, false);
				}
			}
		}

		string _num {
			set {
				onUpdateTxt.Invoke(3, value);
			}
		}

		string _discount {
			set {
				onUpdateTxt.Invoke(5, value);
			}
		}

		string _cost {
			set {
				onUpdateTxt.Invoke(7, value);
			}
		}

		string _name {
			set {
				onUpdateTxt.Invoke(9, value);
			}
		}
		
		public override void OnStart(object info) {
			base.OnStart(info);
			// A non-Goods argument makes `as` return null, and the row is then left unfilled.
			_goods = info as Goods;
			if (_goods == null) {
				return;
			}
			onUpdateTxt.Invoke (11, DataParserHelper.getMessage(4620));
			InitImgState ();

			Quality = _goods.item.Quality.QualityType;
			_icon = _goods.item.IconName;
			_iconOverlay = _goods.item.IconOverlayName;
			_num = _goods.item.Stack.ToString();
			// Number background slot 13 is resized from the stack count.
			UIFeatureCommon.ReSizeNumberBg(insID, 13, _goods.item.Stack);
			onUpdateState.Invoke(4, UIStateType.Show);
			onUpdateState.Invoke(5, UIStateType.Show);
			// Only a discount below 1 shows the badge. For example, 0.8 becomes "8" followed by
			// message 10052. Otherwise InitImgState hides slots 4 and 5 again.
			if (_goods.Discount < 1f) {
				_discount = _goods.Discount * 10f / 1 + DataParserHelper.getMessage(10052);
			} else {
				InitImgState ();
			}
			// Only the first cost entry sets the currency icon and price, and the buy handler
			// reuses it.
			commoncost = _goods.Cost.Costs [0];
			if (commoncost != null) {
				if (commoncost.CostId == 1) {
					onUpdateImg.Invoke (6, "Icon_Curreny_Coin01");
				}
				if (commoncost.CostId == 2) {
					onUpdateImg.Invoke (6, "Icon_Curreny_Diam02");
				}
				if (commoncost.CostId == 5) {
					onUpdateImg.Invoke (6, "Icon_Friendship_Coin01");
				}
				_cost = UIFeatureCommon.GetAmountStyle(commoncost.Value);
			} else {
				_cost = string.Empty;
			}
			_name = _goods.item.Name;
			// A zero stock count marks the row as bought, shows slots 8 and 10, and hides the
			// discount slots. The isbuy flag blocks ShowDetail.
			if (_goods.CountOnSell == 0) {
				isbuy = true;
				onUpdateState.Invoke (8, UIStateType.Show);
				onUpdateState.Invoke (10, UIStateType.Show);
				InitImgState ();
			} else {
				isbuy = false;
				onUpdateState.Invoke (8, UIStateType.Hide);
				onUpdateState.Invoke (10, UIStateType.Hide);
			}
		}

		void InitImgState(){
			onUpdateState.Invoke(4, UIStateType.Hide);
			onUpdateState.Invoke(5, UIStateType.Hide);
		}

		CommonCost commoncost;
		bool isbuy;
		public void onBuyItem() {
			AudioManager.Instance.Skip_Default_Button_Sound = true;
			bool isSuccess = true;
			var inventory = InventoryManager.Instance.GetInventoryBag(InventoryType.EquipmentBag);
			// The bag capacity only matters for equipment. With the equipment bag at 50 of 50, an
			// equipment item is refused with message 4401, while other item types still go
			// through.
			if (inventory.Items.Count < inventory.ItemMax || _goods.item.Type != ItemType.Equipment) {
		
				// A null cost maps to 0, which matches no case, so no request is sent.
				switch (commoncost == null ? 0 : commoncost.CostId) {
				case 5:// 友情点
					if (DataStorage.Instance.my_character_info.friend_money >= commoncost.Value) {
						Protocol_utility.MarketBuy (_goods.Id);
					} else {
						isSuccess = false;
						UIHudText_ValsChangeTip.instance.Show (DataParserHelper.getMessage (4400), 400.0f);
					}
					break;
				case 1:
				case 2:
					// Coin and diamond costs (ids 1 and 2) share one balance check in
					// UIFeatureCommon.
					if (UIFeatureCommon.CheckCostMoneyEnough (commoncost.CostId, commoncost.Value)) {
						Protocol_utility.MarketBuy (_goods.Id);
					} else {
						isSuccess = false;
					}
					break;
				}
			} else {
				UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4401), 400.0f);
				isSuccess = false;
			}
			if (isSuccess) {
				AudioManager.Instance.PlayUISE (UIFmodEventEnum.UI_FMODEVENT_MARKET_BUY);
			} else {
				AudioManager.Instance.PlayUISE (UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
			}
		}

		public void ShowDetail(){
			if (!isbuy) {
				// The detail panel reads the goods from this TD.obj key, so the key must be
				// written before LoadUI.
				TD.obj ["ItemMackerGoods_goodsDetail"] = _goods;
				// Equipment uses a different detail panel from all other item types.
				if (_goods.item.Type == ItemType.Equipment) {
					UIHub.instance.LoadUI (UIPanelType.ShopGoodsDetail);
				} else {
					UIHub.instance.LoadUI (UIPanelType.ShopGoodsDetail_1);
				}
			}
		}
	}
}
