/*
 * Runs one configurable step of a skill: the base class for all skill behaviours, plus the
 * serialisable asset it is built from and saved to. A behaviour goes through Perform (conditions,
 * random rate, optional TimeDelay job), then DoPerform (perform event, optional repeating
 * next-timing job, then its Beginning-timed sub behaviours). Subclasses call
 * TriggerBehaviourFinishEvent when their work ends, which either repeats the behaviour up to
 * PerformCount or raises OnBehaviourFinish. BindEvents must run before performing for parent-child
 * chaining to work: each behaviour subscribes to its children's events and, when those fire,
 * performs its own sub behaviours whose Timing matches (Ending, Hitting, sing stages). Instances
 * come from per-type object pools and are returned through Recycle, which kills pending jobs
 * first.
 */
using UnityEngine;
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;

namespace GameSystem.SkillSystem
{
	/// <summary>
	/// Holds runtime state (BehaviourState, PerformedCount, the two jobs) beside the settings
	/// copied from SkillBehaviourAsset, so a pooled instance needs Reset or Recycle before it is
	/// used again.
	/// </summary>
	public abstract class SkillBehaviour : SkillComponent, ISkillBehaviour, IAssetConvertor<SkillBehaviourAsset>
	{
		/// <summary>
		/// Used by the object pools; a pooled object starts Idle with no timing until InitWithAsset
		/// fills it.
		/// </summary>
		public SkillBehaviour()
		{
			Timing =	SkillTiming.None;
			BehaviourState = SkillBehaviourState.Idle;
		}
		/// <summary>
		/// Builds directly from an asset; InitWithAsset sets Timing, so OnTimingChange can't fire
		/// here since nothing is subscribed yet.
		/// </summary>
		public SkillBehaviour(SkillBehaviourAsset asset)
		{
			InitWithAsset(asset);
		}

		//events
		public event EventHandler			OnTimingChange;
		/// <summary>
		/// Perform and finish events are raised with null arguments; only OnNextTimingTrigger
		/// carries a SkillBehaviourArgs naming its sender.
		/// </summary>
		public event EventHandler<SkillBehaviourArgs>			OnBehaviourPerform;
		public event EventHandler<SkillBehaviourArgs>			OnBehaviourFinish;
		public event EventHandler<SkillBehaviourArgs>			OnNextTimingTrigger;

		#region behavior info
		//add the type, for each subclass, overriding the type property
		private SkillBehaviourType		_type;
		/// <summary>
		/// The type of the behaviour
		/// </summary>
		public virtual SkillBehaviourType Type{ get{ return _type; } set { _type = value; } }

		/// <summary>
		/// Moves Idle, then Waiting in Perform, then Performing in DoPerform, then Completed on
		/// finish or stop; IsComplete reads it.
		/// </summary>
		private SkillBehaviourState			_state;
		public SkillBehaviourState			BehaviourState { get{ return _state; } set { _state = value; }}

		/// <summary>
		/// When true, an Idle behaviour counts as not complete, so it holds CanDestroy back until
		/// it has run; InitWithAsset always sets it false.
		/// </summary>
		private bool		_isBlock;
		public bool			IsBlock { get{ return _isBlock; } set { _isBlock = value; } }

		/// <summary>
		/// Total runs wanted; 0 or below means one run with no repeat in
		/// TriggerBehaviourFinishEvent.
		/// </summary>
		private int			_performCount;
		[GameParameter]
		public int			PerformCount { get{ return _performCount; } set { _performCount = value; } }

		/// <summary>
		/// Raised by one in each DoPerform and set back to 0 by Reset and Recycle.
		/// </summary>
		private int			_performedCount;
		public int			PerformedCount{ get{ return _performedCount; } set { _performedCount = value; } }

		private SkillTiming			_timing;
		public SkillTiming			Timing 
		{ 
			get 
			{ 
				return _timing;
			} 
			set 
			{ 
				// Listeners are notified only on a real change, so setting the same timing twice
				// raises the event once.
				if (_timing != value)
				{
					_timing = value;
					if (OnTimingChange != null)
					{
						OnTimingChange(this, null);
					}
				}
			} 
		}

		/// <summary>
		/// Chance of running per Perform: values strictly between 0 and 1 are rolled, anything else
		/// always runs.
		/// </summary>
		private float		_performRate = 1;
		[GameParameter]
		public float		PerformRate { get{ return _performRate; } set { _performRate = value; } }

		//a custom trigger timing
		private string		_triggerTimingName;
		public string		CustomTimingName {get { return _triggerTimingName; } set { _triggerTimingName = value; } }

