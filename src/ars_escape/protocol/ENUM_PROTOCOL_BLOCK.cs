/*
 * Four protocol block levels numbered 0 to 3; NOTHING is 0 and so the default.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	public enum ENUM_PROTOCOL_BLOCK : int
	{
		ENUM_PROTOCOL_BLOCK_NOTHING = 0,
		ENUM_PROTOCOL_BLOCK_UI = 1,
		ENUM_PROTOCOL_BLOCK_LOGIC = 2,
		ENUM_PROTOCOL_BLOCK_GRAPHIC = 3,
	}
}
