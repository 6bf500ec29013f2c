using UnityEngine;

namespace GameSystem {
	/// <summary>
	/// Stat linker power asset.
	/// </summary>
	public class StatLinkerPowerAsset : StatLinkerAsset {
		
		public StatLinkerPowerAsset() {}
		/// <summary>
		/// Unlike the level-based linkers, this one needs only the linked stat plus one float
		/// parameter.
		/// </summary>
		public override ActorStatLinker CreateLinker(ActorStatsCollection stats) {
			LinkerType = ActorStatLinkerType.Power;
			
			ActorStat linkStat = stats.CreateOrGetStat(LinkStat);
			if(linkStat == null)
			{
				return null;
			}
			ActorStatLinkerPower strLinker = ObjectPool<ActorStatLinkerPower>.Instance.GetObjectFromPool();
			strLinker.Stat = linkStat;
			strLinker.ParentCollection = stats;
			// Parameter 0 of the asset supplies the power factor; it is narrowed to float.
			strLinker.Power = (float)GetParamFloat(0);
			strLinker.BindEvents();
			return strLinker;
		}
	}
}
