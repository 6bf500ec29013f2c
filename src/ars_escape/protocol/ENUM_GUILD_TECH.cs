/*
 * Names six guild tech kinds numbered 1 to 6; each name repeats GUILD_TECH after the enum prefix,
 * and 0 matches no member.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	public enum ENUM_GUILD_TECH : int
	{
		ENUM_GUILD_TECH_GUILD_TECH_PRAY_CONTRIBUTION = 1,
		ENUM_GUILD_TECH_GUILD_TECH_PRAY_COUNT = 2,
		ENUM_GUILD_TECH_GUILD_TECH_TRAIN_EXP = 3,
		ENUM_GUILD_TECH_GUILD_TECH_STAGE_PROGRESS = 4,
		ENUM_GUILD_TECH_GUILD_TECH_DONATE_COUNT = 5,
		ENUM_GUILD_TECH_GUILD_TECH_SHOP_DISCOUNT = 6,
	}
}
