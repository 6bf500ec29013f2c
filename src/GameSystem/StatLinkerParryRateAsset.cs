using UnityEngine;

namespace GameSystem {
	/// <summary>
	/// Stat linker parry rate asset.
	/// </summary>
	public class StatLinkerParryRateAsset : StatLinkerLevelParamAsset {
		
		public StatLinkerParryRateAsset() {
		
		}
		/// <summary>
		/// Same pattern as the other level-based linkers: both the linked stat and the level stat
		/// must resolve or null is returned.
		/// </summary>
		public override ActorStatLinker CreateLinker(ActorStatsCollection stats) {
			LinkerType = ActorStatLinkerType.ParryRate;

			ActorStat linkStat = stats.CreateOrGetStat(LinkStat);
			ActorStat levelStat = stats.CreateOrGetStat(LevelParam);
			if(linkStat == null || levelStat == null)
			{
				return null;
			}
			ActorStatLinkerParryRate strLinker = ObjectPool<ActorStatLinkerParryRate>.Instance.GetObjectFromPool();
			strLinker.Stat = linkStat;
			strLinker.LevelParam = levelStat;
			strLinker.ParentCollection = stats;
			// Binding happens last so the pooled linker sees all of its references.
			strLinker.BindEvents();
			return strLinker;
		}
	}
}
