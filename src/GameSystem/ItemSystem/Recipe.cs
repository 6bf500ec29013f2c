/*
 * A recipe item that reads its forge cost from enchant_config and looks up its equipment set
 * lazily from its id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameSystem.ItemSystem
{
	public class Recipe : Item
	{
		private CostCollection _forgeCost;
		
		private EquipmentSetCollection _set;
		
		private EquipmentSlotType _slotType;
		
		public Recipe()
		{
			Type = ItemType.Recipe;
		}
		
		public Recipe(int id) : base(id)
		{
			Type = ItemType.Recipe;
			this.InitByPrototype(id);
		}
		
		public override int Id
		{
			get
			{
				return _id;
			}
			set
			{
				// Changing the id drops the cached set, so equipmentSet reloads it for the new id.
				if (_id != value)
				{
					_id = value;
					_set = null;
				}
			}
		}
		
		public CostCollection ForgeCost
		{
			get
			{
				if (_forgeCost == null)
				{
					_forgeCost = new CostCollection();
				}
				return _forgeCost;
			}
		}
		
		public EquipmentSetCollection equipmentSet
		{
			get
			{
				if (_set == null)
				{
					_set = EquipmentSetDatabase.Instance.CreateEquipmentSetInstance(Id);
				}
				return _set;
			}
		}
		
		public EquipmentSlotType SlotType
		{
			get
			{
				return _slotType;
			}
			set
			{
				_slotType = value;
			}
		}
		
		public void InitByPrototype(int id)
		{
			if (!PrototypeStorage.Instance.dict_enchant_config.ContainsKey(id))
			{
				// An id with no enchant config leaves Id and ForgeCost unchanged.
				return;
			}
			Id = id;
			enchant_config enchant_config = PrototypeStorage.Instance.dict_enchant_config[id];
			List<id_and_num> idAndNumsFromString = DataParserHelper.getIdAndNumsFromString(enchant_config.cost);
			for (int i = 0; i < idAndNumsFromString.Count; i++)
			{
				// Each parsed id/num pair becomes a cost through ItemManager.CreateCost and is
				// appended to ForgeCost.
				CommonCost cost = ItemManager.Instance.CreateCost(idAndNumsFromString[i].id, idAndNumsFromString[i].num);
				ForgeCost.AddCost(cost);
			}
		}
	}
}
