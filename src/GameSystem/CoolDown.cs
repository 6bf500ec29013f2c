/*
 * Runs one cooldown and announces its start and end through events. StartCoolDown branches on
 * PerformType. NextBattle waits for BattleManager's battle-begin event, Constant only raises the
 * begin event, and every other type runs CoolDownWork as a Utility.JobSystem job. That job clears
 * IsCool, records StartTime once, waits, then sets IsCool and raises the end event. TimeLeft is
 * worked out from Duration, StartTime and Time.time, so it stays correct after StartTime is
 * shifted.
 */
using System;
using UnityEngine;
using System.Collections;

namespace GameSystem
{
	public class CoolDown
	{
		public event EventHandler<CoolDownEventArgs> OnCoolDownBegin;
		public event EventHandler<CoolDownEventArgs> OnCoolDownEnd;

		/// <summary>
		/// 还剩多长时间，初始值为整个等待过程的总时间
		/// </summary>
		public float TimeLeft
		{
			// Returns 0 once IsCool is set. Otherwise, with Duration 10, StartTime 5 and Time.time
			// 8, it gives 7; once the time has passed it clamps to 0. The result is also stored
			// back in _timeLeft.
			get
			{
				if (IsCool)
				{
					return _timeLeft = 0;
				}

				_timeLeft = Duration - (Time.time - StartTime);
				if (_timeLeft < 0)
				{
					return _timeLeft = 0;
				}
				else
				{
					return _timeLeft;
				}
			}
			private set
			{
				this._timeLeft = value;
			}
		}

		public float StartTime
		{
			get
			{
				return _startTime;
			}
			set
			{
				_startTime = value;
			}
		}

		public bool IsCool
		{
			get
			{
				return _cool;
			}
			private set
			{
				_cool = value;
			}
		}

		public int Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		public CoolDownType Type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		public CoolDownPerformType PerformType
		{
			get
			{
				return _performType;
			}
			set
			{
				_performType = value;
			}
		}

		public float Duration
		{
			get
			{
				return _duration;
			}
			set
			{
				_duration = value;
			}
		}

		public Actor Owner
		{
			get
			{
				return _owner;
			}
			set
			{
				_owner = value;
			}
		}


		private int _id;
		private CoolDownType _type;
		private CoolDownPerformType _performType;
		private float _duration;
		private float _timeLeft;
		private float _startTime;
		private bool _cool;
		private Actor _owner;
		Utility.JobSystem.Job _job = null;

		public void StartCoolDown()
		{
			// With no BattleManager instance it returns early, and no begin event is raised.
			if (this.PerformType == CoolDownPerformType.NextBattle)
			{
				if (null == BattleManager.Instance)
				{
					return;
				}
				BattleManager.Instance.OnBattleBegin += OnBattleBeginCallback;
			}
			else if (this.PerformType != CoolDownPerformType.Constant)
			{
				_job = Utility.JobSystem.Job.Make(CoolDownWork(Duration));
			}
			TriggerOnCoolDownBegin();
		}

		void OnBattleBeginCallback(object sender, GameBattleEventArgs e)
		{
			IsCool = true;
			BattleManager.Instance.OnBattleBegin -= OnBattleBeginCallback;
			TriggerOnCoolDownEnd();
		}

		/// <summary>
		/// Ignores PerformType and replaces any running job, so only one coroutine can end this
		/// cooldown. Duration is left unchanged.
		/// </summary>
		public void StartCoolDown(float seconds)
		{
			if (_job != null)
			{
				_job.KillJob();
			}
			_job = Utility.JobSystem.Job.Make(CoolDownWork(seconds));
			TriggerOnCoolDownBegin();
		}

		IEnumerator CoolDownWork(float seconds)
		{
			IsCool = false;

			// Zero means the start time is unset. A restart keeps the first StartTime, so callers
			// that shorten a cooldown must shift StartTime themselves.
			if (StartTime == 0)
			{
				StartTime = Time.time;
			}

			yield return new WaitForSeconds(seconds);
			IsCool = true;
			TriggerOnCoolDownEnd();
			_job = null;
		}

		/// <summary>
		/// Only stops a job-driven cooldown: IsCool is not set, no end event is raised, and a
		/// battle-begin subscription is left in place.
		/// </summary>
		public void KillCoolDown()
		{
			if (_job != null)
			{
				_job.KillJob();
				_job = null;
			}
		}

		void TriggerOnCoolDownEnd()
		{
			if (OnCoolDownEnd != null)
			{
				// Handlers receive null args, so they must read the cooldown from the sender.
				OnCoolDownEnd(this, null);
			}
		}

		void TriggerOnCoolDownBegin()
		{
			if (OnCoolDownBegin != null)
			{
				OnCoolDownBegin(this, null);
			}
		}

	}
}
