/*
 * Enumerates skill behaviour states and kinds and declares the behaviour contracts: a skill
 * behaviour bound to a SkillTiming that raises perform and finish events, and a sing interface
 * that raises begin, success and end events.
 */
using System;
using UnityEngine;

namespace GameSystem.SkillSystem
{
	/// <summary>
	/// Idle is zero, so a state field that was never set reads as Idle.
	/// </summary>
	public enum SkillBehaviourState
	{
		Idle,
		Waiting,
		Performing,
		Completed
	}

	public enum SkillBehaviourType
	{
		None,

		PlayAnimBehaviour,
		SingleTargetAndSplashCheck,
		DamageMainAndSplash,
		PlayParticleEffect,
		SpawnProjectile,
		AddBuffBehaviour,
		SummonActor,
		PlaySoundEffectBehaviour,
		CameraBehaviour,
		MovementBehaviour,
		ActiveNextSkillBehaviour,
		ChangeCoolDownBehaviour,
		SkillBehaviourTiming,
		ActiveSkillBehaviour,
		ModifySkillStatsBehaviour,
		SkillCoolDownBehaviour,
	}

	public interface ISkillBehaviour
	{
		SkillTiming Timing { get; set; }

		event EventHandler<SkillBehaviourArgs> OnBehaviourPerform;
		event EventHandler<SkillBehaviourArgs> OnBehaviourFinish;
	}

	/// <summary>
	/// Has no access modifier, so it is internal to its assembly.
	/// </summary>
	interface ISingBehaviour
	{
		event EventHandler<SkillBehaviourArgs> OnSingSuccess;
		event EventHandler<SkillBehaviourArgs> OnSingBegin;
		event EventHandler<SkillBehaviourArgs> OnSingEnd;
	}
}
