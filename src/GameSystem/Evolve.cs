/*
 * One step in a character's evolve chain, either a profession or a rebirth. It holds display data,
 * an optional upgrade quest and a link to the following step. Chains are walked through
 * NextEvolve, and Release frees the quest and cuts that link.
 */
namespace GameSystem
{
	using UnityEngine;
	public class Evolve
	{
		private int _id;
		private string _name;
		private CharacterClassType _charaClassType;
		private Sprite _icon;
		private string _iconName;
		private int _rebirthLevel;
		private GameObject _prefab;
		private Quest _quest;
		private string _description;
		private Evolve _nextEvolve;

		public int Id { get { return _id; } set { _id = value; } }
		public string Name { get { return _name; } set { _name = value; } }
		public CharacterClassType CharaClass { get { return _charaClassType; } set { _charaClassType = value; } }

		public virtual int RebirthLevel
		{
			get { return _rebirthLevel; }
			set
			{
				if (_rebirthLevel != value)
				{
					_rebirthLevel = value;
				}
			}
		}
		public Evolve NextEvolve { get { return _nextEvolve; } set { _nextEvolve = value; } }
		/// <summary>
		/// A null icon reads back as the asset manager's dummy icon, so callers get the dummy
		/// rather than null.
		/// </summary>
		public Sprite Icon { get { return _icon == null ? Utility.AssetManager.Instance.DummyIcon : _icon; } set { _icon = value; } }
		public string IconName { get { return _iconName; } set { _iconName = value; } }
		public GameObject Prefab { get { return _prefab; } set { _prefab = value; } }
		public Quest UpgradeQuest { get { return _quest; } set { _quest = value; } }
		public string Description { get { return _description; } set { _description = value; } }

		public virtual void ClearCallbacks()
		{
		}

		public virtual void Reset()
		{
			Id = 0;
			Name = string.Empty;
			Icon = null;
			RebirthLevel = 0;
			UpgradeQuest = null;
			NextEvolve = null;
			Prefab = null;
			Description = string.Empty;
		}

		/// <summary>
		/// A shallow copy: the quest, prefab and next step are shared with the source. Icon is read
		/// through its getter, so a source without an icon passes on the dummy icon.
		/// </summary>
		public virtual void CopyFrom(Evolve evolve)
		{
			Id = evolve.Id;
			Name = evolve.Name;
			Icon = evolve.Icon;
			IconName = evolve.IconName;
			RebirthLevel = evolve.RebirthLevel;
			Prefab = evolve.Prefab;
			Description = evolve.Description;
			CharaClass = evolve.CharaClass;
			UpgradeQuest = evolve.UpgradeQuest;
			NextEvolve = evolve.NextEvolve;
		}

		/// <summary>
		/// Releases only this step's own quest; the next step is unlinked but not released.
		/// </summary>
		public virtual void Release()
		{
			if (UpgradeQuest != null)
			{
				UpgradeQuest.Release();
				UpgradeQuest = null;
			}

			NextEvolve = null;
		}
	}
}
