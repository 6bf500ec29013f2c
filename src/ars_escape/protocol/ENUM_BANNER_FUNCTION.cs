using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	/// <summary>
	/// Activity ids checked with UIFeatureActivity.CheckActivityIsActive (activity_config ids).
	/// </summary>
	public enum ENUM_BANNER_FUNCTION : int
	{
		ENUM_BANNER_FUNCTION_TEMP_TASK = 1,
		ENUM_BANNER_FUNCTION_TEMP_TASK_DAILY = 2,
		ENUM_BANNER_FUNCTION_TEMP_TASK_NORMAL = 3,
		ENUM_BANNER_FUNCTION_TEMP_TASK_JEWEL = 4,
		ENUM_BANNER_FUNCTION_CAT_MODE = 5,
	}
}
