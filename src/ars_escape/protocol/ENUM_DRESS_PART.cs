/*
 * Names dress slots as int values in separated groups: 11 to 16, then 21, 101 and 201; numbers
 * between them, and 0, match no member.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;


namespace ars_escape.protocol
{
	public enum ENUM_DRESS_PART : int
	{
		ENUM_DRESS_PART_HEAD_PART = 11,
		ENUM_DRESS_PART_WEAPON_ATTACH = 12,
		ENUM_DRESS_PART_BODY_PART = 13,
		ENUM_DRESS_PART_BACK_ATTACH = 14,
		ENUM_DRESS_PART_TAIL_ATTACH = 15,
		ENUM_DRESS_PART_AURA_ATTACH = 16,
		ENUM_DRESS_PART_TRANSFORM = 21,
		ENUM_DRESS_PART_AVATAR_ICON = 101,
		ENUM_DRESS_PART_GUILD_ICON = 201,
	}
}
