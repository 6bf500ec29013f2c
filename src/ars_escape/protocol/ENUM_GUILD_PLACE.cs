using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	/// <summary>
	/// Guild member places, the weights of ENUM_GUILDMEMBER_PLACE; the deputy is the co-leader.
	/// </summary>
	public enum ENUM_GUILD_PLACE : int
	{
		ENUM_GUILD_PLACE_DEPUTY = 5,
	}
}
