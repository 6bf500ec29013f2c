/*
 * Names nine int-backed damage kinds numbered 1 to 9; default(ENUM_DAMAGE_TYPE) is 0, which
 * matches no member, so an unset value names no kind.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	public enum ENUM_DAMAGE_TYPE : int
	{
		ENUM_DAMAGE_TYPE_PHYX = 1,
		ENUM_DAMAGE_TYPE_HEAL = 2,
		ENUM_DAMAGE_TYPE_ARCANE = 3,
		ENUM_DAMAGE_TYPE_FIRE = 4,
		ENUM_DAMAGE_TYPE_WATER = 5,
		ENUM_DAMAGE_TYPE_EARTH = 6,
		ENUM_DAMAGE_TYPE_LIGHTING = 7,
		ENUM_DAMAGE_TYPE_WIND = 8,
		ENUM_DAMAGE_TYPE_POISON = 9,
	}
}
