/*
 * Stage subclass that only tags itself as a guild raid stage.
 */
using UnityEngine;

namespace GameSystem
{
	public class GuildRaidStage : Stage
	{	
		public GuildRaidStage(StageAsset asset) : base(asset)
		{
			stageType = StageType.GuildRaidStage;
		}
	}
}
