/*
 * Stage subclass that only tags itself with the rob stage type.
 */
using UnityEngine;

namespace GameSystem
{
	public class RobStage : Stage
	{

		public RobStage(StageAsset asset) : base(asset)
		{
			stageType = StageType.RobStage;
		}
		
	}
}
