/*
 * Three protocol retry settings, 0 to 2; NEVER is 0 and hence the default.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	public enum ENUM_PROTOCOL_RETRY : int
	{
		ENUM_PROTOCOL_RETRY_NEVER = 0,
		ENUM_PROTOCOL_RETRY_UNREACHABLE = 1,
		ENUM_PROTOCOL_RETRY_ERROR = 2,
	}
}
