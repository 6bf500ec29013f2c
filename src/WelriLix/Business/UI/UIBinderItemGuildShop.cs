/*
 * Shows one guild shop slot and handles buying it. OnStart finds the shop config whose id equals
 * the slot's shop_item_id. It creates the item and a Goods entry priced in cost type 214, then
 * fills the count, name and price, applying the shop discount tech when present. It also shows
 * elements 5 and 11 when sold is 1. onBuyItem checks contribution_money against the same
 * discounted price and asks DoubleCheckBuyRune. Only when both pass does it send the buy and a
 * member list request.
 */
using WelriLix.Module.UI;
namespace WelriLix.Business.UI
{
	public class UIBinderItemGuildShop : UIBinder
	{
		private guild_shop_info _guildShop;

		private guild_shop_config guildShopConfig;

		/// <summary>
		/// Replaced by the created item when a config matches. Otherwise the default Item stays,
		/// and its Stack and Name are shown.
		/// </summary>
		private GameSystem.ItemSystem.Item item = new GameSystem.ItemSystem.Item();

		private GameSystem.Goods _goods = new GameSystem.Goods();

		public UIBinderItemGuildShop(int uiPanelType, int instanceID)
			: base(uiPanelType, instanceID)
		{
		}

		private string _num
		{
			set
			{
				onUpdateTxt.Invoke(2, value);
			}
		}

		private string _name
		{
			set
			{
				onUpdateTxt.Invoke(3, value);
			}
		}

		private string _money
		{
			set
			{
				onUpdateTxt.Invoke(4, value);
			}
		}

		private string _discount
		{
			set
			{
				onUpdateTxt.Invoke(7, value);
			}
		}

		private string _original
		{
			set
			{
				onUpdateTxt.Invoke(8, value);
			}
		}

		public override void OnStart(object info)
		{
			base.OnStart(info);
			_guildShop = info as guild_shop_info;
			// The loop has no break, so every config is checked. With duplicate ids the last match
			// sets item and config, and each match adds another cost to _goods.
			foreach (guild_shop_config config in PrototypeStorage.Instance.dict_guild_shop_config.Values)
			{
				if (config.id == _guildShop.shop_item_id)
				{
					guildShopConfig = config;
					item = GameSystem.ItemSystem.ItemManager.Instance.CreateItem(config.item_id);
					_goods.Id = _guildShop.slot_id;
					_goods.item = item;
					GameSystem.CommonCost c = GameSystem.ItemSystem.ItemManager.Instance.CreateCost(214, int.Parse(config.cost));
					_goods.Cost.AddCost(c);
				}
			}
			onUpdateSonItem<GameSystem.Goods>(1, _goods);
			int stack = item.Stack;
			_num = stack.ToString();
			UIFeatureCommon.ReSizeNumberBg(insID, 10, item.Stack);
			_name = item.Name;
			_money = guildShopConfig.cost;
			int discountRate = UIFeatureGuild.GetMyGuildTech(ENUM_GUILD_TECH.ENUM_GUILD_TECH_GUILD_TECH_SHOP_DISCOUNT);
			if (discountRate > 0)
			{
				onUpdateState.Invoke(6, UIStateType.Show);
				// Two discounted values are computed: the float one keeps decimals and the integer
				// one truncates. For example, rate 15 and cost 333 give 283.05 and 283.
				_discount = (((100 - discountRate) / 100f) * int.Parse(guildShopConfig.cost)).ToString();
				int discountedCost = ((100 - discountRate) * int.Parse(guildShopConfig.cost)) / 100;
				_money = discountedCost.ToString();
				// _original keeps the undiscounted cost string while _money shows the truncated
				// price.
				_original = guildShopConfig.cost;
				onUpdateState.Invoke(9, UIStateType.Show);
			}
			else
			{
				_original = string.Empty;
				onUpdateState.Invoke(9, UIStateType.Hide);
			}
			if (_guildShop.sold == 1)
			{
				onUpdateState.Invoke(5, UIStateType.Show);
				onUpdateState.Invoke(11, UIStateType.Show);
			}
			else
			{
				onUpdateState.Invoke(5, UIStateType.Hide);
				onUpdateState.Invoke(11, UIStateType.Hide);
			}
		}

		public void onBuyItem()
		{
			// The default button sound is skipped so that only the buy or fail sound below plays.
			AudioManager.Instance.Skip_Default_Button_Sound = true;
			int my_contribution = UIFeatureGuild.GetMyGuildDetail().contribution_money;
			// The affordability check compares against the price shown, discounted when the
			// guild has the shop discount tech.
			int cost = int.Parse(guildShopConfig.cost);
			int discountRate = UIFeatureGuild.GetMyGuildTech(ENUM_GUILD_TECH.ENUM_GUILD_TECH_GUILD_TECH_SHOP_DISCOUNT);
			if (discountRate > 0)
			{
				// Uses the same integer formula as the displayed price. For example, rate 15 and
				// cost 333 need 283 contribution.
				cost = ((100 - discountRate) * cost) / 100;
			}
			if (my_contribution >= cost)
			{
				if (UIFeatureGuild.DoubleCheckBuyRune(_guildShop))
				{
					Protocol_guild.GuildShopBuy(_guildShop.slot_id);
					// The member list is requested right after the buy, without waiting for the
					// buy's reply.
					Protocol_guild.GuildMemberGetList();
					AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_GUILD_SHOP_BUY);
				}
				else
				{
					AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
				}
			}
			else
			{
				UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4384), 400f);
				AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
			}
		}
	}
}
