/*
 * Names seven guild modules numbered 1 to 7 with no gaps; 0 is the default value yet names no
 * module.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	public enum ENUM_GUILD_MODULE : int
	{
		ENUM_GUILD_MODULE_GUILD_PRAY = 1,
		ENUM_GUILD_MODULE_GUILD_TECH = 2,
		ENUM_GUILD_MODULE_GUILD_SHOP = 3,
		ENUM_GUILD_MODULE_GUILD_STAGE = 4,
		ENUM_GUILD_MODULE_GUILD_DONATE = 5,
		ENUM_GUILD_MODULE_GUILD_TRAIN = 6,
		ENUM_GUILD_MODULE_GUILD_FIGHT = 7,
	}
}
