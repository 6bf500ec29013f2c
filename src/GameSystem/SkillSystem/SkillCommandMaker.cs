/*
 * Enumerates skill behaviour timing and event kinds, and declares a named timing that raises an
 * event when it is triggered.
 */
using System;
using UnityEngine;

namespace GameSystem.SkillSystem
{
	public enum SkillBehaviourTimingType
	{
		None,
		Striking,
		Hitting,
	}

	public enum SkillBehaviourTimingEventType
	{
		None,
		HitResult,
	}

	public interface ISkillBehaviourTiming
	{
		string TimingName { get; set; }

		event EventHandler<SkillTimingEventArgs> OnTriggerTiming;
	}
}
