/*
 * Defines the quality asset, an icon and a color on top of the base database asset, and the
 * database that holds these assets. Instance loads the database synchronously from
 * Resources/Databases on first use. LoadDatabase loads it in the background instead, and its
 * completion callback replaces the cached instance.
 */
using System;
using UnityEngine;

namespace GameSystem.ItemSystem
{
	[Serializable]
	public class ItemQualityAsset : BaseDatabaseAsset
	{
		[SerializeField]
		private Sprite _icon;
		
		[SerializeField]
		private Color _color;
		
		public ItemQualityAsset()
		{
		}
		
		public Sprite Icon
		{
			get
			{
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
	}
	
	public class ItemQualityDatabase : BaseDatabase<ItemQualityAsset>
	{
		private const string DatabasePath = "Resources/Databases/";
		
		private const string DatabaseName = "ItemQualityDatabase.asset";
		
		private static ItemQualityDatabase _instance;
		
		public static ItemQualityDatabase Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = AbstractDatabase<ItemQualityAsset>.GetDatabase<ItemQualityDatabase>("Resources/Databases/", "ItemQualityDatabase.asset");
				}
				return _instance;
			}
		}
		
		public ItemQualityAsset GetByQuality(ItemQualityType quality)
		{
			ItemQualityAsset itemQualityAsset = null;
			// Linear search that compares each asset's Id with the enum's integer value and
			// returns the first match, or null.
			for (int i = 0; i < base.Objects.Count; i++)
			{
				itemQualityAsset = base.Objects[i];
				if (itemQualityAsset.Id == (int)quality)
				{
					return itemQualityAsset;
				}
			}
			return null;
		}
		
		public static AssetLoadOp LoadDatabase()
		{
			string databasePath = "Resources/Databases/";
			string databaseName = "ItemQualityDatabase.asset";
			// Progress reports are ignored; on completion the loaded object becomes the shared
			// instance.
			return AbstractDatabase<ItemQualityAsset>.LoadDatabaseAsync<ItemQualityDatabase>(databasePath, databaseName, new EventHandler<AssetLoadProgressEventArgs>(ItemQualityDatabase.LoadDatabaseProgressCallback), new EventHandler<AssetLoadCompleteEventArgs>(ItemQualityDatabase.LoadDatabaseCompleteCallback));
		}
		
		private static void LoadDatabaseProgressCallback(object sender, AssetLoadProgressEventArgs arg)
		{
		}
		
		private static void LoadDatabaseCompleteCallback(object sender, AssetLoadCompleteEventArgs arg)
		{
			// Overwrites any instance that Instance may already have loaded synchronously.
			ItemQualityDatabase._instance = (ItemQualityDatabase)((BaseDatabase<ItemQualityAsset>)arg.Obj);
		}
	}
}
