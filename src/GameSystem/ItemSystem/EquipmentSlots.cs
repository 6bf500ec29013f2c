/*
 * Holds a character's equipment slots, one EquipmentSlot per EquipmentSlotType created on demand,
 * plus the equipment set collections, and re-raises slot events as its own. Server data arrives in
 * two forms. The item list decides which Equipment sits in which slot: mismatches are unequipped
 * before new entries are equipped, with stat recalculation held off until the end. The equip-slot
 * list feeds per-slot data to each slot. ParentChara must be set before slots are created, since
 * each slot copies it.
 */
using System;
using System.Collections.Generic;
using GameSystem.ItemSystem;
using WelriLix.Util.Notify;

namespace GameSystem.ItemSystem
{
	public class EquipmentSlots : IServerNotifyHandler
	{
		// 角色
		private Character _parentChara;

		// 插槽集合
		private Dictionary<EquipmentSlotType, EquipmentSlot> _slots;
		// 套装集合
		private List<EquipmentSetCollection> _sets;

		public event EventHandler<EquipmentEventArgs> OnEquip;				// 装备事件
		public event EventHandler<EquipmentEventArgs> OnRemoveEquipment;	// 移除装备事件
		public event EventHandler<EquipmentSlotUpdateArgs> OnEquipmentSlotUpdate;	// 插槽上的装备属性改变事件

		public event EventHandler<EquipmentSlotArgs> OnEquipmentChange;

		public Character ParentChara
		{
			get { return _parentChara; }
			set { _parentChara = value; }
		}

		// 插槽集合
		public Dictionary<EquipmentSlotType, EquipmentSlot> Slots
		{
			get
			{
				if ( _slots == null )
				{
					_slots = new Dictionary<EquipmentSlotType, EquipmentSlot>();
				}
				return _slots;
			}
		}

		// 套装集合
		public List<EquipmentSetCollection> Sets
		{
			get
			{
				if ( _sets == null )
				{
					_sets = new List<EquipmentSetCollection>();
				}
				return _sets;
			}
		}

		public EquipmentSetCollection GetSetById( int id )
		{
			for ( int i = 0; i < Sets.Count; ++i )
			{
				if ( Sets[ i ].Id == id )
				{
					return Sets[ i ];
				}
			}
			return null;
		}

		/// <summary>
		/// GetSlot creates a missing slot, so this returns the slot's equipment, which is null for
		/// an empty slot.
		/// </summary>
		public Equipment GetEquipedItem( EquipmentSlotType slotType )
		{
			EquipmentSlot slot = GetSlot( slotType );
			return slot.equipment;
		}

		/// <summary>
		/// Groups equipped jewels by prototype Id. The first slotted instance of each Id becomes
		/// the list entry, with its Stack reset to 1 and raised for each further match. For
		/// example, three sockets holding Id 5 give one entry with Stack 3. This writes Stack on
		/// the slotted jewel objects themselves.
		/// </summary>
		public List<Jewel> GetEquipedJewels()
		{
			List<Jewel> jewels = new List<Jewel>();

			foreach ( EquipmentSlot slot in Slots.Values )
			{
				foreach ( JewelSlot jewelSlot in slot.JewelSlots )
				{
					if ( jewelSlot.jewel == null ) continue;

					Jewel exist = null;
					foreach ( Jewel exJewel in jewels )
					{
						if ( exJewel.Id == jewelSlot.jewel.Id )
						{
							exist = exJewel;
							break;
						}
					}

					if ( exist != null )
					{
						exist.Stack += 1;
					}
					else
					{
						jewelSlot.jewel.Stack = 1;
						jewels.Add( jewelSlot.jewel );
					}
				}
			}

			return jewels;
		}

		// 初始化插槽 - 仅限客户端玩家
		public void InitSlots()
		{
			// Clearing first means every call yields a fresh slot for every type except None.
			Slots.Clear();
			foreach ( EquipmentSlotType slotType in Enum.GetValues( typeof( EquipmentSlotType ) ) )
			{
				if ( EquipmentSlotType.None == slotType ) continue;
				GetSlot( slotType );
			}
		}

		// 获取指定类型插槽 - 内部统一获取方法
		public EquipmentSlot GetSlot( EquipmentSlotType slotType )
		{
			// The slot is created on first request, copying ParentChara at that moment and wiring
			// its update and change events to this object's forwarders. Later requests return the
			// same instance.
			if ( !Slots.ContainsKey( slotType ) )
			{
				EquipmentSlot slot = new EquipmentSlot( slotType );
				slot.ParentChara = ParentChara;

				Slots.Add( slotType, slot );

				// 添加事件HOOK
				slot.OnEquipmentSlotUpdate += OnEquipmentSlotUpdateCallback; // 监听属性更新事件
				slot.OnEquipmentChange += OnEquipmentChangeCallback;
			}
			return Slots[ slotType ];
		}

