/*
 * Builds a pooled parry-rate linker from the collection's linked stat and level-parameter stat. It
 * returns null when either stat is missing and binds events only after the stats and collection
 * are assigned.
 */
using UnityEngine;

namespace GameSystem {
	/// <summary>
	/// Stat linker parry rate asset.
	/// </summary>
	public class StatLinkerParryRateAsset : StatLinkerLevelParamAsset {
		
		public StatLinkerParryRateAsset() {
		
		}
		public override ActorStatLinker CreateLinker(ActorStatsCollection stats) {
			LinkerType = ActorStatLinkerType.ParryRate;

			ActorStat linkStat = stats.CreateOrGetStat(LinkStat);
			ActorStat levelStat = stats.CreateOrGetStat(LevelParam);
			if(linkStat == null || levelStat == null)
			{
				return null;
			}
			ActorStatLinkerParryRate linker = ObjectPool<ActorStatLinkerParryRate>.Instance.GetObjectFromPool();
			linker.Stat = linkStat;
			linker.LevelParam = levelStat;
			linker.ParentCollection = stats;
			linker.BindEvents();
			return linker;
		}
	}
}
