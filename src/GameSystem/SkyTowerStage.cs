/*
 * Stage subclass that only tags itself with the sky tower stage type.
 */
using UnityEngine;

namespace GameSystem
{
	public class SkyTowerStage : Stage
	{	
		public SkyTowerStage(StageAsset asset) : base(asset)
		{
			stageType = StageType.SkyTower;
		}
	}
}
