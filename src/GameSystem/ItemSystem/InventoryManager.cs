/*
 * Owns one character's bags, keyed by InventoryType and created lazily, and rebuilds them from
 * server notifications. An item list update clears the common, jewel, avatar and dress bags and
 * syncs the equipment bag and equipment slots in place. It then sorts each non-equipment entry
 * into a bag or onto the player by its bag field and part, inside a before/after stats snapshot.
 * Temp-bag and statistics notifications separately refill the temp bag and reprice the equipment
 * bag's next expansion.
 */
using System.Collections.Generic;
using UnityEngine;
using GameSystem.ItemSystem;
using WelriLix.Util.Notify;

namespace GameSystem.ItemSystem
{
	public class InventoryManager : IServerNotifyHandler
	{
		// 角色
		private Character _parentChara;
		public static InventoryManager Instance
		{
			// This is not a separate singleton; it resolves to the inventory manager of
			// PlayerManager's current player.
			get { return PlayerManager.Instance.player.InventoryMgr; }
		}

		public Character ParentChara
		{
			get { return _parentChara; }
			set { _parentChara = value; }
		}

		// 背包集合
		private Dictionary<InventoryType, Inventory> _inventories;
		public Dictionary<InventoryType, Inventory> Inventories
		{
			get
			{
				if ( _inventories == null )
				{
					_inventories = new Dictionary<InventoryType, Inventory>( );
				}
				return _inventories;
			}
		}

		// 装备背包
		public EquipmentBag equipmentBag
		{
			get { return GetInventoryBag<EquipmentBag>( InventoryType.EquipmentBag ); }
		}
		// 道具背包
		public CommonBag commonBag
		{
			get { return GetInventoryBag<CommonBag>( InventoryType.CommonBag ); }
		}

		// 钻石
		public JewelBag jewelBag
		{
			get { return GetInventoryBag<JewelBag>( InventoryType.JewelBag ); }
		}

		// 头像
		public AvatarBag avatarBag
		{
			get { return GetInventoryBag<AvatarBag>( InventoryType.AvatarBag ); }
		}

		// 装扮
		public DressBag dressBag
		{
			get { return GetInventoryBag<DressBag>( InventoryType.DressBag ); }
		}

		// 临时仓库
		public TempBag tempBag
		{
			get { return GetInventoryBag<TempBag>( InventoryType.TempBag ); }
		}

		// 添加获取背包方法
		public Inventory GetInventoryBag( InventoryType type )
		{
			// Bags are built on first request and cached. A type with no case returns null and is
			// not cached.
			if ( Inventories.ContainsKey( type ) )
			{
				return Inventories[ type ];
			}

			Inventory inventory = null;
			switch ( type )
			{
				case InventoryType.AvatarBag:
					inventory = new AvatarBag( );
					break;
				case InventoryType.CommonBag:
					inventory = new CommonBag( );
					break;
				case InventoryType.EquipmentBag:
					inventory = new EquipmentBag( );
					break;
				case InventoryType.JewelBag:
					inventory = new JewelBag( );
					break;
				case InventoryType.DressBag:
					inventory = new DressBag( );
					break;
				case InventoryType.TempBag:
					inventory = new TempBag( );
					break;
			}
			if ( inventory != null )
			{
				Inventories.Add( type, inventory );
			}
			return inventory;
		}

		public T GetInventoryBag<T>( InventoryType type ) where T : Inventory
		{
			// Returns null when the stored bag isn't a T.
			return GetInventoryBag( type ) as T;
		}

		// 无论在任何背包中是否存在衣服道具
		public bool IsDressEquiped(int itemProtoId)
		{
			// Looks only at what PlayerManager's player has equipped, not at ParentChara or any
			// bag. It returns true at the first slot holding a Dress whose prototype Id matches.
			foreach(EquipmentSlotType type in System.Enum.GetValues(typeof(EquipmentSlotType)))
			{
				if(EquipmentSlotType.None == type) continue;

				Dress dress = PlayerManager.Instance.player.equipmentSlots.GetEquipedItem(type) as Dress;
				if(dress != null && dress.Id == itemProtoId)
				{
					return true;
				}
			}
			return false;
		}

		// 获取背包中某种物品的数量
		public int GetItemCountByProtoId( int itemId )
		{
			// Sums Stack over every bag created so far, including the temp bag; two stacks of 5
			// and 3 give 8. Bags not yet requested contribute nothing.
			int count = 0;
			List<Item> items = GetItemById( itemId );
			for ( int i = 0; i < items.Count; ++i )
			{
				count += items[ i ].Stack;
			}
			return count;
		}

