/*
 * Guild member places valued 10, 5, 3, 1 and 0, listed in descending order; MEMBER_NONE is the
 * default 0.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	public enum ENUM_GUILDMEMBER_PLACE : int
	{
		ENUM_GUILDMEMBER_PLACE_LEADER = 10,
		ENUM_GUILDMEMBER_PLACE_COLEADER = 5,
		ENUM_GUILDMEMBER_PLACE_EPIC = 3,
		ENUM_GUILDMEMBER_PLACE_MEMBER = 1,
		ENUM_GUILDMEMBER_PLACE_MEMBER_NONE = 0,
	}
}
