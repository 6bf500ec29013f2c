/*
 * Numbers of the friends relationship; a value other than 1 or 2 has no named member.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	/// <summary>
	/// friends_info.relationship: 1 applied, 2 friends.
	/// </summary>
	public enum ENUM_FRIENDS_RELATIONSHIP : int
	{
		ENUM_FRIENDS_RELATIONSHIP_APPLY = 1,
		ENUM_FRIENDS_RELATIONSHIP_FRIEND = 2,
	}
}
