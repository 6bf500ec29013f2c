/*
 * Declares the buff-system contracts: a buff with an owner, a caster and a duration that is
 * performed and stopped and raises begin and end events; behaviours tied to a BuffTiming with
 * perform and finish events; boolean conditions; characters exposing a BuffContainer; and target
 * checks that report through an event.
 */
using System;

namespace GameSystem.SkillSystem
{
	public interface IBuffBase
	{
		int Id { get; set; }
		string Name { get; set; }
		float Duration { get; set; }
		Character Owner { get; set; }
		Character Caster { get; set; }

		void Perform();
		void StopBuff();

		event EventHandler<BuffEventArg> OnBuffBegin;
		event EventHandler<BuffEventArg> OnBuffEnd;
	}

	public interface IBuffBehaviour
	{
		BuffTiming Timing { get; set; }

		event EventHandler<BuffBehaviourEventArg> OnBehaviourPerform;
		event EventHandler<BuffBehaviourEventArg> OnBehaviourFinish;
	}

	public interface IBuffCondition
	{
		bool CheckCondition();
	}

	public interface IBuffableCharacter
	{
		BuffContainer Buffs { get; }
	}

	public interface ICheckTargetBehaviour
	{
		event EventHandler<BuffTargetResultArg> OnAddTargetResult;
	}
}
