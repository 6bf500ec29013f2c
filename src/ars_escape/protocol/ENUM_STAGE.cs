/*
 * Six stage kinds numbered 1 to 6; the default value 0 matches none.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	public enum ENUM_STAGE : int
	{
		ENUM_STAGE_NORMAL = 1,
		ENUM_STAGE_SKY_TOWER = 2,
		ENUM_STAGE_DEMON_SPACE = 3,
		ENUM_STAGE_ARENA = 4,
		ENUM_STAGE_ROB = 5,
		ENUM_STAGE_GUILD_STAGE = 6,
	}
}
