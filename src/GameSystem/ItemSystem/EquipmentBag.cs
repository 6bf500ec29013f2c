/*
 * Keeps the bag of unworn equipment in step with the server's full item list. At construction, the
 * capacity and the five expansion diamond prices are read from the package prototype settings.
 * UpdateBag first drops Equipment instances whose UId is gone or that are now worn. It then adds
 * instances only for new unworn equipment entries, so items already present keep their existing
 * objects.
 */
using System;
using System.Collections.Generic;

namespace GameSystem.ItemSystem
{
    public class EquipmentBag : Inventory
    {
        private List<int> _diamondCosts;

        public EquipmentBag()
        {
            // This reads PrototypeStorage, so prototype data must be loaded before the bag is
            // first created.
            UpdateByPrototype();
        }

        public List<int> DiamondCosts
        {
            get
            {
                if (_diamondCosts == null)
                {
                    _diamondCosts = new List<int>();
                }
                return _diamondCosts;
            }
        }

        public void UpdateByPrototype()
        {
            package_setting setting = PrototypeStorage.Instance.s_package_setting;
            ItemMaxBase = setting.initial_size;
            SizePerExpand = setting.expand_size;
            
            // Index i holds the price of expansion number i.
            // InventoryManager.ServerUpdateStatistic caps the expand count at 4, so 7 expansions
            // reads expand_cost5.
            DiamondCosts.Add(setting.expand_cost1);
            DiamondCosts.Add(setting.expand_cost2);
            DiamondCosts.Add(setting.expand_cost3);
            DiamondCosts.Add(setting.expand_cost4);
            DiamondCosts.Add(setting.expand_cost5);
        }

        public override void UpdateBag(List<item_info> items)
        {
            base.UpdateBag(items);

            // First pass: any Equipment whose UId has no entry in items, or whose entry has part >
            // 0 (now worn), is removed. Items.Remove raises no OnRemoveItem here, and --i makes
            // the loop revisit the element that shifted into index i.
            item_info info;
            // 背包清理
            for ( int i = 0; i < Items.Count; ++i )
            {
                Equipment item = Items[ i ] as Equipment;

                if ( item != null )
                {
                    // 查找对应生成的同一件装备
                    info = null;
                    for ( int j = 0; j < items.Count; ++j )
                    {
                        if ( items[ j ].id == item.UId )
                        {
                            info = items[ j ];
                            break;
                        }
                    }

                    if ( info == null || info.part > 0 )
                    {
                        Items.Remove( item );
                        --i;
                        continue;
                    }
                }
            }

            // 背包增减
            for ( int i = 0; i < items.Count; ++i )
            {
                // 是未装备的物品
                if ( items[ i ].part != 0 ) continue;

                // 是否已经生成过该实例
                bool exist = false;
                // Second pass: only entries with part 0 are considered, and an entry whose UId is
                // already in the bag is skipped, so its instance is reused.
                int j;
                for ( j = 0; j < Items.Count; ++j )
                {
                    if ( Items[ j ].UId == items[ i ].id )
                    {
                        exist = true;
                        break;
                    }
                }
                if ( exist ) continue;

                // items covers every bag type, so results that are not Equipment are dropped.
                // AddItem also refuses the item once the bag has reached ItemMax.
                Item item = ItemManager.Instance.GetItemByStorage( items[ i ] );
                if ( item == null )
                {
                    UnityEngine.Debug.Log( "Item not exist prototype. ID:" + items[ i ].item_id );
                }
                else if ( item.Type == ItemType.Equipment )
                {
                    AddItem( item );
                }
            }
        }
    }
}
