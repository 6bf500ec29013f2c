/*
 * Builds a pooled skill-hit-rate linker from a linked stat and a level-parameter stat. It returns
 * null when either one is missing.
 */
using UnityEngine;

namespace GameSystem {
	/// <summary>
	/// Stat linker skill hit rate asset.
	/// </summary>
	public class StatLinkerSkillHitRateAsset : StatLinkerLevelParamAsset {
		
		public StatLinkerSkillHitRateAsset() {
		
		}
		/// <summary>
		/// Creates the linker.
		/// </summary>
		/// <returns>The linker.</returns>
		/// <param name="stats">Stats.</param>
		public override ActorStatLinker CreateLinker(ActorStatsCollection stats) {
			LinkerType = ActorStatLinkerType.SkillHitRate;
			
			// A zero enum value is replaced by a default and stored on the asset, so this happens
			// once per asset.
			if ((int)LevelParam == 0){
				LevelParam = ActorStatType.LevelParam;
			}
			if ((int)LinkStat == 0){
				LinkStat = ActorStatType.SkillHitPower;
			}
			
			ActorStat linkStat = stats.CreateOrGetStat(LinkStat);
			ActorStat levelStat = stats.CreateOrGetStat(LevelParam);
			if(linkStat == null || levelStat == null)
			{
				return null;
			}
			// Filled in completely before BindEvents is called.
			ActorStatLinkerSkillHitRate linker = ObjectPool<ActorStatLinkerSkillHitRate>.Instance.GetObjectFromPool();
			linker.Stat = linkStat;
			linker.LevelParam = levelStat;
			linker.ParentCollection = stats;
			linker.BindEvents();
			return linker;
		}
	}
}
