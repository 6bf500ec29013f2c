/*
 * Builds items, equipment and cost objects from the item database and the prototype tables.
 * Equipment comes from a linear scan of ItemDatabase for the first asset that matches type, level,
 * slot and quality. Other items are created from the database by id and can then take stored
 * item_info data. Cost ids become either currency costs or item costs, and CreateCostByString runs
 * a parsed id/num string through the same mapping.
 */
using System.Collections.Generic;

namespace GameSystem.ItemSystem
{
	public class ItemManager
	{
		private static ItemManager _instance;
		
		public static ItemManager Instance
		{
			get
			{
				// Created on first access and reused after that.
				if (_instance == null)
				{
					_instance = new ItemManager();
				}
				return _instance;
			}
		}
		
		public Equipment CreateEquipment(int level, ItemQualityType quality, EquipmentSlotType slot)
		{
			// Any invalid argument returns null before the database is scanned.
			if (quality <= ItemQualityType.Invalid)
			{
				return null;
			}
			if (slot <= EquipmentSlotType.Invalid)
			{
				return null;
			}
			if (level <= 0)
			{
				return null;
			}
			Equipment equipment = null;
			// Returns the first matching asset in database order, or null if none matches.
			for (int i = 0; i < ItemDatabase.Instance.Count; i++)
			{
				ItemAsset itemByIndex = ItemDatabase.Instance.GetAtIndex(i);
				if (itemByIndex.itemType == ItemType.Equipment)
				{
					if (itemByIndex.ItemLevel == level)
					{
						if (itemByIndex.Slot == slot)
						{
							if (itemByIndex.Quality == quality)
							{
								equipment = new Equipment(itemByIndex.Id);
								if (equipment != null)
								{
									break;
								}
							}
						}
					}
				}
			}
			return equipment;
		}
		
		public Item CreateItem(int id)
		{
			return ItemDatabase.Instance.CreateItemInstance(id);
		}
		
		public Item GetItemByStorage(item_info info)
		{
			// Null when the database cannot create an item for this id; storage data is applied
			// only to a created item.
			Item item = Instance.CreateItem(info.item_id);
			if (item == null)
			{
				return null;
			}
			item.UpdateByStorageData(info);
			return item;
		}
		
		public CommonCost CreateCost(ENUM_COST id, int num)
		{
			return CreateCost((int)id, num);
		}
		
		public CommonCost CreateCost(int id, int num)
		{
			CommonCost result = null;
			// Listed currency ids keep their own id, the three GOLD_BY cases all give currency id
			// 1, and any id not listed becomes an item cost.
			ENUM_COST eNUM_COST = (ENUM_COST)id;
			switch (eNUM_COST)
			{
			case ENUM_COST.ENUM_COST_GOLD:
			case ENUM_COST.ENUM_COST_DIAMOND:
			case ENUM_COST.ENUM_COST_MELTING_MONEY:
			case ENUM_COST.ENUM_COST_SPREAD_MOENY:
			case ENUM_COST.ENUM_COST_FRIEND_MONEY:
			case ENUM_COST.ENUM_COST_ARENA_MONEY:
			case ENUM_COST.ENUM_COST_RELATION:
			case ENUM_COST.ENUM_COST_GUILD_MONEY:
				result = new CostCurrency(id, num);
				break;
			case ENUM_COST.ENUM_COST_GOLD_BY_BP:
				result = new CostCurrency(1, num);
				break;
			case ENUM_COST.ENUM_COST_GOLD_BY_LEVEL:
				result = new CostCurrency(1, num);
				break;
			case ENUM_COST.ENUM_COST_GOLD_BY_STAGE:
			{
				// Scales the gold configured for the player's current stage by num: stage gold 50
				// and num 3 give 150. If that stage has no config, the result stays null.
				int stage_ID = DataStorage.Instance.my_character_info.stage;
				if (PrototypeStorage.Instance.dict_stage_config.ContainsKey(stage_ID))
				{
					int num2 = PrototypeStorage.Instance.dict_stage_config[stage_ID].gold;
					result = new CostCurrency(1, num2 * num);
				}
				break;
			}
			default:
				result = new CostItem(id, num);
				break;
			}
			return result;
		}
		
		public CostCollection CreateCostByString(string args)
		{
			CostCollection costCollection = new CostCollection();
			List<id_and_num> idAndNumsFromString = DataParserHelper.getIdAndNumsFromString(args);
			for (int i = 0; i < idAndNumsFromString.Count; i++)
			{
				id_and_num id_and_num = idAndNumsFromString[i];
				costCollection.AddCost(Instance.CreateCost(id_and_num.id, id_and_num.num));
			}
			return costCollection;
		}
		
		public static List<AvatarItem> GetFreeAvatarsByCharacter(CharacterClassType classType)
		{
			if (classType == CharacterClassType.Invalid)
			{
				return null;
			}
			List<AvatarItem> list = new List<AvatarItem>();
			foreach (dress_config current in PrototypeStorage.Instance.dict_dress_config.Values)
			{
				if (current.career == (int)classType)
				{
					// Keeps configs for this class whose dress_part is 101 and whose mode is 1;
					// the cast needs the created item to be an AvatarItem.
					if (current.dress_part == 101)
					{
						if (current.mode == 1)
						{
							AvatarItem avatarItem = (AvatarItem)Instance.CreateItem(current.id);
							if (avatarItem != null)
							{
								list.Add(avatarItem);
							}
						}
					}
				}
			}
			return list;
		}
	}
}
