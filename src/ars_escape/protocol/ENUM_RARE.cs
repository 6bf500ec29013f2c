/*
 * Five rarity grades named by colour, numbered 1 to 5; 0 matches none.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	public enum ENUM_RARE : int
	{
		ENUM_RARE_WHITE = 1,
		ENUM_RARE_GREEN = 2,
		ENUM_RARE_BLUE = 3,
		ENUM_RARE_PURPLE = 4,
		ENUM_RARE_ORANGE = 5,
	}
}
