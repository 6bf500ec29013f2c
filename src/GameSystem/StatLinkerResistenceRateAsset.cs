/*
 * Builds a pooled resistance-rate linker from a linked stat and a level-parameter stat. It returns
 * null when either one is missing.
 */
using UnityEngine;

namespace GameSystem {
	/// <summary>
	/// Stat linker resistence rate asset.法术抵抗率连接器，负责法术抵抗率
	/// </summary>
	public class StatLinkerResistenceRateAsset : StatLinkerLevelParamAsset {
		
		public StatLinkerResistenceRateAsset() {
		
		}
		/// <summary>
		/// Creates the linker.
		/// </summary>
		/// <returns>The linker.</returns>
		/// <param name="stats">Stats.</param>
		public override ActorStatLinker CreateLinker(ActorStatsCollection stats) {
			LinkerType = ActorStatLinkerType.ResistenceRate;
			
			// A zero enum value is replaced by a default and written back to the asset, so later
			// calls start from the default.
			if ((int)LevelParam == 0){
				LevelParam = ActorStatType.LevelParam;
			}
			if ((int)LinkStat == 0){
				LinkStat = ActorStatType.ResistencePower;
			}
			
			ActorStat linkStat = stats.CreateOrGetStat(LinkStat);
			ActorStat levelStat = stats.CreateOrGetStat(LevelParam);
			if(linkStat == null || levelStat == null)
			{
				return null;
			}
			// The linker comes from a pool and gets all its fields before BindEvents.
			ActorStatLinkerResistenceRate linker = ObjectPool<ActorStatLinkerResistenceRate>.Instance.GetObjectFromPool();
			linker.Stat = linkStat;
			linker.LevelParam = levelStat;
			linker.ParentCollection = stats;
			linker.BindEvents();
			return linker;
		}
	}
}