		/// <summary>
		/// When true, DoPerform starts TriggerTimingJob, which raises OnNextTimingTrigger so the
		/// parent skill runs NextTimingType/NextTimingName.
		/// </summary>
		private bool		_triggerNextTiming;
		public bool			IsTriggerNextTiming {get { return _triggerNextTiming; } set { _triggerNextTiming = value; } }
		//when the next timing will be trigger
		private string		_nextTimingName;
		public string		NextTimingName { get { return _nextTimingName; } set { _nextTimingName = value; } }
		private SkillTiming		_nextTimingType;
		public SkillTiming		NextTimingType {get { return _nextTimingType; } set { _nextTimingType = value; } }
		private float			_nextTimingDelay;
		public float			NextTimingDelay {get { return _nextTimingDelay; } set { _nextTimingDelay = value; } }
		/// <summary>
		/// Consumed by TriggerNextTiming, which lowers the property itself by one each trigger, so
		/// the value changes as the job runs.
		/// </summary>
		private int			_nextTimingCount;
		[GameParameter("Skill")]
		public int			NextTimingCount {get { return _nextTimingCount; } set { _nextTimingCount = value; } }
		private float			_nextTimingInterval;
		public float			NextTimingInterval {get { return _nextTimingInterval; } set { _nextTimingInterval = value; } }
		
		/// <summary>
		/// Child behaviours run by PerformSubBehaviourByTiming; the getter creates the list on
		/// first use, so callers never see null.
		/// </summary>
		private List<SkillBehaviour>	_subBehaviours;
		/// <summary>
		/// the behaviours it has
		/// </summary>
		public List<SkillBehaviour>	SubBehaviours 
		{ 
			get
			{ 
				if (_subBehaviours == null)
				{
					_subBehaviours = new List<SkillBehaviour>();
				}
				return _subBehaviours;
			}
		}
		
		/// <summary>
		/// All must pass in CheckConditions before Perform goes on; an empty list always passes.
		/// </summary>
		private List<SkillCondition>		_conditions;
		public List<SkillCondition> Conditions
		{
			get
			{
				if (_conditions == null)
				{
					_conditions = new List<SkillCondition>();
				}
				return _conditions;
			}
		}
		
		private List<InputParameter>	_inputParams;
		/// <summary>
		/// The input parameters
		/// </summary>
		public List<InputParameter> InputParams
		{
			get
			{
				if (_inputParams == null)
				{
					_inputParams = new List<InputParameter>();
				}
				return _inputParams;
			}
		}

		/// <summary>
		/// Delay job started by Perform; while set, IsComplete returns false, and PerformJob clears
		/// it when done.
		/// </summary>
		protected Utility.JobSystem.Job		_behaviourJob;
		public Utility.JobSystem.Job		BehaviourJob{ get { return _behaviourJob; } set { _behaviourJob = value; } }
		#endregion

		#region event trigger
		//trigger Begin behaviour event
		public void TriggerBehaviourPerformEvent()
		{
			// State is set before listeners run so that any IsComplete check made from a handler
			// already sees Performing.
			BehaviourState = SkillBehaviourState.Performing;
			if (OnBehaviourPerform != null)
			{
				// Brackets the handler calls in a profiling sample; Method.Name on a multicast
				// delegate gives the method of the last subscriber.
				GameDebug.BeginSample("SkillBehaviour.TriggerBehaviourPerformEvent " + OnBehaviourPerform.Method.Name);
				OnBehaviourPerform(this, null);
				GameDebug.EndSample();
			}
		}
		
		//trigger finish behaviour event
		public void TriggerBehaviourFinishEvent()
		{
			BehaviourState = SkillBehaviourState.Completed;
			// Repeats until the count is reached: with PerformCount 3, the first DoPerform makes
			// PerformedCount 1, so finishing calls Perform again, and only after the third run (3
			// < 3 false) is OnBehaviourFinish raised.
			if (PerformCount > 0 && PerformedCount <PerformCount)
			{
				Perform();
			}
			else
			{
				if (OnBehaviourFinish != null)
				{
					OnBehaviourFinish(this, null);
				} 
			}
		}
		#endregion

