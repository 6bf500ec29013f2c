/*
 * Models a cost as an id and amount with Check and Spend, and groups costs in CostCollection,
 * which succeeds only if each entry does, in list order. CreateCostByString turns a string into
 * id/num pairs and asks ItemManager to build each cost. The currency and item subclasses set their
 * CostType, and the item cost also creates an Item whose stack is the amount.
 */
using System.Collections;
using System.Collections.Generic;
using GameSystem.ItemSystem;
using UnityEngine;


namespace GameSystem
{
    /// <summary>
    /// The constructor sets id and amount; Type is left to subclasses.
    /// </summary>
    public abstract class CommonCost
    {
        private CostType _costType;
        private int _costId;
        private int _value;

        public CommonCost(int id, int num)
        {
            CostId = id;
            Value = num;
        }

        public abstract bool Check();
        public abstract bool Spend();

        public CostType Type
        {
            get { return _costType; }
            set { _costType = value; }
        }

        public int CostId
        {
            get { return _costId; }
            set { _costId = value; }
        }

        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }

    public class CostCollection
    {
        private List<CommonCost> _costs;

        public List<CommonCost> Costs
        {
            get
            {
                if (_costs == null)
                {
                    _costs = new List<CommonCost>();
                }
                return _costs;
            }
        }
        public int Count
        {
            get
            {
                return Costs.Count;
            }
        }

        /// <summary>
        /// Stops at the first entry that fails; an empty collection passes.
        /// </summary>
        public virtual bool Check()
        {
            for (int i = 0; i < Costs.Count; i++)
            {
                if (!Costs[i].Check())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Spends in list order and stops at the first failure, and entries spent before the
        /// failing one stay spent here.
        /// </summary>
        public virtual bool Spend()
        {
            for (int i = 0; i < Costs.Count; i++)
            {
                if (!Costs[i].Spend())
                {
                    Debug.LogError("Spend Fail!");
                    return false;
                }
            }
            return true;
        }

        public void Clear()
        {
            Costs.Clear();
        }
        public void AddCost(CommonCost cost)
        {
            Costs.Add(cost);
        }

        /// <summary>
        /// Replaces rather than appends, because the list is cleared before parsing.
        /// </summary>
        public void CreateCostByString(string args)
        {
            Costs.Clear();
            List<id_and_num> costArgs = DataParserHelper.getIdAndNumsFromString(args);
            for (int i = 0; i < costArgs.Count; i++)
            {
                id_and_num cost = costArgs[i];
                Costs.Add(ItemManager.Instance.CreateCost(cost.id, cost.num));
            }
        }

    }

    public class CostCurrency : CommonCost
    {
        public CostCurrency(int id, int num) : base(id, num)
        {
            this.Type = CostType.Currency;
            this.CostId = id;
            this.Value = num;
        }

        public override bool Check()
        {
            return false;
        }

        public override bool Spend()
        {
            return false;
        }
    }

    public class CostItem : CommonCost
    {
        public CostItem(int id, int num) : base(id, num)
        {
            this.CostId = id;
            this.Type = CostType.Item;
            // When CreateItem gives null, item stays null but Value is still recorded.
            item = ItemManager.Instance.CreateItem(id);
            if (item != null)
            {

                item.Stack = num;    // set the whole cost.
            }
            this.Value = num;
        }

        private Item _item;
        public Item item
        {
            get { return _item; }
            set { _item = value; }
        }

        public override bool Check()
        {
            return false;
        }

        public override bool Spend()
        {
            return false;
        }
    }
}
