using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	/// <summary>
	/// Currency ids in award strings, the same numbers as EnumShort: arena coins 6 (the arena shows them with its icon), arena ladder score 116.
	/// </summary>
	public enum ENUM_CURRENCY_TYPE : int
	{
		ENUM_CURRENCY_TYPE_COIN = 6,
		ENUM_CURRENCY_TYPE_LADDER = 116,
	}
}
