/*
 * Three guild pray kinds numbered 1 to 3; the default 0 matches none.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	public enum ENUM_GUILD_PRAY : int
	{
		ENUM_GUILD_PRAY_GOLD_PRAY = 1,
		ENUM_GUILD_PRAY_DIAMOND_PRAY = 2,
		ENUM_GUILD_PRAY_HUGE_DIAMOND_PRAY = 3,
	}
}
