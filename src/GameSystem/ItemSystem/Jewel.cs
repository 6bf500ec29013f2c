/*
 * Models a jewel item whose values come from the jewel_config prototype table. Building a jewel
 * with an id, and each storage update, reads that config and copies level, cost, combine count and
 * value into the jewel. It then rebuilds the main attribute as one base-add modifier with the
 * Jewel source. Stats are created lazily and configured for the item's class limit, or otherwise
 * for the owning character's career.
 */
using System;
using UnityEngine;

namespace GameSystem.ItemSystem
{
	public class Jewel : Item
	{
		private JewelType _jewelType;
		
		private ActorStatType _statType;
		
		private float _attributeValue;
		
		private int _upgradeCount;
		
		private int _jewelLevel;
		
		private int _upgradeCost;
		
		/// <summary>
		/// Built on the first access to Stats and kept afterwards, so a later change of owner or
		/// class does not reconfigure it.
		/// </summary>
		private EquipmentStats _stats;
		
		public Jewel()
		{
			Type = ItemType.Jewel;
		}
		
		public Jewel(int id) : base(id)
		{
			Type = ItemType.Jewel;
			this.InitByPrototype(id);
		}
		
		public JewelType jewelType
		{
			get
			{
				return _jewelType;
			}
			set
			{
				_jewelType = value;
			}
		}
		
		public ActorStatType StatType
		{
			get
			{
				return _statType;
			}
			set
			{
				_statType = value;
			}
		}
		
		public ActorAttribute MainAttribute
		{
			get
			{
				// The stat named by the config's type; it is created in Stats if absent.
				return Stats.CreateOrGetAttribute(StatType);
			}
		}
		
		public int UpgradeCount
		{
			get
			{
				return _upgradeCount;
			}
			set
			{
				_upgradeCount = value;
			}
		}
		
		public int JewelLevel
		{
			get
			{
				return _jewelLevel;
			}
			set
			{
				_jewelLevel = value;
			}
		}
		
		public int UpgradeCost
		{
			get
			{
				return _upgradeCost;
			}
			set
			{
				_upgradeCost = value;
			}
		}
		
		public float AttributeValue
		{
			get
			{
				return _attributeValue;
			}
			set
			{
				_attributeValue = value;
			}
		}
		
		public EquipmentStats Stats
		{
			get
			{
				if (_stats == null)
				{
					_stats = new EquipmentStats(base.Owner);
					CharacterClassType classLimit = ClassLimit;
					if (classLimit != CharacterClassType.Invalid)
					{
						_stats.ConfigurateStats((int)classLimit);
					}
					else
					{
						// An owner id of 0 falls back to the local player's UID; if there is no
						// character info for the id, the stats stay unconfigured.
						int num = OwnerID;
						if (num == 0)
						{
							num = PlayerManager.Instance.PlayerUID;
						}
						if (DataStorage.Instance.dict_character_info.ContainsKey(num))
						{
							character_info character_info = DataStorage.Instance.dict_character_info[num];
							int career = character_info.career;
							_stats.ConfigurateStats(career);
						}
					}
				}
				return _stats;
			}
		}
		
		public void InitByPrototype(int id)
		{
			if (!PrototypeStorage.Instance.dict_jewel_config.ContainsKey(id))
			{
				Debug.LogError("PrototypeError: Jewel config not found! id = " + id);
				return;
			}
			jewel_config jewel_config = PrototypeStorage.Instance.dict_jewel_config[id];
			StatType = (ActorStatType)jewel_config.type;
			JewelLevel = jewel_config.level;
			UpgradeCost = jewel_config.gold;
			AttributeValue = jewel_config.num;
			UpgradeCount = jewel_config.combine;
			ActorAttribute actorAttribute = Stats.CreateOrGetAttribute(StatType);
			// Clearing first makes a repeated initialisation replace the jewel's modifier instead
			// of stacking another one.
			actorAttribute.ClearModifier();
			StatModifier statModifier = StatModifier.CreateInstance(StatModifierType.StatModifierBaseAdd, AttributeValue);
			statModifier.Source = StatModifierSource.Jewel;
			actorAttribute.AddModifier(statModifier);
			actorAttribute.UpdateModifiers();
		}
		
		public override void UpdateByStorageData(item_info info)
		{
			// Base data is applied first; a missing config logs an error and leaves the attribute
			// as it was.
			base.UpdateByStorageData(info);
			int item_id = info.item_id;
			if (!PrototypeStorage.Instance.dict_jewel_config.ContainsKey(item_id))
			{
				Debug.LogError("PrototypeError: Jewel Config not found! Id = " + item_id);
				return;
			}
			this.InitByPrototype(info.item_id);
		}
	}
}