		void OnEquipmentChangeCallback( object sender, EquipmentSlotArgs e )
		{
			if ( OnEquipmentChange != null )
			{
				// Re-raised with this object as the sender and a new args object carrying the same
				// slot.
				OnEquipmentChange( this, new EquipmentSlotArgs( e.Slot ) );
			}
		}

		public Equipment Remove( EquipmentSlotType slot )
		{
			// This indexes Slots directly, so the slot must already exist (through InitSlots or
			// GetSlot), or a KeyNotFoundException is thrown. OnRemoveEquipment fires only when
			// something was removed.
			Equipment equipment = Slots[ slot ].equipment;
			Slots[ slot ].equipment = null;

			if ( equipment != null && OnRemoveEquipment != null )
			{
				OnRemoveEquipment( this, new EquipmentEventArgs( equipment ) );
			}

			return equipment;
		}

		public void Equip( Equipment equipment )
		{
			// Null is ignored, and equipment whose slot is None is logged and rejected. The target
			// slot must already exist, and equipment already in it is replaced without
			// OnRemoveEquipment.
			if ( equipment != null && equipment.Slot == EquipmentSlotType.None )
			{
				UnityEngine.Debug.LogError( "Equipment Slot Error! Name = " + equipment.Name );
				return;
			}
			if ( equipment != null )
			{
				Slots[ equipment.Slot ].equipment = equipment;
				// Fire Event
				if ( OnEquip != null )
				{
					OnEquip( this, new EquipmentEventArgs( equipment ) );
				}
			}
		}

		public void EquipJewel( Jewel jewel, EquipmentSlotType slotType, int slotId )
		{
			EquipmentSlot slot = GetSlot( slotType );
			if ( slot != null )
			{
				JewelSlot jewelSlot = slot.GetJewelSlot( slotId );
				if ( jewelSlot != null )
				{
					// A locked jewel slot keeps its current jewel.
					if ( jewelSlot.Locked ) return;
					jewelSlot.jewel = jewel;
				}
			}
		}

		public void RemoveJewel( EquipmentSlotType slotType, int slotId )
		{
		}

		public void RemoveAllJewel( EquipmentSlotType slotType )
		{
		}

		// 增加一套装备
		public void AddEquipmentSet( EquipmentSet set )
		{
			// Sets sharing a SetCollectionId go into one collection, which is initialized from
			// prototype data the first time that Id is seen.
			EquipmentSetCollection setCollection = null;
			foreach ( EquipmentSetCollection col in Sets )
			{
				if ( col.Id == set.SetCollectionId )
				{
					setCollection = col;
					break;
				}
			}

			if ( setCollection == null )
			{
				setCollection = new EquipmentSetCollection();
				setCollection.InitByPrototype( set.SetCollectionId );
				Sets.Add( setCollection );
			}

			if ( setCollection != null )
			{
				setCollection.AddEquipmentSet( set );
			}
		}

		public void UpdateByStorage( List<item_info> items )
		{
			// Stat calculation is suspended so the unequip and equip steps below don't each
			// recalculate. CalculateEquipment runs once at the end, and only if something changed.
			ParentChara.IsCalculateStats = false;
			item_info info = null;
			bool hasChange = false;
			
			// 卸载逻辑
			foreach ( EquipmentSlot slot in Slots.Values )
			{
				// Worn equipment stays only when the server list still has its UId with part equal
				// to this slot's type; otherwise it is removed. For example, an item moved to
				// another slot is unequipped here and re-equipped in the next loop.
				if ( slot.equipment != null )
				{
					// 查找对应生成的同一件装备
					info = null;
					foreach ( item_info item in items )
					{
						if ( item.id == slot.equipment.UId )
						{
							info = item;
							break;
						}
					}

					// 没有同一件装备 || 装备插槽信息发生变化
					if ( info != null && info.part == (int)slot.SlotType ) continue;

					// 卸载装备
					Remove( slot.SlotType );

					hasChange = true;
				}
			}

			// 装备逻辑
			for ( int i = 0; i < items.Count; ++i )
			{
				// Entries with part > 0 go to slot (EquipmentSlotType)part unless that slot is
				// still occupied after the pass above, which holds for equipment that stayed put.
				// Equipping goes through ParentChara.Equip.
				item_info item = items[ i ];

				// 装备位置大于0
				if ( item.part > 0 )
				{
					// 获取对应插槽
					EquipmentSlot slot = GetSlot( (EquipmentSlotType)item.part );
					if ( slot.equipment != null ) continue;

					Equipment equipment = ItemManager.Instance.GetItemByStorage( item ) as Equipment;
					if ( equipment != null )
					{
						ParentChara.Equip( equipment );
						hasChange = true;
					}
				}
			}

			ParentChara.IsCalculateStats = true;

			if ( hasChange )
			{
                ParentChara.CalculateEquipment( true );
			}
		}

