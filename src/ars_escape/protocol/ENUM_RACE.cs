/*
 * Names seven races numbered 1 to 7 with no gaps; the default 0 matches no race.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	public enum ENUM_RACE : int
	{
		ENUM_RACE_DEMON = 1,
		ENUM_RACE_DRAGON = 2,
		ENUM_RACE_PLANTS = 3,
		ENUM_RACE_ANIMAL = 4,
		ENUM_RACE_UNDEAD = 5,
		ENUM_RACE_HUMAN = 6,
		ENUM_RACE_ELEMENTS = 7,
	}
}
