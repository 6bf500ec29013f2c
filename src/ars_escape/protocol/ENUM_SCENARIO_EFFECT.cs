/*
 * Two scenario effects, SHAKE as 1 and FLASH as 2; 0 names neither.
 */
using ars_escape;
using ars_escape.protocol;
using ars_escape.prototype;

namespace ars_escape.protocol
{
	public enum ENUM_SCENARIO_EFFECT : int
	{
		ENUM_SCENARIO_EFFECT_SECENARIO_SHAKE = 1,
		ENUM_SCENARIO_EFFECT_SECENARIO_FLASH = 2,
	}
}
