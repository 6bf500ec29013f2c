using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	/// <summary>
	/// System unlock ids for SystemUnlockManager.CheckUnlock, the numbers of ENUM_SYSTEM_UNLOCK where one matches; the rest (9001+) have no unlock and read as locked.
	/// </summary>
	public enum ENUM_SYSTEM_UNLOCK_LIST : int
	{
		ENUM_SYSTEM_UNLOCK_LIST_ACHIEVEMENT = 7,
		ENUM_SYSTEM_UNLOCK_LIST_CHAT = 44,
		ENUM_SYSTEM_UNLOCK_LIST_TUPO = 33,
		ENUM_SYSTEM_UNLOCK_LIST_EVOLVE = 25,
		ENUM_SYSTEM_UNLOCK_LIST_FUWEN = 16,
		ENUM_SYSTEM_UNLOCK_LIST_TOWER = 12,
		ENUM_SYSTEM_UNLOCK_LIST_SECRET = 11,
		ENUM_SYSTEM_UNLOCK_LIST_ACTIVITY = 9001,
		ENUM_SYSTEM_UNLOCK_LIST_LUOYIN = 9002,
		ENUM_SYSTEM_UNLOCK_LIST_PET_BOOK = 9003,
	}
}
