/*
 * Shows a shop item's detail and buys it, using its own slots: slot 4 gets message 4551 and slot 3
 * gets the item. OnStart calls Init only when TD.obj holds an entry under
 * ItemMackerGoods_goodsDetail, and removes that entry afterwards, so each stored Goods is shown
 * once. Init keeps the first cost entry in commoncost and sets the currency icon in slot 2.
 * onBuyItem uses goods and commoncost from Init to check the balance for that cost kind and send
 * the buy request.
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
	public class UIBinderShopGoodsDetail_1 : UIBinder
	{
		private Goods goods;
		private Jewel itemData;
		private CommonCost commoncost;

		public UIBinderShopGoodsDetail_1(int uiPanelType,int instanceID) : base(uiPanelType,instanceID)
		{
		}
		#region property
		private string _cost {set{onUpdateTxt(1,value);}}
		#endregion
		#region action
		public override void OnStart()
		{
			base.OnStart();
			onUpdateTxt(4,DataParserHelper.getMessage(4551));
			onUpdateName(5,DataParserHelper.getMessage(4288));
			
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

			#region item
			onUpdateSonItem(3,goods.item);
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
		#endregion
		#region Event
		public void onBuyItem()
		{
			// Turns off the default button sound, because every path below ends by playing a
			// success or failure sound.
			AudioManager.Instance.Skip_Default_Button_Sound = true;
			bool buy = true;
			
			bool HaveGateSeet=true;
			
			Inventory inv = InventoryManager.Instance.GetInventoryBag(InventoryType.EquipmentBag);

			// Buying continues when the equipment bag is below its maximum or the goods are not
			// equipment. Otherwise message 4401 is shown and the fail sound plays.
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
						if(UIFeatureCommon.CheckCostMoneyEnough(commoncost.CostId,commoncost.Value))
						{
							Protocol_utility.MarketBuy(goods.Id);	
						}
						else
						{
							buy = false;
						}
						
						break;
					// Guild cost 214 is paid from contribution_money. The buy request and
					// member-list refresh go out only after DoubleCheckBuyRune confirms the guild
					// shop entry whose slot_id equals goods.Id.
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
			
			// HaveGateSeet is false only for cost 214, so that path always ends with the fail
			// sound here. Its own buy sound is played above when the purchase is confirmed.
			if (buy&&HaveGateSeet != false)
				AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_MARKET_BUY);
			else
				AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
		}
		#endregion
	}
}
