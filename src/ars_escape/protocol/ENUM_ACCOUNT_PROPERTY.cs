using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	/// <summary>
	/// Condition numbers read through DataGetHelper.GetConditionValue. Those with an ENUM_CONDITION counterpart carry its number (CAREER is compared with a profession and CHARACTER_ID with a career, so they read 104 and 103); the others have none and sit at 9001+, which reads -1 (unknown).
	/// </summary>
	public enum ENUM_ACCOUNT_PROPERTY : int
	{
		ENUM_ACCOUNT_PROPERTY_ACCOUNT_LEVEL = 113,
		ENUM_ACCOUNT_PROPERTY_ACCOUNT_REBORN = 105,
		ENUM_ACCOUNT_PROPERTY_ACCOUNT_CAREER = 104,
		ENUM_ACCOUNT_PROPERTY_ACCOUNT_CHARACTER_ID = 103,
		ENUM_ACCOUNT_PROPERTY_ACCOUNT_HEROMODE_MAX_STAGE = 107,
		ENUM_ACCOUNT_PROPERTY_CHEST_NUM = 304,
		ENUM_ACCOUNT_PROPERTY_SENT_ONLINE_AWARD = 9001,
		ENUM_ACCOUNT_PROPERTY_SENT_NEW_PLAYER_AWARD = 9002,
		ENUM_ACCOUNT_PROPERTY_TEMP_TASK_OPENING = 9003,
		ENUM_ACCOUNT_PROPERTY_LUOYIN_BATTLES = 9004,
		ENUM_ACCOUNT_PROPERTY_GUILD_SIGN_IN = 9005,
	}
}
