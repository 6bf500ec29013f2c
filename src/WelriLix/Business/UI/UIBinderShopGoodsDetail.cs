/*
 * Shows a shop item's detail and lets the player buy it. OnStart reads the Goods stored in TD.obj
 * under ItemMackerGoods_goodsDetail, then removes that entry so a later open does not reuse it.
 * Init hides image states 2 to 4, fills item slot 5, keeps the first cost entry in commoncost and
 * picks the currency icon from its CostId. onBuyItem relies on goods and commoncost from Init: it
 * checks the balance for that cost kind and sends the matching buy request.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;
using System;
using GameSystem;
using WelriLix.Util.Timers;
using WelriLix.Module.Data;
using WelriLix.Module.UI;
using WelriLix.Module.Effect;
using GameSystem.ItemSystem;

namespace WelriLix.Business.UI
{
	public class UIBinderShopGoodsDetail : UIBinder
	{
		private Goods goods;
		private Jewel itemData;
		private CommonCost commoncost;

		public UIBinderShopGoodsDetail(int uiPanelType,int instanceID) : base(uiPanelType,instanceID)
		{
		}
		#region property
		private string _cost {set{onUpdateTxt(1,value);}}
		#endregion
		#region action
		public override void OnStart()
		{
			base.OnStart();
			onUpdateName(6,DataParserHelper.getMessage(4288));
			
			if(TD.obj["ItemMackerGoods_goodsDetail"]!=null)
			{
				Init();
				TD.obj.Remove("ItemMackerGoods_goodsDetail");
			}
		}

		public override void OnBtnClose()
		{
			base.OnBtnClose();
			UIHub.instance.CloseUI(insID);
		}
		#endregion
		#region cs interface
		private void Init()
		{
			goods = TD.obj["ItemMackerGoods_goodsDetail"] as Goods;
			if(goods == null)
			{
				return;
			}

			InitImgState();
			#region item
			onUpdateSonItem(5,goods.item);
			#endregion

			#region cost
			if(goods.Cost.Costs[0]!=null)
			{
				commoncost = goods.Cost.Costs[0];
				
			} 

			// Ids 1, 2 and 5 have fixed icon names. Ids other than 5 that appear in the item
			// config take that item's icon.
			if(commoncost.CostId == 1)
			{
				onUpdateImg(2,"Icon_Curreny_Coin01");
			}
			if(commoncost.CostId == 2)
			{
				onUpdateImg(2,"Icon_Curreny_Diam02");
			}
			if(commoncost.CostId == 5)
			{
				onUpdateImg(2,"Icon_Friendship_Coin01");
			}
			else if(PrototypeStorage.Instance.dict_item_config.ContainsKey(commoncost.CostId))
			{
				onUpdateImg(2,PrototypeStorage.Instance.dict_item_config[commoncost.CostId].icon);
			}
			_cost = UIFeatureCommon.GetAmountStyle(commoncost.Value); 
			#endregion
		}
		private void InitImgState()
		{
			onUpdateState(2, UIStateType.Hide);
			onUpdateState(3, UIStateType.Hide);
			onUpdateState(4, UIStateType.Hide);
		}
		#endregion
		#region Event
		public void onBuyItem()
		{
			// Turns off the default button sound, because the method ends by playing its own
			// success or failure sound.
			AudioManager.Instance.Skip_Default_Button_Sound = true;
			bool buy = true;
			
			bool HaveGateSeet=true;
			
			Inventory inv = InventoryManager.Instance.GetInventoryBag(InventoryType.EquipmentBag);

			// The purchase goes ahead when the equipment bag has room or the goods are not
			// equipment. For example, equipment goods with 40 of 40 bag slots used show message
			// 4401 instead.
			if(inv.Items.Count<inv.ItemMax||goods.item.Type!=ItemType.Equipment)
			{
				switch(commoncost.CostId)
				{
					
				case 5:	
					if(DataStorage.Instance.my_character_info.friend_money>= commoncost.Value)
					{
						Protocol_utility.MarketBuy(goods.Id);
					}
					else
					{
						UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4400),400);
						buy = false;
					}					
					break;
					case 1:	
					case 2:	
						// Ids 1 and 2 share one balance check through CheckCostMoneyEnough; no
						// message is shown here when it fails.
						if(UIFeatureCommon.CheckCostMoneyEnough(commoncost.CostId,commoncost.Value))
						{
							Protocol_utility.MarketBuy(goods.Id);	
						}
						else
						{
							buy = false;
						}
						
						break;
						// Cost 214 is compared with the guild contribution. The buy and the
						// member-list refresh are sent only when DoubleCheckBuyRune returns true
						// for the guild shop entry whose slot_id equals goods.Id.
						case 214:
							HaveGateSeet =false;
							int ContributionMoney= UIFeatureGuild.GetMyGuildDetail().contribution_money;
							if(ContributionMoney>= commoncost.Value)
							{
							bool doublecheck=  UIFeatureGuild.DoubleCheckBuyRune(DataStorage.Instance.my_guild_shop_info_arr.Find(i=>i.slot_id==goods.Id));
								if(doublecheck==true)
								{
									Protocol_guild.GuildShopBuy(goods.Id);
									Protocol_guild.GuildMemberGetList();
									AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_GUILD_SHOP_BUY);
								}
							}
							else
							{
								UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4384),400);
								buy = false;
							}
							break;

				}
			}
			else
			{
				UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4401),400);
				buy = false;
			}
			
			// HaveGateSeet is false only on the 214 path, so that path never plays the market-buy
			// sound here. A confirmed guild buy plays its own sound above.
			if (buy&&HaveGateSeet != false)
				AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_MARKET_BUY);
			else
				AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
		}
		#endregion

	}
}
