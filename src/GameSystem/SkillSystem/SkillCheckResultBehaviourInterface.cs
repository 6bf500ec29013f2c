/*
 * Enumerates skill check outcomes and declares a result-checking behaviour with a check radius and
 * an event for added results.
 */
using System;
using UnityEngine;

namespace GameSystem.SkillSystem
{
	public enum SkillResultType
	{
		None,
		Miss,
		Dodge,
		Parry,
		Hit,
		Absorb,
		Resist,
		Immune,
	}

	public interface ISkillBehaviourCheckResult
	{
		event EventHandler<BehaviourCheckResultArgs> OnAddResult;

		float CheckRadius { get; set; }
	}
}
