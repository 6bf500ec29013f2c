/*
 * Three int-backed frame styles; NONE is 0, so an unset value reads as NONE.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	public enum ENUM_FRAME_STYLE : int
	{
		ENUM_FRAME_STYLE_FRAME_STYLE_NONE = 0,
		ENUM_FRAME_STYLE_FRAME_STYLE_LEFT = 1,
		ENUM_FRAME_STYLE_FRAME_STYLE_RIGHT = 2,
	}
}
