/*
 * Holds display data for an item quality; setting QualityType to a new value copies the id, name,
 * icon and color from the matching ItemQualityDatabase asset.
 */
using UnityEngine;

namespace GameSystem.ItemSystem
{
	public class ItemQuality : IQuality
	{
		[SerializeField]
		private int _id;
		
		[SerializeField]
		private string _name;
		
		[SerializeField]
		private ItemQualityType _qualityType;
		
		[SerializeField]
		private Sprite _icon;
		
		[SerializeField]
		private Color _color;

		/// <summary>
		/// Not serialized and not set by InitWithAsset; it changes only through MeltingCost.
		/// </summary>
		private int _meltingCost;
		
		public ItemQuality()
		{
		}
		
		public int Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}
		
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}
		
		public Sprite Icon
		{
			get
			{
				// An unset icon falls back to the asset manager's dummy icon.
				if (_icon == null)
				{
					return Utility.AssetManager.Instance.DummyIcon;
				}
				return _icon;
			}
			set
			{
				_icon = value;
			}
		}
		
		public Color color
		{
			get
			{
				return _color;
			}
			set
			{
				_color = value;
			}
		}
		
		public ItemQualityType QualityType
		{
			get
			{
				return _qualityType;
			}
			set
			{
				if (_qualityType != value)
				{
					_qualityType = value;
					// If no asset has this quality's id, only the type changes and the other
					// fields keep their old values.
					ItemQualityAsset byQuality = ItemQualityDatabase.Instance.GetByQuality(value);
					if (byQuality != null)
					{
						InitWithAsset(byQuality);
					}
				}
			}
		}
		
		public int MeltingCost
		{
			get
			{
				return _meltingCost;
			}
			set
			{
				_meltingCost = value;
			}
		}
		
		public void InitWithAsset(ItemQualityAsset asset)
		{
			Id = asset.Id;
			Name = asset.Name;
			Icon = asset.Icon;
			color = asset.color;
			// Writes the field directly rather than through QualityType, so the setter's database
			// lookup does not run again.
			_qualityType = (ItemQualityType)asset.Id;
		}
	}
}
