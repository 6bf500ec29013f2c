/*
 * Builds a pooled power linker on one linked stat. The power comes from the asset's first float
 * parameter, and it returns null if the stat cannot be got.
 */
using UnityEngine;

namespace GameSystem {
	/// <summary>
	/// Stat linker power asset.
	/// </summary>
	public class StatLinkerPowerAsset : StatLinkerAsset {
		
		public StatLinkerPowerAsset() {}
		public override ActorStatLinker CreateLinker(ActorStatsCollection stats) {
			LinkerType = ActorStatLinkerType.Power;
			
			ActorStat linkStat = stats.CreateOrGetStat(LinkStat);
			if(linkStat == null)
			{
				return null;
			}
			ActorStatLinkerPower linker = ObjectPool<ActorStatLinkerPower>.Instance.GetObjectFromPool();
			linker.Stat = linkStat;
			linker.ParentCollection = stats;
			// Set before BindEvents so the bound linker already has its power.
			linker.Power = GetParamFloat(0);
			linker.BindEvents();
			return linker;
		}
	}
}
