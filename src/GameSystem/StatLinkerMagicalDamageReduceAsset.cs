/*
 * Builds a pooled magical-damage-reduction linker for a stat collection. It gets or creates the
 * linked stat and the level-parameter stat, returns null if either is missing, and binds events
 * once all fields are set.
 */
using UnityEngine;

namespace GameSystem {
	/// <summary>
	/// Stat linker magical damage reduce asset.
	/// 
	/// 法术伤害减免属性连接器（2018.1.29）
	/// </summary>
	public class StatLinkerMagicalDamageReduceAsset : StatLinkerLevelParamAsset {
		
		public StatLinkerMagicalDamageReduceAsset() {
		
		}
		public override ActorStatLinker CreateLinker(ActorStatsCollection stats) {
			// Stored on the asset itself on each call.
			LinkerType = ActorStatLinkerType.MagicalDamageReduce;

			ActorStat linkStat = stats.CreateOrGetStat(LinkStat);
			ActorStat levelStat = stats.CreateOrGetStat(LevelParam);
			if(linkStat == null || levelStat == null)
			{
				return null;
			}
			ActorStatLinkerMagicDamageReduce linker = ObjectPool<ActorStatLinkerMagicDamageReduce>.Instance.GetObjectFromPool();
			linker.Stat = linkStat;
			linker.LevelParam = levelStat;
			linker.ParentCollection = stats;
			linker.BindEvents();
			return linker;
		}
	}
}
