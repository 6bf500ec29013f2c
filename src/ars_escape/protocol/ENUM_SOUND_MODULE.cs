/*
 * Names seven sound modules numbered 1 to 7 with no gaps; the default value 0 matches no module.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	public enum ENUM_SOUND_MODULE : int
	{
		ENUM_SOUND_MODULE_SOUND_BGM = 1,
		ENUM_SOUND_MODULE_SOUND_WARRIOR = 2,
		ENUM_SOUND_MODULE_SOUND_MAGE = 3,
		ENUM_SOUND_MODULE_SOUND_ROUGE = 4,
		ENUM_SOUND_MODULE_SOUND_MONSTER = 5,
		ENUM_SOUND_MODULE_SOUND_BATTLE = 6,
		ENUM_SOUND_MODULE_SOUND_UI = 7,
	}
}
