/*
 * Serves stat-type assets from one shared database instance. Instance loads it synchronously on
 * first access, while LoadDatabase loads it asynchronously and the completion callback stores the
 * result as the instance. Lookups can return all assets of one level, the display name of a type,
 * or a cached list of types ordered for display.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace GameSystem {
	/// <summary>
	/// Stats database. Load/Unload.
	/// </summary>
	public class ActorStatTypeDatabase : BaseDatabase<ActorStatTypeAsset> {
		private const string DatabasePath = "Resources/Databases/";
		private const string DatabaseName = "StatTypeDatabase.asset";
		
		private static ActorStatTypeDatabase _instance;
		
		private List<ActorStatType> _displayTypes;
		
		public List<ActorStatType> SortedDisplayStatTypes {
			get {
				if(_displayTypes == null) {
					_displayTypes = new List<ActorStatType>();	
				}
				// The list is built only while empty. If no asset has a positive DisplayOrder, it
				// is rebuilt on every access.
				if(_displayTypes.Count == 0) {
					var statInfoAssets = Objects.OrderBy(o => o.DisplayOrder).ToList();
					for(int i =0;i<statInfoAssets.Count;++i) {
						if(statInfoAssets[i].DisplayOrder > 0) {
							// The asset's Id is cast straight to ActorStatType.
							_displayTypes.Add((ActorStatType)statInfoAssets[i].Id);
						}
					}
				}
				return _displayTypes;
			}
		}
		
		public static ActorStatTypeDatabase Instance {
			get {
				// The first access loads synchronously unless LoadDatabase has already completed.
				if(_instance == null) {
					_instance = GetDatabase<ActorStatTypeDatabase>(DatabasePath, DatabaseName);
				}
				return _instance;
			}
		}

		public List<ActorStatTypeAsset> GetAssetsByLevel(int level) {
			List<ActorStatTypeAsset> result = new List<ActorStatTypeAsset>();
			for(int i = 0; i < Count; ++i) {
				ActorStatTypeAsset asset = GetAtIndex(i);
				if(asset.StatLevel == level) {
					result.Add(asset);
				}
			}
			return result;
		}
		
		public string GetStatDisplayName(ActorStatType type) {
			if(type == ActorStatType.None) {
				return "None";
			}
			// Assumes the asset for enum value n is stored at index n-1, so type 3 reads index 2.
			ActorStatTypeAsset statTypeAsset = GetAtIndex((int)type - 1);
			return statTypeAsset.DisplayName;
		}
		#region Static Loading Methods
		public static AssetLoadOp LoadDatabase() {
			return LoadDatabaseAsync<ActorStatTypeDatabase>(DatabasePath, DatabaseName, LoadDatabaseProgressCallback, LoadDatabaseCompleteCallback); 
		}

		private static void LoadDatabaseProgressCallback(object sender, AssetLoadProgressEventArgs arg) {
        }

		private static void LoadDatabaseCompleteCallback(object sender, AssetLoadCompleteEventArgs arg) {
			// Overwrites any instance loaded earlier through Instance.
			_instance = (ActorStatTypeDatabase)arg.Obj;
        }
		#endregion
	}
}
