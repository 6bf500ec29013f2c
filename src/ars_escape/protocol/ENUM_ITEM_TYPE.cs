/*
 * Names item categories by int code, 0 to 11 in order and then 21 and 22; NONE is 0 and thus the
 * default.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	public enum ENUM_ITEM_TYPE : int
	{
		ENUM_ITEM_TYPE_NONE = 0,
		ENUM_ITEM_TYPE_EQUIP = 1,
		ENUM_ITEM_TYPE_JEWEL = 2,
		ENUM_ITEM_TYPE_MATERIAL = 3,
		ENUM_ITEM_TYPE_RECIPE = 4,
		ENUM_ITEM_TYPE_PET_SEGMENT = 5,
		ENUM_ITEM_TYPE_PET_FOOD = 6,
		ENUM_ITEM_TYPE_POTION = 7,
		ENUM_ITEM_TYPE_OTHER = 8,
		ENUM_ITEM_TYPE_CHEST = 9,
		ENUM_ITEM_TYPE_AVATAR = 10,
		// Suit enchant items (an enchant_config id as item_id), melted into suits.
		ENUM_ITEM_TYPE_MIX = 11,
		/// <summary>
		/// Numbering jumps from 11 to 21 here; codes 12 to 20 match no member.
		/// </summary>
		ENUM_ITEM_TYPE_RUNE = 21,
		ENUM_ITEM_TYPE_SKILL = 22,
	}
}
