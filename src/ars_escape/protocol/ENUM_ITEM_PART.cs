/*
 * Merges both slot sets into one int-backed enum: 1 to 8 equal ENUM_EQUIP_PART and 11 to 201 equal
 * ENUM_DRESS_PART, so an int cast from either enum lands on the member with the same suffix.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	public enum ENUM_ITEM_PART : int
	{
		ENUM_ITEM_PART_WEAPON = 1,
		ENUM_ITEM_PART_HEAD = 2,
		ENUM_ITEM_PART_CLOTH = 3,
		ENUM_ITEM_PART_TROUSERS = 4,
		ENUM_ITEM_PART_SHOES = 5,
		ENUM_ITEM_PART_RING = 6,
		ENUM_ITEM_PART_NECKLACE = 7,
		ENUM_ITEM_PART_WING = 8,
		ENUM_ITEM_PART_HEAD_PART = 11,
		ENUM_ITEM_PART_WEAPON_ATTACH = 12,
		ENUM_ITEM_PART_BODY_PART = 13,
		ENUM_ITEM_PART_BACK_ATTACH = 14,
		ENUM_ITEM_PART_TAIL_ATTACH = 15,
		ENUM_ITEM_PART_AURA_ATTACH = 16,
		ENUM_ITEM_PART_TRANSFORM = 21,
		ENUM_ITEM_PART_AVATAR_ICON = 101,
		ENUM_ITEM_PART_GUILD_ICON = 201,
	}
}
