using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	/// <summary>
	/// task_config.type values; the arena ladder's daily tasks are ENUM_TASK_TYPE_STAGE_ARENA_TASK.
	/// </summary>
	public enum ENUM_TASK : int
	{
		ENUM_TASK_LADDER_DAILY = 8,
	}
}