		// 复制玩家装备
		public virtual void CopyFrom( EquipmentSlots slots )
		{
			// Makes this object's slots match the source's. Slots holding the same UId are left
			// alone. Other equipment is copied into a fresh instance from ItemManager, so the two
			// objects never share Equipment, and an empty source slot empties the target. Slots
			// absent from the source are untouched, and no equip events are raised.
			foreach ( EquipmentSlotType type in slots.Slots.Keys )
			{
				EquipmentSlot newEquipmentSlot = slots.Slots[ type ];
				EquipmentSlot equipmentSlot = GetSlot( type );
				//copy  equipment
				if ( equipmentSlot.equipment != null
					&& newEquipmentSlot.equipment != null
					&& equipmentSlot.equipment.UId == newEquipmentSlot.equipment.UId )
				{
					continue;
				}

				Equipment newEquipment = null;
				if ( newEquipmentSlot.equipment != null )
				{
					newEquipment = ItemManager.Instance.CreateItem( newEquipmentSlot.equipment.Id ) as Equipment;
					newEquipment.CopyFrom( newEquipmentSlot.equipment );
				}

				equipmentSlot.equipment = newEquipment;
			}
		}

		public virtual void UpdateFrom(EquipmentSlots slots)
		{
			CopyFrom(slots);
		}

		private void OnEquipmentSlotUpdateCallback( object sender, EquipmentSlotUpdateArgs e )
		{
			if ( OnEquipmentSlotUpdate != null )
			{
				OnEquipmentSlotUpdate( this, e );
			}
		}

		// 清理所有事件
		public virtual void ClearEvents()
		{
			OnEquip = null;
			OnRemoveEquipment = null;
			OnEquipmentSlotUpdate = null;

			OnEquipmentChange = null;
		}

        /// <summary>
        /// Uses the backing fields so nothing is created just to be recycled. Each slot and set
        /// collection is recycled before its container is cleared.
        /// </summary>
        public virtual void Recycle()
        {
            ClearEvents();

            // slot recycle
            if ( _slots != null )
            {
                foreach ( EquipmentSlot slot in _slots.Values )
                {
                    slot.Recycle();
                }
                _slots.Clear();
            }

            // equipment set recycle
            if ( _sets != null )
            {
                foreach ( EquipmentSetCollection setCollection in _sets )
                {
                    setCollection.Recycle();
                }
                _sets.Clear();
            }
        }

		// 监听服务器消息
		public void RegisterServerEvents()
		{
			NotifyMgr.AddListener( "Storage_my_equipslot_info_arr", OnServerUpdateEquipmentSlots );
		}

		public void UnRegisterServerEvents()
		{
            NotifyMgr.RemoveListener( "Storage_my_equipslot_info_arr", OnServerUpdateEquipmentSlots );
		}

		// 响应服务器消息
		void OnServerUpdateEquipmentSlots()
		{
            // Power syncing is paused and stats are snapshotted before and after the update. A
            // stats-change broadcast follows only if something changed, and a power event only if
            // power differs.
            ParentChara.IsSyncPower = false;
            CharacterStatsChangeArg arg = new CharacterStatsChangeArg( );
            arg.ChangeSource = StatsChangeSource.EquipmentSlot;
            arg.MakeBeforeData( ParentChara );

            UpdateByStorage( DataStorage.Instance.my_equipslot_info_arr );

            arg.MakeAfterData( ParentChara );
            ParentChara.IsSyncPower = true;
            if ( arg.HasChanged( ) )
            {
                //抛出战斗力变化事件
                if ( arg.PowerAfter != arg.PowerBefore )
                {
                    ParentChara.TriggerPowerChangeEvent( );
                }
                NotifyMgr.Broadcast( "game_player_stats_change", arg );
            }
		}

		// 通过服务器更新角色装备插槽数据
		public void UpdateByStorage( List<equipslot_info> slots_info )
		{
			// Sets is emptied before the per-slot updates. Each entry's equip_type picks its slot,
			// which is created if missing, and ParentChara.UpdateEquipments runs once after all
			// slots.
			GameDebug.BeginSample( "ServerEquipmentSlots.UpdateByStorage" );
			// 装备更新方式： 卸载全部 （服务器数据）装备 - 装备（服务器数据）装备 - 应用属性加成
			// 先清空套装数据
            Sets.Clear();
			
			// 遍历服务器数据
			for ( int i = 0; i < slots_info.Count; ++i )
			{
				equipslot_info info = slots_info[ i ];

                EquipmentSlot slot = GetSlot((EquipmentSlotType)info.equip_type);

                slot.UpdateByStorage(info);
			}

			ParentChara.UpdateEquipments();
			GameDebug.EndSample();
		}
	}

}
