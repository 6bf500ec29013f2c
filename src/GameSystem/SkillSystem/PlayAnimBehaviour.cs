/*
 * Plays a skill animation on the caster and runs its strike timings and end as jobs. DoPerform
 * checks the combo gate, fires the perform event and Beginning sub-behaviours, scales lengths by
 * attack speed for normal attacks, opens the combo window, faces the target and plays the clip. It
 * then starts AnimationStrikeJob, which fires TriggerAnimationStrike once per strike, and
 * AnimationPlayJob, which waits AnimLength, ends any sing with success events and finishes the
 * behaviour. StopPerform, ClearJobs and Recycle kill both jobs. The striked counter is shared
 * between DoPerform, which resets it, and the strike job, which advances it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GameSystem.SkillSystem;
using Utility.JobSystem;

using WelriLix.Util.Notify;

namespace GameSystem.SkillSystem
{
	public class PlayAnimBehaviour : SkillBehaviour, IAnimationStrikeBehaviour, ISingBehaviour
	{
		string 	_animationName;
		SkillAnimationType _animType;
		int _strikeCount;
		bool 	_isCombo;
		bool	_isTowardsTarget;
		int 	_comboId;
		int 	_nextComboId;
		float	_comboTime;

		float _animLength;
		float _baseAnimLength;

		float _strikeTimeBegin;
		/// <summary>
		/// Number of strikes already fired in the current perform. It is reset in DoPerform and
		/// advanced by AnimationStrikeJob.
		/// </summary>
		int striked = 0;
		
		#region Job
		Job animPlayJob;
		Job animStrikeJob;
		#endregion
		public event EventHandler<SkillBehaviourArgs> OnSingSuccess;
		public event EventHandler<SkillBehaviourArgs> OnSingBegin;
        public event EventHandler<SkillBehaviourArgs> OnSingEnd;
		
		public PlayAnimBehaviour()
		{
			Timing = SkillTiming.Beginning;
			AnimationName = string.Empty;
		}
		
		public PlayAnimBehaviour(SkillTiming timing, string animationName)
		{
			Timing = timing;
			AnimationName = animationName;
		}
		
		public string AnimationName
		{
			get { return _animationName; }
			set { _animationName = value; }
		}
		
		public SkillAnimationType AnimType
		{
			get { return _animType; }
			set { _animType = value; }
		}
		
		public int StrikeCount
		{
			get { return _strikeCount; }
			set { _strikeCount = value; }
		}

		public float AnimLength
		{
			get { return _animLength; }
			set { _animLength = value; }
		}

		public bool IsCombo
		{
			get { return _isCombo; }
			set { _isCombo = value; }
		}

		public int ComboId
		{
			get { return _comboId; }
			set { _comboId = value; }
		}

		public int NextComboId
		{
			get { return _nextComboId;}
			set { _nextComboId = value; }
		}
		public float ComboTime
		{
			get { return _comboTime; }
			set { _comboTime = value; }
		}

		public float StrikeTimeBegin
		{
			get { return _strikeTimeBegin; }
			set { _strikeTimeBegin = value; }
		}

		public bool IsTowardsTarget
		{
			get { return _isTowardsTarget; }
			set { _isTowardsTarget = value; }
		}

		/// <summary>
		/// For a normal attack whose cast target is missing or dead, this stuns the caster's
		/// animation and stops the cast instead of moving to the next timing.
		/// </summary>
		public void TriggerAnimationStrike()
		{
			if (ParentSkill.SkillType == SkillType.NormalAttck)
			{
				if (ParentSkill.CastTarget == null || ParentSkill.CastTarget.IsDead())
				{
					ParentSkill.Caster.AnimationMgr.Stun(true);
					ParentSkill.StopCast();
					return;
				}

			}

			TriggerNextTiming();
		}

		/// <summary>
		/// Each sing event is broadcast through NotifyMgr first and then raised to local
		/// subscribers with the same args.
		/// </summary>
		public void TriggerSingSuccessEvent()
        {
			SkillBehaviourArgs args = new SkillBehaviourArgs(this);
			NotifyMgr.Broadcast("game_chara_sing_success", args);
			if (OnSingSuccess != null)
			{
				OnSingSuccess(this, args);
			}
        }

		public void TriggerSingBeginEvent()
        {
			SkillBehaviourArgs args = new SkillBehaviourArgs(this);
			NotifyMgr.Broadcast("game_chara_begin_sing", args);
			if(OnSingBegin != null)
			{
				OnSingBegin(this, args);
			}
        }

        public void TriggerSingEndEvent()
        {
			SkillBehaviourArgs args = new SkillBehaviourArgs(this);
			NotifyMgr.Broadcast("game_chara_end_sing", args);
			if(OnSingEnd != null)
			{
				OnSingEnd(this, args);
			}
        }
		
		public override SkillBehaviourAsset MakeAsset(SkillBehaviourAsset asset)
		{
			base.MakeAsset(asset);
			
			asset.SetParamName(0, AnimationName);
			asset.SetParamInt(0, (int)AnimType);
			asset.SetParamInt(1, StrikeCount);
			asset.SetParamInt(2, IsCombo? 1 : 0);
			asset.SetParamInt(3, ComboId);
			asset.SetParamInt(4, NextComboId);
			asset.SetParamInt(5, IsTowardsTarget? 1 : 0);
			asset.SetParamFloat(0, NextTimingDelay);
			asset.SetParamFloat(1, NextTimingInterval);
			asset.SetParamFloat(2, AnimLength);
			asset.SetParamFloat(3, ComboTime);
			return asset;
		}
		
		/// <summary>
		/// _baseAnimLength keeps the asset length, so the combo scaling in DoPerform divides from
		/// the original each time rather than compounding.
		/// </summary>
		public override void InitWithAsset(SkillBehaviourAsset asset)
		{
			base.InitWithAsset(asset);
			IsBlock = true;
			
			AnimationName = asset.GetParamName(0);
			AnimType = (SkillAnimationType)asset.GetParamInt(0);
			StrikeCount = asset.GetParamInt(1);
			IsCombo = asset.GetParamInt(2) != 0;
			ComboId = asset.GetParamInt(3);
			NextComboId = asset.GetParamInt(4);
            IsTowardsTarget = asset.GetParamInt(5) != 0;
			AnimLength = asset.GetParamFloat(2);

			ComboTime = asset.GetParamFloat(3);
			_baseAnimLength = AnimLength;
		}
		
		public override void DoPerform ()
		{
			// A combo step plays only when the caster's combo has not been checked and expects
			// this ComboId. Otherwise it completes at once without animating.
			if (IsCombo)
			{
				if (ParentSkill.Caster.skillCombo.Checked)
				{
					BehaviourState = SkillBehaviourState.Completed;
					return;
				}
				if (ComboId != ParentSkill.Caster.skillCombo.NextComboId)
				{
					BehaviourState = SkillBehaviourState.Completed;
					return;
				}
			}


			// Resets the strike count so a repeated perform fires every strike again.
			striked = 0;
			
			TriggerBehaviourPerformEvent();
			PerformedCount++;
			PerformSubBehaviourByTiming(SkillTiming.Beginning, string.Empty);
			
			//这里是处理攻速的问题，前面判断，只修改普通攻击的攻速，这里最小攻速是0，也就是静止，静止是不能切换动画的，动画就停在那里
			float attackSpeed = 0;
			float attackRate = 1;
			// attackRate is the current attack speed over its base. For example, base 1 and
			// current 1.5 give a rate of 1.5, so a combo clip of 0.9 s becomes 0.6 s and a
			// non-combo clip lasts 1/1.5 ≈ 0.667 s. Other skill types keep rate 1 and the asset
			// length.
			if (ParentSkill.SkillType == SkillType.NormalAttck)
			{
				var speed = ParentSkill.Caster.Stats.GetStat<ActorAttribute>(ActorStatType.AttackSpeed);
				attackSpeed = speed.StatValue;
				if (attackSpeed < 0)
				{
					attackSpeed = 0;
				}
				if (speed.BaseValueRaw > 0)
				{
					attackRate = attackSpeed/speed.BaseValueRaw;
				}

				if(attackSpeed > 0)
				{
					if(IsCombo)
					{
						AnimLength = _baseAnimLength / attackRate;
					}
					else
					{
						AnimLength = 1/attackSpeed;
					}
				}

				// The rate is clamped to at least 1 only after AnimLength is set, so low attack
				// speed can lengthen AnimLength but never slows playback, the strike delay or the
				// combo window.
				if(attackRate < 1)
				{
					attackRate = 1;
				}
				ParentSkill.Caster.AnimationMgr.SetAttackSpeed(attackRate);
			}


			if (IsCombo)
			{
				ParentSkill.Caster.skillCombo.BeginCombo(ParentSkill, ComboId, NextComboId, ComboTime/attackRate);
			}

            if (IsTowardsTarget && ParentSkill.CastTarget != null)
            {
                ParentSkill.Caster.OwnerActor.Look(ParentSkill.CastTarget.OwnerActor, false);
            }

			if(AnimationName != string.Empty)
			{
				ParentSkill.Caster.AnimationMgr.PlayAnimation(AnimationName);
			}

			// Any running job is killed before a new one starts, so a re-perform never leaves two
			// timers firing.
			if(IsTriggerNextTiming)
			{
				if (animStrikeJob != null)
				{
					animStrikeJob.KillJob();
				}
                animStrikeJob = Job.Make(AnimationStrikeJob(NextTimingDelay/attackRate));
            }

			if(AnimLength > 0)
			{
				if (animPlayJob != null)
				{
					animPlayJob.KillJob();
				}
                animPlayJob = Job.Make(AnimationPlayJob());
            }
		}
		
		public override void StopPerform ()
		{
            if (IsTowardsTarget && ParentSkill.Caster.OwnerActor != null)
            {
                ParentSkill.Caster.OwnerActor.Look(null, true);
            }

			// Only an unfinished animation job gets the interrupt handling: a sing ends without a
			// success event, and any other clip stuns the caster's animation.
			if(animPlayJob != null)
			{
				animPlayJob.KillJob();
                animPlayJob = null;

                if (AnimType == SkillAnimationType.Sing)
				{
					ParentSkill.Caster.AnimationMgr.Sing(AnimationName, false);
                    TriggerSingEndEvent();
				}
                else
                {
                    ParentSkill.Caster.AnimationMgr.Stun(true);
                }
			}
			
			if(animStrikeJob != null)
			{
				animStrikeJob.KillJob();
				animStrikeJob = null;
			}
			base.StopPerform();
		}
		
        /// <summary>
        /// StrikeCount is replaced by NextTimingCount, with 0 raised to 1. The first wait is the
        /// delay already divided in DoPerform, and later waits are the interval over the same
        /// clamped rate. For example, delay 0.3, interval 0.2, three strikes and rate 1.5 fire at
        /// about 0.2, 0.333 and 0.467 s.
        /// </summary>
        private IEnumerator AnimationStrikeJob(float strikeTime)
        {
			float AS = 1;
			float asRate = 1;
            float waitTime = strikeTime;

			StrikeCount = NextTimingCount;
			if(StrikeCount == 0)
			{
				StrikeCount = 1;
			}
			if (ParentSkill.SkillType == SkillType.NormalAttck)
			{
				var speed = ParentSkill.Caster.Stats.GetStat<ActorAttribute>(ActorStatType.AttackSpeed);
				AS = speed.StatValue;
				if (AS < 0)
				{
					AS = 0;
				}
				if (speed.BaseValueRaw > 0)
				{
					asRate = AS/speed.BaseValueRaw;
				}
				if (asRate < 1)
				{
					asRate = 1;
				}
			}
			while (striked < StrikeCount) 
			{
				if (striked > 0)
				{
					waitTime = NextTimingInterval/asRate;
				}
				yield return new WaitForSeconds (waitTime);
				TriggerAnimationStrike ();
				striked++;
			}
			
			animStrikeJob = null;
        }

		/// <summary>
		/// A sing begins when the job starts and succeeds only if the full AnimLength elapses
		/// without the job being killed.
		/// </summary>
		private IEnumerator AnimationPlayJob()
        {
			if(AnimType == SkillAnimationType.Sing)
			{
				ParentSkill.Caster.AnimationMgr.Sing(AnimationName, true);
				TriggerSingBeginEvent();
			}
			
			yield return new WaitForSeconds(AnimLength);
			// Cleared before the events fire, so a StopPerform reached afterwards skips the
			// interrupt handling and does not end the sing a second time.
			animPlayJob = null;
			if(AnimType == SkillAnimationType.Sing)
			{
				ParentSkill.Caster.AnimationMgr.Sing(AnimationName, false);
				TriggerSingSuccessEvent();
				TriggerSingEndEvent();
			}

		    if (ParentSkill.Caster.OwnerActor != null)
		    {
                ParentSkill.Caster.OwnerActor.Look(null, true);
            }

			TriggerBehaviourFinishEvent();
		}
        public override void ClearJobs()
        {
			if(animPlayJob != null)
			{
				animPlayJob.KillJob();
				animPlayJob = null;
			}
			
			if(animStrikeJob != null)
			{
				animStrikeJob.KillJob();
				animStrikeJob = null;
			}
			base.ClearJobs();
        }

        public override void ClearEvents()
        {
            base.ClearEvents();
			OnSingSuccess = null;
			OnSingBegin = null;
            OnSingEnd = null;
        }

        /// <summary>
        /// Stops only while performing or while a job is alive, then clears jobs and events before
        /// the base recycle.
        /// </summary>
        public override void Recycle()
        {
            if (BehaviourState == SkillBehaviourState.Performing ||
                animPlayJob != null || animStrikeJob != null)
            {
                StopPerform();
            }
            ClearJobs();
            ClearEvents();
            base.Recycle();
        }
		
		/// <summary>
		/// After a sing, sub-behaviours wait for the SingSuccess timing instead of the default one.
		/// </summary>
		public override SkillTiming GetNextBehaviourTiming()
		{
			if(AnimType == SkillAnimationType.Sing)
			{
				return SkillTiming.SingSuccess;
			}

			return base.GetNextBehaviourTiming();
		}
	}
}
