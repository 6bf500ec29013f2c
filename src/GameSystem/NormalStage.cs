/*
 * Single-player stage whose next stage is the normal-database stage one level up, e.g. 5 to 6.
 */
using UnityEngine;

namespace GameSystem
{
	public class NormalStage : Stage
	{
		public NormalStage(StageAsset asset) : base(asset)
		{
			stageType = StageType.SingleplayStage;
		}
		
		public override Stage GetNextStage()
		{
			return NormalStageDatabase.Instance.CreateStageByLevel(StageLevel + 1);
		}
		
	}
}
