using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	/// <summary>
	/// Bag size condition numbers: the equipment bag's size is the bag slot count (ENUM_CONDITION_BAG_SLOT).
	/// </summary>
	public enum ENUM_BAG_TYPE : int
	{
		ENUM_BAG_TYPE_EQUIPMENT = 301,
	}
}
