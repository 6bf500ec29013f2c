/*
 * Five server notification kinds numbered 1 to 5 with no gaps; the default value 0 names none of
 * them.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	public enum ENUM_SERVER_NOTIFY : int
	{
		ENUM_SERVER_NOTIFY_SERVER_NOTIFY_RESTART = 1,
		ENUM_SERVER_NOTIFY_SERVER_NOTIFY_PROTOTYPE_UPDATE = 2,
		ENUM_SERVER_NOTIFY_SERVER_NOTIFY_MESBOX = 3,
		ENUM_SERVER_NOTIFY_SERVER_NOTIFY_PROTOCOL = 4,
		ENUM_SERVER_NOTIFY_SERVER_NOTIFY_CLIENT_MESSAGE = 5,
	}
}
