/*
 * Database asset that describes a profession: its class, its profession and rebirth levels,
 * display data and the limits a player must meet. It can be copied from another asset or filled
 * from a profession_config prototype. Filling from a prototype produces exactly one limit.
 */
namespace GameSystem
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	[Serializable]
	public class ProfessionAsset : BaseDatabaseAsset
	{
		private const int EquipSlotConditionId = 2001;

		[SerializeField]
		private CharacterClassType _charaClass;
		[SerializeField]
		private int _professionLevel;
		[SerializeField]
		private int _rebirthLevel;
		[SerializeField]
		private Sprite _icon;
		[SerializeField]
		private string _iconName;
		[SerializeField]
		private GameObject _model;
		[SerializeField]
		private string _description;
		[SerializeField]
		private List<ProfessionLimit> _limits;

		public CharacterClassType CharaClass { get { return _charaClass; } set { _charaClass = value; } }
		public int ProfessionLevel { get { return _professionLevel; } set { _professionLevel = value; } }
		public int RebirthLevel { get { return _rebirthLevel; } set { _rebirthLevel = value; } }
		public Sprite Icon { get { return _icon; } set { _icon = value; } }
		public string IconName { get { return _iconName; } set { _iconName = value; } }
		public GameObject Model { get { return _model; } set { _model = value; } }
		/// <summary>
		/// Created on first read, so Limits is never null.
		/// </summary>
		public List<ProfessionLimit> Limits { get { return _limits == null ? _limits = new List<ProfessionLimit>() : _limits; } }
		public string Description { get { return _description; } set { _description = value; } }

		/// <summary>
		/// The asset must be a ProfessionAsset, or the cast throws. Limits are copied entry by
		/// entry into new objects, so the two assets never share limit instances. The icon is read
		/// from the backing field rather than the property.
		/// </summary>
		public override void CopyFrom(BaseDatabaseAsset asset)
		{
			base.CopyFrom(asset);

			ProfessionAsset professionAsset = (ProfessionAsset)asset;
			CharaClass = professionAsset.CharaClass;
			ProfessionLevel = professionAsset.ProfessionLevel;
			RebirthLevel = professionAsset.RebirthLevel;
			Description = professionAsset.Description;
			Icon = professionAsset._icon;
			IconName = professionAsset.IconName;
			Model = professionAsset.Model;
			Limits.Clear();
			foreach (ProfessionLimit limit in professionAsset.Limits)
			{
				ProfessionLimit tmpLimit = new ProfessionLimit();
				tmpLimit.PlayerLevel = limit.PlayerLevel;
				tmpLimit.RebirthLevel = limit.RebirthLevel;
				tmpLimit.EquipmentSlotLevel = limit.EquipmentSlotLevel;
				Limits.Add(tmpLimit);
			}
		}

		public void UpdateByPrototype(profession_config config)
		{
			Id = config.id;
			Name = config.name;
			Description = config.description;
			CharaClass = (CharacterClassType)config.career;
			IconName = config.icon;

			Limits.Clear();
			ProfessionLimit tmpLimit = new ProfessionLimit();

			tmpLimit.PlayerLevel = config.minlevel;
			tmpLimit.RebirthLevel = config.reborn;
			// Only conditions whose id equals EquipSlotConditionId are used here; if several
			// match, the last one's value wins.
			List<condition> conditions = DataParserHelper.getConditionsFromString(config.condition);
			foreach (condition cond in conditions)
			{
				if (cond.id == EquipSlotConditionId)
				{
					tmpLimit.EquipmentSlotLevel = (int)cond.value;
				}
			}

			Limits.Add(tmpLimit);

			// The profession level is the last two decimal digits minus one; for example, 1203
			// gives 2.
			ProfessionLevel = config.profession_id % 100 - 1;
			RebirthLevel = config.reborn;
		}
	}
}
