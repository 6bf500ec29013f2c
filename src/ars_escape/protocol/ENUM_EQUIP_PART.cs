/*
 * Names eight equipment slots numbered 1 to 8; ENUM_ITEM_PART reuses these same numbers for its
 * matching members.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	public enum ENUM_EQUIP_PART : int
	{
		ENUM_EQUIP_PART_WEAPON = 1,
		ENUM_EQUIP_PART_HEAD = 2,
		ENUM_EQUIP_PART_CLOTH = 3,
		ENUM_EQUIP_PART_TROUSERS = 4,
		ENUM_EQUIP_PART_SHOES = 5,
		ENUM_EQUIP_PART_RING = 6,
		ENUM_EQUIP_PART_NECKLACE = 7,
		ENUM_EQUIP_PART_WING = 8,
	}
}
