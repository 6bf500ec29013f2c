using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	/// <summary>
	/// dailyrefresh_config modules, the daily counter numbers of ENUM_DAILY_LIMIT.
	/// </summary>
	public enum ENUM_DAILY_REFRESH : int
	{
		ENUM_DAILY_REFRESH_GUILD_STAGE = 1012,
	}
}
