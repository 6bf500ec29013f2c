/*
 * Base bag shared by every bag type: a list of Item instances, a capacity, an expansion cost, and
 * add/remove events. Capacity is the base size plus expansions times the size per expansion. Only
 * AddItem and RemoveItem raise events; Clear and direct edits to Items do not. UpdateBag does
 * nothing here and is overridden to sync with server item lists.
 */
using System;
using System.Collections.Generic;

namespace GameSystem.ItemSystem
{
    public class Inventory
    {

        // 背包数据
        private int _sizeExpandCount;       //背包扩建次数
        private int _sizePerExpand;         //每次扩建增加空位
        private int _itemMaxBase;           //初始背包容量
        private CostCollection _expandCost; //扩建花费
        private List<Item> _items;          //物品

        public event EventHandler<ItemEventArgs> OnAddItem;     // 增加物品
        public event EventHandler<ItemEventArgs> OnRemoveItem;  // 移除物品

        //物品数量
        public int _ItemCount;
        public int ItemCount
        {
            get { return Items.Count; }
            set { _ItemCount = value; }
        }

        //背包扩建信息
        public int SizePerExpand
        {
            get { return _sizePerExpand; }
            set { _sizePerExpand = value; }
        }
        //扩建次数
        public virtual int SizeExpandCount
        {
            set { _sizeExpandCount = value; }
            get { return _sizeExpandCount; }
        }
        //初始容量
        public int ItemMaxBase
        {
            get { return _itemMaxBase; }
            set { _itemMaxBase = value; }
        }
        //背包当前最大容量
        public virtual int ItemMax
        {
            // For example, a base of 50 with 10 per expansion and 3 expansions gives 80.
            get { return _itemMaxBase + SizeExpandCount * SizePerExpand; }
        }
        public CostCollection ExpandCost
        {
            get
            {
                if ( _expandCost == null )
                {
                    _expandCost = new CostCollection( );
                }
                return _expandCost;
            }
            set { _expandCost = value; }
        }
        //背包物品
        public List<Item> Items
        {
            get
            {
                if ( _items == null )
                {
                    _items = new List<Item>( );
                }
                return _items;
            }
            set { _items = value; }
        }

        /// <summary>
        /// The list is declared as List&lt;Item&gt;, so for any T other than Item a new list of the
        /// items of type T is returned.
        /// </summary>
        public List<T> GetItems<T>() where T : Item
        {
            List<T> list = Items as List<T>;
            if ( list != null ) return list;
            list = new List<T>( );
            foreach ( Item item in Items )
            {
                T typed = item as T;
                if ( typed != null )
                {
                    list.Add( typed );
                }
            }
            return list;
        }

        // 获取指定物品
        public Item GetItem( int uid )
        {
            // UId 0 is treated as no instance and returns null without searching.
            if ( uid == 0 ) return null;

            for ( int i = 0; i < Items.Count; ++i )
            {
                if ( Items[ i ].UId == uid )
                {
                    return Items[ i ];
                }
            }
            return null;
        }

        public T GetItem<T>( int uid ) where T : Item
        {
            // Returns null both when no item has the UId and when the item isn't a T.
            return GetItem( uid ) as T;
        }

        // 背包增加物品
        public void AddItem( Item item )
        {
            // Null and an instance already in the list are ignored. Adding is refused once Count
            // reaches ItemMax, unless ItemMax is 0 or less, which means no limit. A refused add
            // raises no event.
            if ( item == null ) return;

            //物品已存在
            if ( Items.Contains( item ) ) return;

            //背包已满
            if ( ItemMax > 0 
                && Items.Count >= ItemMax ) return;

            Items.Add( item );

            // 触发添加物品事件
            if ( OnAddItem != null )
            {
                OnAddItem( this, new ItemEventArgs( item ) );
            }
        }

        // 根据原型Id 获取所有指定物品
        public List<Item> GetItemById( int itemId )
        {
            // Matches by prototype Id, so it can return several instances.
            List<Item> items = new List<Item>( );
            foreach ( Item item in Items )
            {
                if ( item.Id == itemId )
                {
                    items.Add( item );
                }
            }
            return items;
        }

        // 减少物品
        public void RemoveItem( Item item )
        {
            // OnRemoveItem fires only when the item was actually present.
            if ( Items.Contains( item ) )
            {
                Items.Remove( item );

                // 触发物品移除事件
                if ( OnRemoveItem != null )
                {
                    OnRemoveItem( this, new ItemEventArgs( item ) );
                }
            }
        }

        public void Clear( )
        {
            // Raises no OnRemoveItem for the cleared items.
            Items.Clear( );
        }

        public virtual void UpdateBag( List<item_info> items )
        {
        }

        // 清理所有事件
        public virtual void ClearEvents( )
        {
            OnAddItem = null;
            OnRemoveItem = null;
        }

        public virtual void Release( )
        {
            // Capacity settings are kept; only events, the expansion cost and the items are reset.
            ClearEvents( );
            ExpandCost.Clear();
            Clear();
        }
    }
}
