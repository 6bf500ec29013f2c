/*
 * Six interrupt modes numbered 0 to 5 without gaps; INTERRPUT_NONE is 0 and therefore the default
 * value of the type.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	public enum ENUM_INTERRPUT_MODE : int
	{
		ENUM_INTERRPUT_MODE_INTERRPUT_NONE = 0,
		ENUM_INTERRPUT_MODE_INTERRPUT_WARNING = 1,
		ENUM_INTERRPUT_MODE_INTERRPUT_TIMER = 2,
		ENUM_INTERRPUT_MODE_INTERRPUT_NOTICE = 3,
		ENUM_INTERRPUT_MODE_INTERRPUT_SELECT = 4,
		ENUM_INTERRPUT_MODE_INTERRPUT_STOP = 5,
	}
}
