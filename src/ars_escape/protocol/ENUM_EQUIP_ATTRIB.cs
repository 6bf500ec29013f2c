/*
 * Names equipment attributes with sparse int codes; NONE is 0 and so also the default value, while
 * skipped numbers such as 2 to 6 or 11 name nothing.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	public enum ENUM_EQUIP_ATTRIB : int
	{
		ENUM_EQUIP_ATTRIB_NONE = 0,
		ENUM_EQUIP_ATTRIB_HEALTH = 1,
		ENUM_EQUIP_ATTRIB_ATTACK_POWER = 7,
		ENUM_EQUIP_ATTRIB_SPELL_POWER = 8,
		ENUM_EQUIP_ATTRIB_ARMOR_CLASS = 9,
		ENUM_EQUIP_ATTRIB_MAGICAL_DEFENSE = 10,
		ENUM_EQUIP_ATTRIB_HIT_RATE = 12,
		ENUM_EQUIP_ATTRIB_CRITICAL_HIT_POWER = 20,
		ENUM_EQUIP_ATTRIB_DODGE_POWER = 22,
	}
}