		//check if the behaviour is complete
		public virtual bool IsComplete()
		{
			//make sure all job are done
			if (BehaviourJob != null)
			{
				// A pending delay job means Perform has started but DoPerform has not run yet.
				return false;
			}

			//if it's blocking, but not perform yet, return false
			if ((BehaviourState == SkillBehaviourState.Idle) && IsBlock)
			{
				// A blocking behaviour that has never been performed must still run before it
				// counts as complete.
				return false;
			}
			
			//if it's currently running or waiting, return false
			if ((BehaviourState == SkillBehaviourState.Performing) || (BehaviourState == SkillBehaviourState.Waiting))
			{
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Copies the behaviour's ParentSkill and ParentTransform onto each condition before
		/// checking it, since conditions built in InitWithAsset may predate those links; stops at
		/// the first failure.
		/// </summary>
		public virtual bool CheckConditions()
		{
			//if conditions is not met, do not perform 
			for (int i =0; i<Conditions.Count;i++)
			{
				Conditions[i].ParentSkill = this.ParentSkill;
				Conditions[i].ParentTransform = this.ParentTransform;

				//if the condition is not met, return false
				if (!Conditions[i].CheckCondition())
				{
					return false;
				}
			}

			return true;
		}

		//perform
		public virtual void Perform()
		{
			//try check condition
			if (!CheckConditions())
			{
				return;
			}

			//check perform rate
			if (PerformRate > 0f && PerformRate < 1f)
			{
				// Roll in [0,1]: with PerformRate 0.3, a roll of 0.5 is greater, so this Perform
				// is skipped with state unchanged.
				if (UnityEngine.Random.Range(0f, 1f) > PerformRate)
				{
					return;
				}
			}

			// Waiting keeps IsComplete false during the delay, before DoPerform sets Performing.
			BehaviourState = SkillBehaviourState.Waiting;
			if (TimeDelay > 0)
			{
				//kill the job if there are any
				if (BehaviourJob != null)
				{
					// A second Perform during a delay restarts the timer instead of queuing two
					// runs.
					BehaviourJob.KillJob();
				}
				//Trigger Perform Timer
				BehaviourJob = Utility.JobSystem.Job.Make(PerformJob());
			}
			else
			{
				// No delay: runs at once in the same call.
				DoPerform();
			}
		}

		IEnumerator PerformJob()
		{
			if (TimeDelay > 0)
			{
				// Delay in seconds, scaled by Unity's time scale as WaitForSeconds is.
				yield return new WaitForSeconds(TimeDelay);
			}
			// Skips the run if the skill or its caster went away during the delay, but still
			// clears the job below.
			if (ParentSkill != null && ParentSkill.Caster != null)
			{
				DoPerform();
			}

			//set the job to null so the behaviour itself is checked
			BehaviourJob = null;
			yield break;
		}

		//check can it destroy
		public virtual bool CanDestroy()
		{
			return IsComplete();
		}

		//do perform
		public virtual void DoPerform()
		{
			// Order matters: the perform event sets Performing, the next-timing job is started,
			// the count rises, and only then do Beginning children run, so they see this behaviour
			// already counted.
			TriggerBehaviourPerformEvent();

			if (IsTriggerNextTiming)
			{
				if (nextTimingJob != null)
				{
					nextTimingJob.KillJob();
				}
				// Any earlier next-timing job is killed first, so only one countdown runs per
				// behaviour.
				nextTimingJob = Utility.JobSystem.Job.Make(TriggerTimingJob());
			}
			//increase the perform count
			PerformedCount += 1;
			//perform the sub behaviours with the beginning timing
			PerformSubBehaviourByTiming(SkillTiming.Beginning);
		}

		/// <summary>
		/// The countdown job from DoPerform; killed by StopPerform, Recycle or a new DoPerform.
		/// </summary>
		Utility.JobSystem.Job		nextTimingJob;
		/// <summary>
		/// Triggers once after NextTimingDelay, then again every NextTimingInterval while
		/// NextTimingCount stays above 0: with count 3 that is three triggers (3→2, 2→1, 1→0); with
		/// count 0 it still triggers once (0→-1) and stops.
		/// </summary>
		IEnumerator TriggerTimingJob()
		{
			//wait for delay
			if (NextTimingDelay > 0)
			{
				yield return new WaitForSeconds(NextTimingDelay);
			}
			//once
			TriggerNextTiming();
			//times
			while (NextTimingCount > 0)
			{
				yield return new WaitForSeconds(NextTimingInterval);
				TriggerNextTiming();
			}
			nextTimingJob = null;
			yield break;
		}

		//for the count down
		protected void TriggerNextTiming()
		{
			// Lowered before the event so the while loop in TriggerTimingJob sees the new value.
			NextTimingCount -= 1;
			if (OnNextTimingTrigger != null)
			{
				OnNextTimingTrigger(this, new SkillBehaviourArgs(this));
			}
		}

		//do stop, may need to override with specific logic
		public virtual void StopPerform()
		{
			// Marks the behaviour Completed and drops every subscriber without raising
			// OnBehaviourFinish, then kills both jobs so no delayed run or timing trigger fires
			// later.
			BehaviourState = SkillBehaviourState.Completed;
			ClearEvents();

			if (nextTimingJob != null)
			{
				nextTimingJob.KillJob();
				nextTimingJob = null;
			}
			if (BehaviourJob != null)
			{
				BehaviourJob.KillJob();
				BehaviourJob = null;
			}
		}

		/// <summary>
		/// Readies the object for reuse: subscribers are dropped and the repeat counter restarts,
		/// but asset settings and sub behaviours are kept.
		/// </summary>
		public override void Reset ()
		{
			base.Reset ();
			ClearEvents();
			BehaviourState = SkillBehaviourState.Idle;
			PerformedCount = 0;
		}

		/// <summary>
		/// Sets the events to null outright, which removes this class's own callbacks from
		/// BindEvents as well as any outside listeners.
		/// </summary>
		public override void ClearEvents()
		{
			OnTimingChange = null;
			OnBehaviourPerform = null;
			OnBehaviourFinish = null;
			OnNextTimingTrigger = null;
		}

		#region sub behaviour methods
		public virtual void AddBehaviour(SkillBehaviour beh)
		{
			// The child shares this behaviour's ParentSkill; events are not bound here, so
			// BindEvents must be called after children are added.
			beh.ParentSkill = this.ParentSkill;
			SubBehaviours.Add (beh);
		}
		#endregion

		#region init with asset
		/// <summary>
		/// Inits the with asset.
		/// </summary>
		/// <param name="asset">the asset.</param>
		public virtual void InitWithAsset(SkillBehaviourAsset asset)
		{
			// Copies every setting from the asset and rebuilds conditions and input parameters;
			// IsBlock is not read from the asset.
			InitWithComponentAsset(asset);
			Name = asset.Name;

			Type = asset.Type;
			Timing = asset.Timing;
			CustomTimingName = asset.TimingName;

			PerformCount = asset.PerformCount;
			IsBlock = false;

			IsTriggerNextTiming = asset.IsTriggerNextTiming;
			NextTimingCount = asset.NextTimingCount;
			NextTimingDelay = asset.NextTimingDelay;
			NextTimingInterval = asset.NextTimingInterval;
			NextTimingName = asset.NextTimingName;
			NextTimingType = asset.NextTimingType;

			PerformRate = asset.PerformRate;
			// An asset rate of 0 is read as unset and becomes 1, so a saved behaviour can't be
			// made never to run.
			if (PerformRate == 0f)
			{
				PerformRate = 1;
			}

			// Behaviours that carry damage also load the asset's damage block.
			if (this is ISkillDamageBehaviour)
			{
				var db = this as ISkillDamageBehaviour;
				db.skillDamage.InitWithAsset(asset.skillDamage);
			}
	
			//clear sub behaviours
			SubBehaviours.Clear();
			// Sub behaviours are emptied but not rebuilt from the asset; whoever builds the skill
			// has to add them with AddBehaviour.
			Conditions.Clear();
			for (int i =0; i<asset.Conditions.Count;i++)
			{
				SkillConditionAsset ca = asset.Conditions[i];
				// Each condition is a new instance from its asset, linked to the current skill and
				// transform.
				SkillCondition condition =  SkillCondition.CreateInstance(ca);
				condition.ParentSkill = this.ParentSkill;
				condition.ParentTransform = this.ParentTransform;
				Conditions.Add(condition);
			}

			InputParams.Clear();
			for (int i =0; i< asset.Params.Count;i++)
			{
				InputParameterAsset p = asset.Params[i];
				InputParameter ip =  InputParameter.CreateInstance(p);
				InputParams.Add(ip);
			}
		}

		/// <summary>
		/// Writes this behaviour into the asset; conditions and params go inside it, while each sub
		/// behaviour becomes its own entry in the parent skill asset's BehaviourAssets, linked back
		/// by ParentId = this Id.
		/// </summary>
		public virtual SkillBehaviourAsset MakeAsset(SkillBehaviourAsset asset)
		{
			MakeComponentAsset(asset);
			// The asset name is the runtime class name, which the Type fallback below and
			// SkillBehaviourAsset.Type parse as an enum member.
			asset.Name = this.GetType().Name;
			if (Type == SkillBehaviourType.None)
			{
				// Enum.Parse throws if the class name has no matching SkillBehaviourType member.
				Type = (SkillBehaviourType)Enum.Parse(typeof(SkillBehaviourType), asset.Name);
			}
			asset.Type = Type;
			asset.Timing = Timing;
			asset.TimingName = CustomTimingName;
			asset.PerformCount = PerformCount;
			asset.IsBlock = IsBlock;

			asset.IsTriggerNextTiming = IsTriggerNextTiming;
			asset.NextTimingName = NextTimingName;
			asset.NextTimingCount = NextTimingCount;
			asset.NextTimingDelay = NextTimingDelay;
			asset.NextTimingInterval = NextTimingInterval;
			asset.NextTimingType = NextTimingType;

			asset.PerformRate = PerformRate;

			foreach (SkillCondition condition in Conditions)
			{
				// Condition assets are built against the same parent skill asset and point back to
				// this behaviour's Id.
				SkillConditionAsset ca = new SkillConditionAsset(asset.ParentAsset);
				condition.MakeAsset(ca);
				ca.ParentId = this.Id;
				asset.Conditions.Add(ca);
			}
			foreach (SkillBehaviour beh in SubBehaviours)
			{
				SkillBehaviourAsset ba = new SkillBehaviourAsset(asset.ParentAsset);
				beh.MakeAsset(ba);
				ba.ParentId = this.Id;
				// Children are saved flat, not nested; each recursive MakeAsset in turn adds its
				// own children the same way.
				asset.ParentAsset.BehaviourAssets.Add(ba);
			}

			foreach (InputParameter param in InputParams)
			{
				InputParameterAsset ip = new InputParameterAsset();
				param.MakeAsset(ip);
				asset.Params.Add(ip);
			}

			return asset;
		}
		#endregion

		#region Create behaviour
		/// <summary>
		/// Creates the instance from the object pool.
		/// </summary>
		/// <param name="type">The type to be created</param>
		public static SkillBehaviour CreateInstanceFromPool(SkillBehaviourType type)
		{
			// Maps each SkillBehaviourType to the pool of its concrete class, so every type to be
			// created needs a case here.
			SkillBehaviour behaviour = null;
			switch (type)
			{
				case SkillBehaviourType.PlayAnimBehaviour:
					behaviour =  ObjectPool<PlayAnimBehaviour>.GetInstance().GetObjectFromPool();
					break;
				case  SkillBehaviourType.SingleTargetAndSplashCheck:
					behaviour =  ObjectPool<SingleTargetAndSplashCheck>.GetInstance().GetObjectFromPool();
					break;
				case  SkillBehaviourType.DamageMainAndSplash:
					behaviour =  ObjectPool<DamageMainAndSplash>.GetInstance().GetObjectFromPool();
					break;
				case  SkillBehaviourType.PlayParticleEffect:
					behaviour =  ObjectPool<PlayParticleEffect>.GetInstance().GetObjectFromPool();
					break;
				case  SkillBehaviourType.SpawnProjectile:
					behaviour =  ObjectPool<SpawnProjectile>.GetInstance().GetObjectFromPool();
					break;
				case  SkillBehaviourType.AddBuffBehaviour:
					behaviour =  ObjectPool<AddBuffBehaviour>.GetInstance().GetObjectFromPool();
					break;
				case  SkillBehaviourType.SummonActor:
					behaviour =  ObjectPool<SummonActor>.GetInstance().GetObjectFromPool();
					break;
				case  SkillBehaviourType.PlaySoundEffectBehaviour:
					behaviour =  ObjectPool<PlaySoundEffectBehaviour>.GetInstance().GetObjectFromPool();
					break;
				case  SkillBehaviourType.CameraBehaviour:
					behaviour =  ObjectPool<CameraBehaviour>.GetInstance().GetObjectFromPool();
					break;
				case  SkillBehaviourType.MovementBehaviour:
					behaviour =  ObjectPool<MovementBehaviour>.GetInstance().GetObjectFromPool();
					break;
				case SkillBehaviourType.ActiveNextSkillBehaviour:
					behaviour =  ObjectPool<ActiveNextSkillBehaviour>.GetInstance().GetObjectFromPool();
					break;
				case SkillBehaviourType.ChangeCoolDownBehaviour:
					behaviour =  ObjectPool<ChangeCoolDownBehaviour>.GetInstance().GetObjectFromPool();
					break;
				case SkillBehaviourType.SkillBehaviourTiming:
					behaviour =  ObjectPool<SkillBehaviourTiming>.GetInstance().GetObjectFromPool();
					break;
				case SkillBehaviourType.ActiveSkillBehaviour:
					behaviour =  ObjectPool<ActiveSkillBehaviour>.GetInstance().GetObjectFromPool();
					break;
				case SkillBehaviourType.ModifySkillStatsBehaviour:
					behaviour =  ObjectPool<ModifySkillStatsBehaviour>.GetInstance().GetObjectFromPool();
					break;
				case SkillBehaviourType.SkillCoolDownBehaviour:
					behaviour =  ObjectPool<SkillCoolDownBehaviour>.GetInstance().GetObjectFromPool();
					break;
			}
			// Stored on the instance so types whose Type getter isn't overridden still report the
			// requested type.
			behaviour.Type = type;
			return behaviour;
		}
		public static SkillBehaviour CreateInstance(SkillBehaviourType type)
		{
			return CreateInstanceFromPool(type);
		}
		public static SkillBehaviour CreateInstance(SkillBehaviourAsset asset)
		{
			// Takes an instance from the pool by the asset's Type (which may be parsed from its
			// Name), then fills it from the asset.
			var behaviour = SkillBehaviour.CreateInstance(asset.Type);
			behaviour.InitWithAsset(asset);
			return behaviour;
		}
		#endregion

		#region recycle
		/// <summary>
		/// Returns this behaviour and its whole subtree to the pools; jobs are killed first so no
		/// coroutine touches an object after it is reused.
		/// </summary>
		public override void Recycle()
		{
			if (nextTimingJob != null)
			{
				nextTimingJob.KillJob();
				nextTimingJob = null;
			}
			if (BehaviourJob != null)
			{
				BehaviourJob.KillJob();
				BehaviourJob = null;
			}

			foreach(SkillBehaviour behaviour in SubBehaviours)
			{
				// Each child is recycled before the list is emptied, so the subtree is not left
				// out of the pools.
				behaviour.Recycle();
			}
			SubBehaviours.Clear();
			PerformedCount = 0;

			// Runs last, after the jobs and children are dealt with.
			base.Recycle ();
		}
		#endregion


		#region events
		/// <summary>
		/// Starts the binding at this behaviour's direct children; the recursion below reaches
		/// deeper levels.
		/// </summary>
		public virtual void BindEvents()
		{
			foreach (SkillBehaviour behaviour in SubBehaviours)
			{
				BindEvents(behaviour);
			}
		}

		/// <summary>
		/// Subscribes this behaviour's callbacks to events of one child, chosen by what the child
		/// supports, then has the child bind to its own children, so each level triggers only its
		/// own sub behaviours.
		/// </summary>
		public virtual void BindEvents(SkillBehaviour beh)
		{
			if (beh.IsTriggerNextTiming)
			{
				beh.OnNextTimingTrigger += OnNextTimingTriggerCallback;
			}
			//if result
			if (beh is ISkillBehaviourCheckResult)
			{
				(beh as ISkillBehaviourCheckResult).OnAddResult += OnAddResultCallback;
			}
			//if sing
			if (beh is ISingBehaviour)
			{
				(beh as ISingBehaviour).OnSingSuccess += OnSingSuccessCallback;
				(beh as ISingBehaviour).OnSingBegin += OnSingBeginCallback;
				(beh as ISingBehaviour).OnSingEnd += OnSingEndCallback;
			}

			beh.OnBehaviourFinish += OnBehaviourFinishCallback;

			foreach (SkillBehaviour subBeh in beh.SubBehaviours)
			{
				// The child, not this behaviour, binds its children, so a grandchild's events run
				// the child's timing-matched sub behaviours.
				beh.BindEvents(subBeh);
			}
		}

		public virtual void UnbindEvents()
		{
			foreach (SkillBehaviour behaviour in SubBehaviours)
			{
				UnbindEvent(behaviour);
			}
		}

		/// <summary>
		/// Mirrors BindEvents with the same tests, so it removes exactly the handlers that were
		/// added, as long as IsTriggerNextTiming has not changed between the two calls.
		/// </summary>
		public virtual void UnbindEvent(SkillBehaviour beh)
		{
			if (beh.IsTriggerNextTiming)
			{
				beh.OnNextTimingTrigger -= OnNextTimingTriggerCallback;
			}
			//if result
			if (beh is ISkillBehaviourCheckResult)
			{
				(beh as ISkillBehaviourCheckResult).OnAddResult -= OnAddResultCallback;
			}
			//if sing
			if (beh is ISingBehaviour)
			{
				(beh as ISingBehaviour).OnSingSuccess -= OnSingSuccessCallback;
				(beh as ISingBehaviour).OnSingBegin -= OnSingBeginCallback;
				(beh as ISingBehaviour).OnSingEnd -= OnSingEndCallback;
			} 

			beh.OnBehaviourFinish -= OnBehaviourFinishCallback;
			
			foreach (SkillBehaviour subBeh in beh.SubBehaviours)
			{
				beh.UnbindEvent(subBeh);
			}
		}

		/// <summary>
		/// Runs each direct child whose Timing equals the one given; Custom children also need
		/// CustomTimingName to match timingName, which defaults to "", so a Custom child runs here
		/// only if its name equals what the caller passed.
		/// </summary>
		protected void PerformSubBehaviourByTiming(SkillTiming timing, string timingName = "")
		{
			foreach (SkillBehaviour behaviour in SubBehaviours)
			{
				if (behaviour.Timing == timing)
				{
					//check if it is custom, and the name matched
					if (behaviour.Timing == SkillTiming.Custom)
					{
						// With timingName "Explode", a Custom child named "Explode" runs and one
						// named "Land" does not.
						if (behaviour.CustomTimingName == timingName)
						{
							behaviour.Perform();
						}
					}
					//if not custom, perform directly
					else if (behaviour.Timing != SkillTiming.Custom)
					{
						behaviour.Perform();
					}
					
				}
			}
		}

		//so all behaviours will check the type and the calback has to check if it's expected
		#region callback
		private void OnBehaviourFinishCallback(object sender, SkillBehaviourArgs e)
		{
			// A child finishing starts this behaviour's Ending children, not the child's own.
			PerformSubBehaviourByTiming(SkillTiming.Ending);
		}

		private void OnSingEndCallback(object sender, SkillBehaviourArgs e)
		{
			PerformSubBehaviourByTiming(SkillTiming.SingEnd);
		}

		private void OnSingBeginCallback(object sender, SkillBehaviourArgs e)
		{
			PerformSubBehaviourByTiming(SkillTiming.SingBegin);
		}

		private void OnSingSuccessCallback(object sender, SkillBehaviourArgs e)
		{
			PerformSubBehaviourByTiming(SkillTiming.SingSuccess);
		}

		//add hitting behaviour
		private void OnAddResultCallback(object sender, BehaviourCheckResultArgs e)
		{
			PerformSubBehaviourByTiming(SkillTiming.Hitting);
		}

		//the skill will check the timing
		private void OnNextTimingTriggerCallback(object sender, SkillBehaviourArgs e)
		{
			// The sender's own flag is checked again before asking the skill to run the named
			// timing across its behaviours.
			if (e.skillBehaviour.IsTriggerNextTiming)
			{
				ParentSkill.PerformByTiming(e.skillBehaviour.NextTimingType, e.skillBehaviour.NextTimingName);
			}
			
		}
		#endregion
		#endregion

		#region apply GM param
		/// <summary>
		/// Sets a GameParameter-style property by name through reflection on the runtime type;
		/// returns false if info is null or the type has no such property.
		/// </summary>
		public virtual bool ApplyParam(int subId, PropertyInfo info, object param)
		{
			if (info == null)
			{
				return false;
			}
			
			// The lookup is by name on this object's type, so a PropertyInfo taken from another
			// class still works if the names match.
			PropertyInfo property = this.GetType().GetProperty(info.Name);
			if (property != null)
			{
				//Cast the value to the right type.
				if (info.PropertyType == typeof(int))
				{
					if (param.GetType() == typeof(float))
					{
						//change it to int
						float fp = (float)param;
						// Floats are truncated for int properties: 2.7 becomes 2; an int property
						// paired with any other param type is left unchanged, yet true is still
						// returned.
						property.SetValue(this, (int)fp, null);
					}
					else if (param.GetType() == typeof(int))
					{
						property.SetValue(this, param, null);
					}
				}
				else
				{
					property.SetValue(this, param, null);
				}
				return true;
			}
			return false;
		}
		#endregion

		/// <summary>
		/// Links each condition to the current skill before its own setup, which may need that
		/// skill.
		/// </summary>
		public virtual void InitCondition()
		{
			foreach (SkillCondition condition in Conditions)
			{
				condition.ParentSkill = ParentSkill;
				condition.InitCondition();
			}
		}

		/// <summary>
		/// Gets the next behaviour timing. Used for sync client projectile spawning
		/// </summary>
		/// <returns>The next behaviour timing.</returns>
		public virtual SkillTiming GetNextBehaviourTiming()
		{
			// Callers can learn ahead of time which timing this behaviour will trigger; None when
			// it triggers nothing.
			if (IsTriggerNextTiming)
			{
				return NextTimingType;
			}
			return SkillTiming.None;
		}

		/// <summary>
		/// this method is optional for child class, for preload method other, when need to add behaviour, call this method 
		/// so all assets e.g. particle, models etc. can be preloaded and pooled for each component
		/// </summary>
		public virtual void PreloadAssets()
		{

		}
	}

	#region asset source
	/// <summary>
	/// The serialisable form of a behaviour, written by SkillBehaviour.MakeAsset and read by
	/// InitWithAsset; list and damage fields are created on first access so they are never null.
	/// </summary>
	[Serializable]
	public class SkillBehaviourAsset : SkillComponentAsset
	{
		public SkillBehaviourAsset(SkillAsset parentAsset):base(parentAsset){}

		#region base info
		[SerializeField]
		SkillBehaviourType		_type;
		public SkillBehaviourType					Type 
		{ 
			get 
			{
				// An unset type is derived once from Name and cached; Enum.Parse throws if Name
				// matches no member.
				if (_type == SkillBehaviourType.None)
				{
					_type = (SkillBehaviourType)Enum.Parse(typeof(SkillBehaviourType), Name);
				}
				return _type;
			} 
			set 
			{
				_type = value;
			}
		}
		
		[SerializeField]
		SkillTiming		_timing;
		public SkillTiming			Timing { get{ return _timing; } set { _timing = value; } }
		[SerializeField]
		string		_timingName;
		public string			TimingName { get{ return _timingName; } set { _timingName = value; } }
		
		[SerializeField]
		int		_performCount;
		public int			PerformCount { get{ return _performCount; } set { _performCount = value; } }
		
		[SerializeField]
		bool		_isBlock;
		public bool			IsBlock { get{ return _isBlock; } set { _isBlock = value; } }
		#endregion

		#region skill damage
		[SerializeField]
		SkillDamageAsset 			_skillDamage;
		public SkillDamageAsset		skillDamage 
		{ 
			get
			{ 
				if (_skillDamage == null)
				{
					_skillDamage = new SkillDamageAsset();
				}
				return _skillDamage;
			} 
		}
		#endregion

		#region next timing
		[SerializeField]
		bool		_triggerNextTiming;
		public bool			IsTriggerNextTiming {get { return _triggerNextTiming; } set { _triggerNextTiming = value; } }
		//when the next timing will be trigger
		[SerializeField]
		string		_nextTimingName;
		public string		NextTimingName { get { return _nextTimingName; } set { _nextTimingName = value; } }
		[SerializeField]
		SkillTiming		_nextTimingType;
		public SkillTiming		NextTimingType {get { return _nextTimingType; } set { _nextTimingType = value; } }
		
		[SerializeField]
		int			_nextTimingCount;
		public int			NextTimingCount {get { return _nextTimingCount; } set { _nextTimingCount = value; } }
		[SerializeField]
		float			_nextTimingInterval;
		public float			NextTimingInterval {get { return _nextTimingInterval; } set { _nextTimingInterval = value; } }
		[SerializeField]
		float			_nextTimingDelay;
		public float			NextTimingDelay {get { return _nextTimingDelay; } set { _nextTimingDelay = value; } }
		#endregion

		#region execution rate
		[SerializeField]
		float 		_performRate = 1;
		public float		PerformRate { get{ return _performRate; } set { _performRate = value; } }
		#endregion

		#region conditions
		[SerializeField]
		List<SkillConditionAsset>		_conditions;
		public List<SkillConditionAsset>	Conditions 
		{ 
			get
			{ 
				if (_conditions == null)
				{
					_conditions = new List<SkillConditionAsset>();
				}
				return _conditions;
			}
		}
		#endregion

		#region input params
		[SerializeField]
		List<InputParameterAsset>	_params;
		public List<InputParameterAsset>	Params 
		{
			get
			{
				if (_params == null)
				{
					_params = new List<InputParameterAsset>();
				}
				return _params;
			}
		}
		#endregion

		public override void CopyFrom (BaseDatabaseAsset asset)
		{
			base.CopyFrom (asset);
			// Copies settings and deep-copies damage, conditions and params, so the two assets
			// share no lists afterwards.
			SkillBehaviourAsset sba = (asset as SkillBehaviourAsset);
			Timing = sba.Timing;
			TimingName = sba.TimingName;
			NextTimingName = sba.NextTimingName;
			NextTimingType = sba.NextTimingType;
			IsTriggerNextTiming = sba.IsTriggerNextTiming;
			NextTimingInterval = sba.NextTimingInterval;
			NextTimingDelay = sba.NextTimingDelay;
			NextTimingCount = sba.NextTimingCount;
			PerformCount = sba.PerformCount;
			PerformRate = sba.PerformRate;
			IsBlock = sba.IsBlock;
			skillDamage.CopyFrom(sba.skillDamage);
			Conditions.Clear();
			foreach (SkillConditionAsset ca in sba.Conditions)
			{
				// Copied conditions are tied to this asset's ParentAsset, not the source's.
				SkillConditionAsset nca = new SkillConditionAsset(ParentAsset);
				nca.CopyFrom(ca);
				Conditions.Add(nca);
			}
			Params.Clear();
			foreach (InputParameterAsset ip in sba.Params)
			{
				InputParameterAsset nip = new InputParameterAsset();
				nip.CopyFrom(ip);
				Params.Add(nip);
			}
		}
	}
	#endregion
}
