/*
 * Names six kinds of search result numbered 1 to 6; default 0 matches no member, so an unset value
 * names no kind.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	public enum ENUM_SEARCH_RESULT : int
	{
		ENUM_SEARCH_RESULT_FRIEND_RECOMMENDED = 1,
		ENUM_SEARCH_RESULT_FRIEND_SEARCH = 2,
		ENUM_SEARCH_RESULT_ROB_TARGET = 3,
		ENUM_SEARCH_RESULT_RECOMMENDED_HELP = 4,
		ENUM_SEARCH_RESULT_ARENA_TARGET = 5,
		ENUM_SEARCH_RESULT_GUILD_MEMBER = 6,
	}
}
