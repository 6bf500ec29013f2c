/*
 * Keeps the player's auto-sell choice for each equipment quality. The map starts with White,
 * Green, Blue, Purple and Orange all off. UpdateByStorage overwrites those five from the stored
 * character settings, and BattleManager calls it on the Storage_my_character_setting_info message.
 */
using System.Collections.Generic;
using GameSystem.ItemSystem;
using WelriLix.Util.Notify;


namespace GameSystem
{
	public class BattleSetting
	{
		private Dictionary<ItemQualityType, bool> _autoSellEquipment;

		public BattleSetting()
		{
		}

		public Dictionary<ItemQualityType, bool> AutoSellEquipment
		{
			get
			{
				if (_autoSellEquipment == null)
				{
					_autoSellEquipment = new Dictionary<ItemQualityType, bool>();
					_autoSellEquipment.Add(ItemQualityType.White, false);
					_autoSellEquipment.Add(ItemQualityType.Green, false);
					_autoSellEquipment.Add(ItemQualityType.Blue, false);
					_autoSellEquipment.Add(ItemQualityType.Purple, false);
					_autoSellEquipment.Add(ItemQualityType.Orange, false);
				}

				return _autoSellEquipment;
			}
		}

		/// <summary>
		/// An unknown quality is added as false before the lookup, so a missing key never throws.
		/// </summary>
		public bool GetAutoSellState(ItemQualityType quality)
		{
			if (!this.AutoSellEquipment.ContainsKey(quality))
			{
				AutoSellEquipment.Add(quality, false);
			}

			return AutoSellEquipment[quality];
		}

		/// <summary>
		/// Each stored sell_rare_N field turns auto-sell on when it is above zero: sell_rare_3 = 1
		/// makes Blue true, while 0 or less makes it false.
		/// </summary>
		public void UpdateByStorage()
		{
			var storage = DataStorage.Instance.my_character_setting_info;
			AutoSellEquipment[ItemQualityType.White] = (storage.sell_rare_1 > 0);
			AutoSellEquipment[ItemQualityType.Green] = (storage.sell_rare_2 > 0);
			AutoSellEquipment[ItemQualityType.Blue] = (storage.sell_rare_3 > 0);
			AutoSellEquipment[ItemQualityType.Purple] = (storage.sell_rare_4 > 0);
			AutoSellEquipment[ItemQualityType.Orange] = (storage.sell_rare_5 > 0);
		}
	}
}