		public List<Item> GetItemById( int itemId )
		{
			List<Item> items = new List<Item>( );
			foreach ( Inventory inventory in Inventories.Values )
			{
				items.AddRange( inventory.GetItemById( itemId ) );
			}

			return items;
		}

		// 在某个背包中, 获取指定UId的物品
		public Item GetItem( int uid )
		{
			// Returns the first match in dictionary order; UId 0 always gives null.
			foreach ( Inventory inv in Inventories.Values )
			{
				Item item = inv.GetItem( uid );
				if ( item != null ) return item;
			}
			return null;
		}

		// 获取指定类型的物品列表
		public List<Item> GetItems(ItemType type)
		{
			// Only Equipment, Jewel and Avatar have their own case; every other type, Dress
			// included, returns the common bag's list. The bag's own list is returned, not a copy.
			switch(type)
			{
				case ItemType.Equipment:
					return equipmentBag.Items;
				case ItemType.Jewel:
					return jewelBag.Items;
				case ItemType.Avatar:
					return avatarBag.Items;
				default:
					return commonBag.Items;
			}
        }

        // 获取指定类型的物品列表（具体类型的物品列表）
        public List<T> GetItems<T>( ItemType type ) where T : Item
        {
            switch ( type )
            {
                case ItemType.Equipment:
                    return equipmentBag.GetItems<T>( );
                case ItemType.Jewel:
                    return jewelBag.GetItems<T>( );
                case ItemType.Avatar:
                    return avatarBag.GetItems<T>( );
                default:
                    return commonBag.GetItems<T>( );
            }
        }
		// 清理所有背包
		public void ClearAllBags()
		{
			// The dress and temp bags are not cleared here.
			equipmentBag.Clear( );
			commonBag.Clear( );
			jewelBag.Clear( );
			avatarBag.Clear( );
		}

		// 更新所有背包
		public void UpdateBags(List<item_info> items)
		{
			// Each bag gets the full list; among the bag classes, only EquipmentBag overrides
			// UpdateBag.
			equipmentBag.UpdateBag(items);
			commonBag.UpdateBag(items);
			jewelBag.UpdateBag(items);
			avatarBag.UpdateBag(items);
		}

		// 清理所有事件
		public virtual void ClearEvents()
		{
		}

		public virtual void Release( )
		{
			ClearEvents( );
			// Afterwards the dictionary is empty, so the next bag property access builds a fresh
			// bag.
			foreach ( Inventory inventory in Inventories.Values )
			{
				inventory.Release( );
			}
			Inventories.Clear();
		}

		// 监听服务器消息
		public void RegisterServerEvents()
		{
            NotifyMgr.AddListener( "Storage_my_item_info_arr", ServerUpdateItems );
            NotifyMgr.AddListener( "Storage_my_temp_bag_info_arr", ServerUpdateTempBag );
            NotifyMgr.AddListener( "Storage_my_character_statistic_info", ServerUpdateStatistic );
		}

		public void UnRegisterServerEvents()
		{
            NotifyMgr.RemoveListener( "Storage_my_item_info_arr", ServerUpdateItems );
            NotifyMgr.RemoveListener( "Storage_my_temp_bag_info_arr", ServerUpdateTempBag );
            NotifyMgr.RemoveListener( "Storage_my_character_statistic_info", ServerUpdateStatistic );
		}

		// 根据服务器信息构建一项物品
		public void AddItemByStorage( item_info info )
		{
			// 物品数量小于0则默认被删除 跳过
			if ( info.amount <= 0 ) return;

			// ItemManager builds the item from the entry; a null result drops the entry without
			// notice.
			Item item = ItemManager.Instance.GetItemByStorage( info );
			if ( item != null )
			{
				// 分类缓存
				switch ( (ENUM_ITEM_TYPE)info.bag )
				{
					// Equipment with part 0 goes to the equipment bag. Any other part means worn,
					// and the item is equipped on PlayerManager's player rather than on
					// ParentChara.
					case ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_EQUIP:
						if ( info.part == 0 )
						{
							equipmentBag.AddItem( item );
						}
						else
						{
							PlayerManager.Instance.player.Equip( (Equipment)item );
						}
						break;
					case ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_JEWEL:
						jewelBag.AddItem( item );
						break;
					case ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_AVATAR:
						// In the avatar category, an Avatar is kept only when unworn. A Dress goes
						// to the dress bag when part is 0 and is equipped otherwise. Other item
						// types in this category are dropped.
						if ( item.Type == ItemType.Avatar && info.part == 0 )
						{
							avatarBag.AddItem( item );
						}
						else if ( item.Type == ItemType.Dress )
						{
							if ( info.part == 0 )
							{
								dressBag.AddItem( item );
							}
							else
							{
								PlayerManager.Instance.player.Equip( (Dress)item );
							}
						}
						break;
					default:
						// Any other bag value falls back on the item type: jewels go to the jewel
						// bag, everything else to the common bag.
						if ( item.Type == ItemType.Jewel ) jewelBag.AddItem( item );
						else commonBag.AddItem( item );
						break;
				}
			}
		}

