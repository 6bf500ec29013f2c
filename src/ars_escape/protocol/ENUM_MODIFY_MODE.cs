/*
 * Two int modes, ADD as 1 and MUTIPLY as 2; default 0 names neither.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	public enum ENUM_MODIFY_MODE : int
	{
		ENUM_MODIFY_MODE_ADD = 1,
		ENUM_MODIFY_MODE_MUTIPLY = 2,
	}
}