        public void UpdateItems( List<item_info> items )
        {
            // IsSyncPower stays false until all bags and slots are rebuilt. The arg snapshots
            // stats before and after to decide whether to broadcast a stats change.
            ParentChara.IsSyncPower = false;
            CharacterStatsChangeArg arg = new CharacterStatsChangeArg( );
            arg.ChangeSource = StatsChangeSource.Equipment;
            arg.MakeBeforeData( ParentChara );

            // 清空背包数据
            commonBag.Clear( );
            jewelBag.Clear( );
            avatarBag.Clear( );
            dressBag.Clear( );

            // The equipment bag is synced in place rather than cleared, and the slots then handle
            // worn equipment. This is why equipment-bag entries are skipped in the loop below.
            equipmentBag.UpdateBag( items );

            ParentChara.equipmentSlots.UpdateByStorage( items );

            // 背包构建
            for ( int i = 0; i < items.Count; ++i )
            {
                item_info info = items[i];

                // 装备类物品已由装备背包和装备插槽处理
                if ( info.bag == (int)ENUM_ITEM_TYPE.ENUM_ITEM_TYPE_EQUIP ) continue;

                AddItemByStorage( info );
            }

            ParentChara.IsSyncPower = true;
            NotifyMgr.Broadcast( "game_inventory_updated" );

            arg.MakeAfterData( ParentChara );
            if ( arg.HasChanged( ) )
            {
                if ( arg.PowerAfter != arg.PowerBefore )
                {
                    ParentChara.TriggerPowerChangeEvent( );
                }
                NotifyMgr.Broadcast( "game_player_stats_change", arg );
            }
        }

		// 服务器更新物品信息
		private void ServerUpdateItems()
		{
			List<item_info> items = DataStorage.Instance.my_item_info_arr;

			UpdateItems(items);
		}

		// 服务器更新临时背包
		private void ServerUpdateTempBag( )
		{
			TempBag bag = tempBag;
			// The temp bag is fully rebuilt on each notification. With an empty list it stays
			// cleared and no game_obtain_items broadcast is made.
			bag.Clear( );

			if ( DataStorage.Instance.my_temp_bag_info_arr.Count <= 0 ) return;
            for ( int i = 0; i < DataStorage.Instance.my_temp_bag_info_arr.Count; ++i )
			{
                temp_bag_info info = DataStorage.Instance.my_temp_bag_info_arr[i];
				Item item = ItemManager.Instance.CreateItem( info.item_id );

				// Entries whose prototype can't be created or whose ItemLevel is 0 or less are
				// skipped. The rest get their amount, instance id and source, plus attributes from
				// item_arg for equipment.
				if ( item != null && item.ItemLevel > 0 )
				{
					item.Stack = info.amount;
					item.UId = info.item_instance_id;

					// 装备附加属性
					if ( item.Type == ItemType.Equipment )
					{
						Equipment equipment = item as Equipment;
						if ( equipment != null )
						{
							equipment.SetupAttribute( info.item_arg );
						}
					}

					item.ObtainSource = (ENUM_INCOME_SOURCE)info.source;
					bag.AddItem( item );
				}
			}

			NotifyMgr.Broadcast<TempBag>( "game_obtain_items", tempBag );
		}

		// 服务器更新统计信息
		private void ServerUpdateStatistic( )
		{
            character_statistic_info statisticInfo = DataStorage.Instance.my_character_statistic_info;
			equipmentBag.SizeExpandCount = statisticInfo.bag_expand;

			// 钻石单价不依赖于玩家等级
			int index = equipmentBag.SizeExpandCount;
			// The price is indexed by expansion count, capped at 4 to stay within the five
			// DiamondCosts entries: 2 expansions uses expand_cost3, and 6 uses expand_cost5. The
			// cost list is replaced, not appended to.
			if ( index > 4 ) index = 4;
			int diamondCost = equipmentBag.DiamondCosts[ index ];

			CommonCost diamondCommonCost = ItemManager.Instance.CreateCost( 2, diamondCost );

			equipmentBag.ExpandCost.Clear( );
			equipmentBag.ExpandCost.AddCost( diamondCommonCost );
		}
	}
}
