/*
 * Runs one cast of a skill by firing its behaviours in timing phases and deciding when the cast
 * ends. Cast checks the caster, marks the skill as the caster's CurrentSkill, pays costs and
 * starts cooldowns, then BeginPerform runs the Beginning behaviours. Later phases are started by
 * behaviour events bound in SkillReset, such as sing begin and end, custom timings, results, hits
 * and behaviour finish. SkillEnd repeats the pass up to PerformCount times, then runs Ending,
 * raises OnSkillFinish, clears CurrentSkill and starts a job that recycles the skill.
 * ActiveNextSkill opens a time- and count-limited window for a chained skill, and
 * DisableThisSkillAndActiveParentSkill closes it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

using Utility.JobSystem;
using WelriLix.Util.Notify;

namespace GameSystem.SkillSystem
{
	
	
	public class Skill : SkillBase
	{
		/// <summary>
		/// Shared by every skill and used as the cast range whenever a skill's CastRange is zero or
		/// negative.
		/// </summary>
		public static float MeleeRange = 1.0f;	// skill range of melee

		private Character _castTarget;
		/// <summary>
		/// Set on a chained skill to point back at the skill that created it. DoCoolDown follows
		/// this link, and Cast clears the parent's NextSkill through it.
		/// </summary>
		private Skill _parentSkill;
		private Skill _nextSkill;

		/// <summary>
		/// Rune variants are kept apart for PVE and PVP; the RuneSkill getter picks one based on
		/// the caster's active bag.
		/// </summary>
		private Skill _runeSkill;
		private Skill _runeSkillPVP;

		/// <summary>
		/// Number of passes finished in this cast; SkillReset sets it to zero and SkillEnd adds one
		/// per pass.
		/// </summary>
		private int _performedCount;
		private int _savedValue;
        /// <summary>
        /// Filled from the length of the last Sing-type PlayAnimBehaviour added.
        /// </summary>
        private float _singDuration;
		
		public event EventHandler OnBeginCast;
		
		//完了イベント
		public event EventHandler OnSkillFinish;

		//Skill命中イベント
		public event EventHandler<DamageEventArgs> OnSkillMadeDamage;

        public event EventHandler<SkillBehaviourArgs> OnSingBegin;
        public event EventHandler<SkillBehaviourArgs> OnSingEnd;


		
		/// <summary>
		/// Each running job is kept in a field so Recycle can kill it before the skill goes back to
		/// the pool.
		/// </summary>
		private Job autoDestroyJob;
		private Job stopCastNextFrameJob;
		private Job activeSkillJob;
        /// <summary>
        /// Counters for the next-skill window: casts seen so far and the allowed number, compared
        /// in OnCastSkillCallback.
        /// </summary>
        public int NextSkillCastedCount;
        public int NextSkillActiveCount;
        /// <summary>
        /// Set from every result the calculator reports while this skill is subscribed, before the
        /// check that the result belongs to this skill.
        /// </summary>
        public SkillResultArgs lastSkillResult;
		
		public Skill()
		{
		
		}
		
		public Skill(int id) : base(id)
		{
		
		}
		
		public Skill(SkillAsset asset) : base(asset)
		{
		
		}
		
		/// <summary>
		/// Drops all event subscribers when the object is finalized.
		/// </summary>
		~Skill()
		{
			ClearEvents();
		}
		
		public override void ClearEvents()
		{
			base.ClearEvents();
			OnBeginCast = null;
			OnSkillFinish = null;
			OnSkillMadeDamage = null;
            OnSingBegin = null;
            OnSingEnd = null;
		}
		
		public Character CastTarget
		{
			get
			{
				return _castTarget;
			}
			set
			{
				_castTarget = value;
			}
		}
		
		public Skill ParentSkill
		{
			get
			{
				return _parentSkill;
			}
			set
			{
				_parentSkill = value;
			}
		}
		
		/// <summary>
		/// Returns the PVP variant only while the caster's active equip bag is the PVP skill bag;
		/// otherwise, including when there is no caster, it returns the PVE variant.
		/// </summary>
		public Skill RuneSkill
		{
			get
			{
				if (Caster != null && Caster.SkillMgr.activeEquipBag != null && 
					Caster.SkillMgr.activeEquipBag.Type == SkillCollectionType.PVPSkillBag)
					return _runeSkillPVP;
				return _runeSkill;
			}
		}
		    
        /// <summary>
        /// pvp chooses which of the two rune slots is written; the other slot is left unchanged.
        /// </summary>
        public void SetRuneSkill(Skill skill, bool pvp = false)
        {
        	if (pvp == true)
            	_runeSkillPVP = skill;
            else
            	_runeSkill = skill;
        }
		
		public Skill NextSkill
		{
			get
			{
				return _nextSkill;
			}
			set
			{
				_nextSkill = value;
			}
		}
		
		public int PerformedCount
		{
			get
			{
				return _performedCount;
			}
			set
			{
				_performedCount = value;
			}
		}

		public int SavedValue
		{
			get
			{
				return _savedValue;
			}
			set
			{
				_savedValue = value;
			}
		}

        public float SingDuration
        {
            get
            {
                return _singDuration;
            }
            set
            {
                _singDuration = value;
            }
        }
		
		/// <summary>
		/// The parent link is set before the base add, so the condition can already see its skill
		/// when the base class stores it.
		/// </summary>
		public override void AddCondition(SkillCondition con)
		{
			con.ParentSkill = this;
			base.AddCondition(con);
		}
		
		/// <summary>
		/// The condition is unlinked and recycled here, so callers must not use it after removing
		/// it.
		/// </summary>
		public override void RemoveCondition(SkillCondition con)
		{
			base.RemoveCondition(con);
			con.ParentSkill = null;
			con.ParentSkill = null;
			con.Recycle();
		}
		
		public override void AddParameter(SkillParameter param)
		{
			param.ParentSkill = this;
			base.AddParameter(param);
		}
		
		/// <summary>
		/// A null behaviour is logged and ignored. A sing animation sets SingDuration, and if there
		/// are several, the last one added wins. An ActiveNextSkillBehaviour creates its chained
		/// skill at once, sharing this skill's current Caster, and stores it as NextSkill.
		/// </summary>
		public override void AddBehaviour(SkillBehaviour beh)
		{
			if (beh == null) {
				Debug.Log("Error: Adding null behaviour!");
				return;
			}
			base.AddBehaviour(beh);
			beh.ParentSkill = this;

            PlayAnimBehaviour aniBeh = beh as PlayAnimBehaviour;

            if (aniBeh != null && aniBeh.AnimType == SkillAnimationType.Sing)
            {
                SingDuration = aniBeh.AnimLength;
            }

            ActiveNextSkillBehaviour activeNextSkillBeh = beh as ActiveNextSkillBehaviour;

            if (activeNextSkillBeh != null)
            {
                Skill skill = SkillManager.CreateSkill(activeNextSkillBeh.NextSkillId);
                skill.Caster = Caster;
                NextSkill = skill;
                skill.ParentSkill = this;
            }
		}
		
		/// <summary>
		/// Called from SkillReset, so handlers are attached at the start of each cast.
		/// </summary>
		public void BindBehaviourEvents()
		{
			foreach (SkillBehaviour beh in SkillBehaviours) {
				BindBehaviourEvents(beh);
			}
		}
		
		/// <summary>
		/// Subscribes to the events of each interface the behaviour implements, and to the finish
		/// event of every behaviour. It then lets the behaviour bind its own internal events.
		/// </summary>
		private void BindBehaviourEvents(SkillBehaviour beh)
		{
			if (beh.IsTriggerNextTiming) {
				beh.OnNextTimingTrigger += OnBehaviourTriggerTimingCallback;			
			}
			if (beh is ISkillBehaviourCheckResult) {
				var be = beh as ISkillBehaviourCheckResult;
				be.OnAddResult += OnAddSkillResult;
			}
			if (beh is ISkillBehaviourTiming) {
				var be = beh as ISkillBehaviourTiming;
				be.OnTriggerTiming += OnTriggerCustomTimingCallback;
			}
			if (beh is ISingBehaviour) {
				var be = beh as ISingBehaviour;
				be.OnSingSuccess += OnSingSuccessCallback;
                be.OnSingBegin += OnSingBeginCallback;
                be.OnSingEnd += OnSingEndCallback;
            }
			beh.OnBehaviourFinish += OnBehaviourFinished;
			beh.BindEvents();
		}


		/// <summary>
		/// Passes control to the behaviour's declared next timing. Custom timings are matched by
		/// name, and all other timings by type.
		/// </summary>
		private void OnBehaviourTriggerTimingCallback(object sender, SkillBehaviourArgs e)
		{
			if (e.skillBehaviour.IsTriggerNextTiming) {
				if (e.skillBehaviour.NextTimingType == SkillTiming.Custom)
					PerformByCustomTiming(e.skillBehaviour.NextTimingName);
				else
					PerformByTiming(e.skillBehaviour.NextTimingType);
			}
		}
		
		/// <summary>
		/// Same routing as the next-timing callback, but the timing comes from the event args
		/// rather than from the behaviour.
		/// </summary>
		private void OnTriggerCustomTimingCallback(object sender, SkillTimingEventArgs e)
		{
			if (e.Timing == SkillTiming.Custom)
				PerformByCustomTiming(e.TimingName);
			else
				PerformByTiming(e.Timing);
		}

        public void TriggerSkillSingBeginEvent(SkillBehaviour beh)
        {
            if (OnSingBegin!= null)
                OnSingBegin(this, new SkillBehaviourArgs(beh));
        }


        public void TriggerSkillSingEndEvent(SkillBehaviour beh)
        {
            if (OnSingEnd != null)
                OnSingEnd(this, new SkillBehaviourArgs(beh));
        }
        /// <summary>
        /// Order matters: subscribers hear about the sing end first, then SingEnd behaviours run,
        /// and only after that are the SingBeginToEnd behaviours, started at sing begin, stopped.
        /// </summary>
        private void OnSingEndCallback(object sender, SkillBehaviourArgs e)
        {
            TriggerSkillSingEndEvent(e.skillBehaviour);
            PerformByTiming(SkillTiming.SingEnd);
            StopPerformByTiming(SkillTiming.SingBeginToEnd);
        }

        /// <summary>
        /// Starts both SingBegin behaviours and SingBeginToEnd behaviours; the second group runs
        /// until OnSingEndCallback stops it.
        /// </summary>
        private void OnSingBeginCallback(object sender, SkillBehaviourArgs e)
        {
            TriggerSkillSingBeginEvent(e.skillBehaviour);
            PerformByTiming(SkillTiming.SingBegin);
            PerformByTiming(SkillTiming.SingBeginToEnd);
        }


		
		/// <summary>
		/// The removed behaviour is recycled, so the caller must drop any reference to it.
		/// </summary>
		public override void RemoveBehaviour(SkillBehaviour beh)
		{
			base.RemoveBehaviour(beh);
			beh.Recycle();
		}
		
		public override void AddAI(SkillAI ai)
		{
			base.AddAI(ai);
			ai.ParentSkill = this;
		}
		
		public override void RemoveAI(SkillAI ai)
		{
			base.RemoveAI(ai);
			ai.Recycle();
		}
		
		/// <summary>
		/// A single-target skill with no target fails, and any other skill with no target passes. A
		/// target without an actor fails. Reach is the cast range, or MeleeRange when that is zero
		/// or less, plus both bodies' radius times scale. Example: range 0 becomes 1.0, caster
		/// radius 0.5 at scale 2 adds 1.0 and target radius 0.5 at scale 1 adds 0.5, giving 2.5. A
		/// distance of 2.4 passes and 2.6 fails. Each early return closes its profiler sample.
		/// </summary>
		public bool CheckCastRange()
		{
            GameDebug.BeginSample("CheckCastRange init");
			if (CastTargetType == SkillTargetType.Single && CastTarget == null)
            {
                GameDebug.EndSample();
				return false;
            }
			
			if (CastTarget == null)
            {
                GameDebug.EndSample();
				return true;
            }
			
			if (CastTarget.OwnerActor == null)
            {
                GameDebug.EndSample();
				return false;
            }
            GameDebug.EndSample();
			
            GameDebug.BeginSample("CheckCastRange calc dis");
			float dis = Vector3.Distance(CastTarget.OwnerActor.transform.position, 
				Caster.OwnerActor.transform.position);

            GameDebug.EndSample();
			
            GameDebug.BeginSample("CheckCastRange compare dis");
			float range = CastRange;
			if (range <= 0.0f)
				range = Skill.MeleeRange;
			
			range += Caster.AINaviAgent.Radius * Caster.ScaleSize;
			if (CastTarget != null)
				range += CastTarget.AINaviAgent.Radius * CastTarget.ScaleSize;
			
			if (dis > range)
            {
                GameDebug.EndSample();
				return false;
            }
            GameDebug.EndSample();
			
			return true;
		}
		
		/// <summary>
		/// Skills that are not CastSkill always pass. Otherwise a common cooldown blocks, then the
		/// skill's own cooldown blocks, with rune skills checked under RelatedSkillId. Finally the
		/// slot cooldown is checked in whichever bag is active, PVE first. If neither bag is active
		/// the check passes.
		/// </summary>
		public bool CheckCoolDown()
		{
			if (SkillType != SkillType.CastSkill)
				return true;
				
			if (Caster.CoolDowns.GetCommonCD() != null)
				return false;
			
			if (BaseType == SkillBaseType.Rune || BaseType == SkillBaseType.RuneNextSkill)
			{
				if (Caster.CoolDowns.GetCoolDown(CoolDownType.Skill, RelatedSkillId) != null)
					return false;
			}
			else
			{
				if (Caster.CoolDowns.GetCoolDown(CoolDownType.Skill, Id) != null)
					return false;
			}
			
			EquipableSkillBag activeBag = null;
			if (Caster.SkillMgr.skillBagPVE.IsActive)
				activeBag = Caster.SkillMgr.skillBagPVE;
			else if (Caster.SkillMgr.skillBagPVP.IsActive)
				activeBag = Caster.SkillMgr.skillBagPVP;
			if (activeBag == null)
				return true;
			int slot = activeBag.GetSlotBySkill(Id);
			return Caster.CoolDowns.GetCoolDown(CoolDownType.SkillSlot, slot) == null;
		}
		
		/// <summary>
		/// When the GameDebug switch is off, the player's skills skip every check. Stun blocks all
		/// skills, while Silence blocks only CastSkill types. Range-type conditions are skipped
		/// here; each other condition must pass.
		/// </summary>
		public bool CheckConditions()
		{
			if (!GameDebug.CheckSkillCondition && Caster == ActorManager.Instance.player)
				return true;
			if (Caster == null)
				return false;
			
			if (Caster.CharaStates.HasState(CharacterStateType.Stun))
				return false;
			
			if (SkillType == SkillType.CastSkill &&
				Caster.CharaStates.HasState(CharacterStateType.Silence))
				return false;

			for (int i = 0; i < SkillConditions.Count; i++)
			{
                if (SkillConditions[i].ConditionType == SkillConditionType.SkillConditionRange)
                    continue;
                GameDebug.BeginSample("Skill.CheckCondition");
                if (!SkillConditions[i].CheckCondition())
				{
                    GameDebug.EndSample();
					return false;
				}
                GameDebug.EndSample();
            }
			return true;
		}
		
		/// <summary>
		/// A null target passes. Hostile skills reject targets with the caster's alignment,
		/// Friendly skills reject targets with any other alignment, and every other alignment value
		/// passes.
		/// </summary>
		public bool CheckAlignment(Character target)
		{
			if (target == null)
				return true;
			
			if (SkillAlignment == SkillAlignment.Hostile && 
				target.ActorAlignment == Caster.ActorAlignment)
				return false;
			
			if (SkillAlignment == SkillAlignment.Friendly &&
				target.ActorAlignment != Caster.ActorAlignment)
				return false;
			
			return true;
		}
		
		/// <summary>
		/// Passes only if every AI reports valid; a skill with no AIs passes.
		/// </summary>
		public bool CheckAI()
		{
			if (AIs.Count == 0)
				return true;
			
			foreach (SkillAI ai in AIs) {
				if (!ai.IsValid())
					return false;
			}
			
			return true;
		}
		
		
		
		/// <summary>
		/// Normal attacks get no cooldown. The slot cooldown uses the PVP bag when it is active and
		/// the PVE bag otherwise, and is added only for slots above zero. The call then repeats on
		/// the parent, so casting a chained skill also starts its parent's cooldowns.
		/// </summary>
		public void DoCoolDown(Character caster)
		{
                if (SkillType == SkillType.NormalAttck)
					return;
				
				// cd queue
				if (BaseType == SkillBaseType.Rune || BaseType == SkillBaseType.RuneNextSkill)
					caster.CoolDowns.AddCoolDown(CoolDownType.Skill, RelatedSkillId, CD, null);
				else
	                caster.CoolDowns.AddCoolDown(CoolDownType.Skill, Id, CD, null);

				EquipableSkillBag activeBag = caster.SkillMgr.skillBagPVE;
				if (caster.SkillMgr.skillBagPVP.IsActive)
					activeBag = caster.SkillMgr.skillBagPVP;
				if (activeBag != null) {
					int slot = activeBag.GetSlotBySkill(Id);
					if (slot > 0)
						caster.CoolDowns.AddCoolDown(CoolDownType.SkillSlot, slot, CD, null);
				}
				
				if (ParentSkill != null)
					ParentSkill.DoCoolDown(caster);
		}


		/// <summary>
		/// When the caster is already casting, the target has no actor, or the caster is dead, this
		/// instance is recycled and must not be used again.
		/// </summary>
		public void Cast(Character caster, Character target)
		{
            if (caster.CurrentSkill != null)
            {
                Recycle();
                return;
            }
			Caster = caster;
			CastTarget = target;

            if (target != null && target.OwnerActor == null)
            {
                Recycle();
                return;
            }

			if (Caster.IsDead())
            {
                Recycle();
                return;
            }
			
			// CurrentSkill is set before any event or behaviour runs, so listeners and behaviours
			// can already find it on the caster.
			Caster.CurrentSkill = this;

			if (OnBeginCast != null)
				OnBeginCast(this, null);
			
             NotifyMgr.Broadcast("game_character_cast_skill", this);

			if (target != caster && target != null)
				Caster.OwnerActor.Look(target.OwnerActor);

			foreach (SkillCondition con in SkillConditions) {
				SkillConditionCost costCon = con as SkillConditionCost;
				if (costCon != null)
					costCon.DoCost();
			}
			
			if (Caster.AI != null)
				Caster.AI.DoAction();

			Caster.OwnerActor.aiNaviAgent.Disable();
			
			// A skill that has a chained NextSkill does not cool down at cast time; its cooldown
			// comes later, for example from a child's DoCoolDown or when the next-skill window
			// closes.
			if (NextSkill == null)
				DoCoolDown(Caster);
			
			// A chained skill uses up its parent's link when cast, so the parent no longer offers
			// it.
			if (BaseType == SkillBaseType.NextSkill && ParentSkill != null)
				ParentSkill.NextSkill = null;
			
			bool casting = false;
			
			// SkillReset must run before BeginPerform, because it binds the behaviour events that
			// drive the later phases.
			SkillReset();
			Caster.skillCombo.Checked = false;
			IsFinished = false;
			casting = BeginPerform();
			
			// When no blocking behaviour is still running after the Beginning phase, the pass ends
			// at once.
			if (!casting)
				SkillEnd();
		}
		
		/// <summary>
		/// Runs all Beginning behaviours and returns true when at least one blocking behaviour is
		/// still Performing or Waiting afterwards. Behaviours with timing values 100 to 105 cause a
		/// subscription to the calculator's results; SkillEnd removes it using the same range, so
		/// both checks must stay the same.
		/// </summary>
		private bool BeginPerform()
		{
            GameDebug.BeginSample("Skill.BeginPerform");
            bool ret = false;
            bool hadResultAdd = false;
			
			Caster.skillCombo.InitCombo(this);
		    foreach (SkillBehaviour beh in SkillBehaviours) {
				if (beh.Timing == SkillTiming.Beginning)
				{
                    GameDebug.BeginSample("Skill.Perform " + beh.ToString());
					beh.Perform();
                    GameDebug.EndSample();
					if (beh.IsBlock)
					{
                        if (beh.BehaviourState == SkillBehaviourState.Performing
                        || beh.BehaviourState == SkillBehaviourState.Waiting)
                        {
                            ret = true;
                        }
                	}
				}

                if ((int)beh.Timing >= 100 && (int)beh.Timing <= 105)
					hadResultAdd = true;


			}

            if (hadResultAdd)
                SkillCalculator.Instance.OnResult += OnSkillResultCallback;
			
            GameDebug.EndSample();
			return ret;
		}

		/// <summary>
		/// Returns true when any behaviour matching the name is blocking, whatever state it is in
		/// after Perform.
		/// </summary>
		public virtual bool PerformByCustomTiming(string timingName)
		{
            GameDebug.BeginSample("Skill.PerformByCustomTiming " + timingName);
			bool ret = false;
			foreach (SkillBehaviour beh in SkillBehaviours) {
				if (beh.Timing == SkillTiming.Custom && beh.CustomTimingName == timingName)
				{
					if (beh.IsBlock)
						ret = true;
                    GameDebug.BeginSample(beh.ToString() + "Perform");
					beh.Perform();
                    GameDebug.EndSample();
				}
			}
            GameDebug.EndSample();
			return ret;
		}
		
		/// <summary>
		/// Custom-timing behaviours run only when their name equals timingName. A blocking
		/// behaviour with a matching timing still sets the return value even when a name mismatch
		/// stops it from running.
		/// </summary>
		public virtual bool PerformByTiming(SkillTiming timing, string timingName = "")
		{
            GameDebug.BeginSample("Skill.PerformByTiming " + timing.ToString());
			bool ret = false;
			foreach (SkillBehaviour beh in SkillBehaviours) {
				if (beh.Timing == timing)
				{
					if (beh.IsBlock)
						ret = true;
                    GameDebug.BeginSample(beh.ToString() + "Perform");
					if (beh.Timing == SkillTiming.Custom && beh.CustomTimingName == timingName)
						beh.Perform();
					else if (beh.Timing != SkillTiming.Custom)
						beh.Perform();
					GameDebug.EndSample();
				}
			}
            GameDebug.EndSample();
			return ret;
		}
		
		/// <summary>
		/// Stops every behaviour with this timing, whether or not it is running.
		/// </summary>
		public virtual void StopPerformByTiming(SkillTiming timing)
		{
    	    foreach (SkillBehaviour beh in SkillBehaviours) {
				if (beh.Timing == timing)
				{
					beh.StopPerform();
				}
			}
		}
				
		/// <summary>
		/// Receives every result the calculator reports; PerformSkillResultBehaviour drops those
		/// from other skills. Absorb triggers nothing. A dead target also runs ResultDead after the
		/// behaviours for the result type.
		/// </summary>
		private void OnSkillResultCallback(object sender, SkillResultArgs e)
		{
            lastSkillResult = e;
			switch(e.Result.ResultType) {
			case SkillResultType.Absorb:
				break;
			case SkillResultType.Dodge:
				PerformSkillResultBehaviour(SkillTiming.ResultDodge, e.Result);
				break;
			case SkillResultType.Hit:
				PerformSkillResultBehaviour(SkillTiming.ResultHit, e.Result);
				break;
			case SkillResultType.Miss:
				PerformSkillResultBehaviour(SkillTiming.ResultMiss, e.Result);
				break;
			case SkillResultType.Parry:
				PerformSkillResultBehaviour(SkillTiming.ResultParry, e.Result);
				break;
			}
			
			if (e.Result.Target.IsDead())
            {
				PerformSkillResultBehaviour(SkillTiming.ResultDead, e.Result);
            }
		}

		/// <summary>
		/// The behaviour that produced the result is skipped, so it does not trigger itself again.
		/// </summary>
		private void PerformSkillResultBehaviour(SkillTiming timing, SkillResult result)
		{
			if (result.skill != this)
				return;
			for (int i = 0; i < SkillBehaviours.Count; ++i) {
				SkillBehaviour be = SkillBehaviours[i];
				if (be.Timing == timing)
				{
					if (be == result.SourceBehaviour)
						continue;
                    GameDebug.BeginSample("PerformSkillResultBehaviour " + be.ToString());
					be.Perform();
                    GameDebug.EndSample();
				}
			}
		}
		
		/// <summary>
		/// Delays StopCast by one frame through a job; Recycle kills the job if it is still
		/// pending.
		/// </summary>
		public void StopCastNextFrame()
		{
			stopCastNextFrameJob = Job.Make(StopCastNextFrameJob());
		}

		private IEnumerator StopCastNextFrameJob()
		{
			yield return null;
			
			StopCast();
			
			stopCastNextFrameJob = null;
		}
		
		/// <summary>
		/// Every behaviour is stopped, not only blocking ones, before the pass ends through
		/// SkillEnd.
		/// </summary>
		public void StopCast()
		{
			foreach (SkillBehaviour beh in SkillBehaviours) {
				// stopperform use loopwhile, get some trouble when Recycle
                GameDebug.BeginSample("StopCast.StopPerform " + beh.ToString());
				beh.StopPerform();
                GameDebug.EndSample();
			}
			
			SkillEnd();
		}
		
		/// <summary>
		/// Projectile hits run the Hitting phase of this skill; pair each bind with
		/// UnBindProjectileHitEvent.
		/// </summary>
		public void BindProjectileHitEvent(Projectile proj)
		{
			if (proj != null)
				proj.OnProjectileHit += OnProjectileHitCallback;
		}
		
		public void UnBindProjectileHitEvent(Projectile proj)
		{
			if (proj != null)
				proj.OnProjectileHit -= OnProjectileHitCallback;
		}
		
		public void BindEvents(SkillComponent behaviour)
		{
			
		}
		
		/// <summary>
		/// Detaches the cast callback only while the next-skill window job is running, which is
		/// when ActiveNextSkill attached it.
		/// </summary>
		public void UnbindEvents(SkillComponent behaviour)
		{
            if (activeSkillJob != null)
            {
                Caster.OnCastSkill -= OnCastSkillCallback;
            }
		}
		
		/// <summary>
		/// Only each AI's first target is considered. A first target whose alignment does not suit
		/// the skill moves the search on to the next AI, and null is returned when none fits.
		/// </summary>
		public Character GetAITarget()
		{
			foreach (SkillAI ai in AIs)
			{
				List<Character> targets = ai.GetTargets();
				if (targets.Count > 0)
				{
			        if (SkillAlignment == SkillAlignment.Hostile && 
						targets[0].ActorAlignment == Caster.ActorAlignment)
						continue;
					
					if (SkillAlignment == SkillAlignment.Friendly &&
						targets[0].ActorAlignment != Caster.ActorAlignment)
						continue;
					return targets[0];
				}
			}
			return null;
		}
		
		private void OnAnimStrikeTiming(object obj, AnimationStrikeArgs args)
		{
			OnStrikeTiming();
		}
		
		/// <summary>
		/// The Striking phase is where damage is dealt.
		/// </summary>
		private void OnStrikeTiming()
		{
			// deal damage
			PerformByTiming(SkillTiming.Striking);
		}

		
		/// <summary>
		/// A behaviour that declares a next timing sends control there. Otherwise the AddResult
		/// phase runs first and then the Hitting phase.
		/// </summary>
		private void OnAddSkillResult(object beh, BehaviourCheckResultArgs args)
		{
			SkillBehaviour skillBeh = beh as SkillBehaviour;
			if (skillBeh != null && skillBeh.IsTriggerNextTiming) {
				PerformByTiming(skillBeh.NextTimingType, skillBeh.NextTimingName);		
			}
			else {
				PerformByTiming(SkillTiming.AddResult);
				PerformByTiming(SkillTiming.Hitting);
			}	

		}
		
		/// <summary>
		/// The pass ends only once every blocking behaviour is complete; non-blocking ones may
		/// still be running.
		/// </summary>
		private void OnBehaviourFinished(object obj, SkillBehaviourArgs args)
		{
			foreach (SkillBehaviour beh in SkillBehaviours) {
				if (beh.IsBlock && !beh.IsComplete())
					return;
			}
			
			SkillEnd();
		}
		
		/// <summary>
		/// Resets base state, rebinds behaviour events and restarts the pass count.
		/// </summary>
		public override void SkillReset()
		{
			base.SkillReset();
			BindBehaviourEvents();
			PerformedCount = 0;
		}

        /// <summary>
        /// Unsubscribes from results, then counts the finished pass. Example: with PerformCount 3,
        /// passes one and two give 1 and 2, which are below 3, so behaviours reset and BeginPerform
        /// runs again, subscribing once more. Pass three gives 3 and the cast finishes. A
        /// PerformCount of 0 or 1 finishes after the first pass.
        /// </summary>
        private void SkillEnd()
        {
            // unbind events
            bool hadResult = false;

            foreach (SkillBehaviour beh in SkillBehaviours)
            {
                if ((int)beh.Timing >= 100 && (int)beh.Timing <= 105)
                    hadResult = true;
            }

            if (hadResult)
                SkillCalculator.Instance.OnResult -= OnSkillResultCallback;

            PerformedCount++;
            if (PerformCount > 1 && PerformedCount < PerformCount)
            {
                ResetBehaviours();
                BeginPerform();
            }
            else
            {
                // IsFinished stops a second finish when several paths end the same cast.
                if (IsFinished)
                    return;
                IsFinished = true;

                PerformByTiming(SkillTiming.Ending);

                TriggerSkillFinishEvent();

                if (autoDestroyJob != null)
                    autoDestroyJob.KillJob();
                // Any earlier auto-destroy job is killed first, so only one recycle is pending.
                autoDestroyJob = Job.Make(AutoDestroy());
                if (Caster != null)
                {
                    if (Caster.OwnerActor != null)
                    {
                        Caster.OwnerActor.Look(null);
                    }
                    if (Caster.AI != null)
                        Caster.AI.StopAction();
                    Caster.CurrentSkill = null;
                }
            }
        }
		
		/// <summary>
		/// Checks once per frame until every behaviour reports it can be destroyed, or until about
		/// 30 seconds of frame time have passed, and then recycles the skill.
		/// </summary>
		IEnumerator AutoDestroy()
		{
			bool canDestroy = false;
			
			for (float time = 0.0f; !canDestroy && time < 30f; time += Time.deltaTime)
			{
				yield return null;
				canDestroy = true;
				for (int i = 0; i < SkillBehaviours.Count; ++i) {
					if (!SkillBehaviours[i].CanDestroy())
						canDestroy = false;
				}
			}
			autoDestroyJob = null;
			Recycle();
		}
		
		private void OnCheckConditionFailCallback(object sender, SkillCheckConditionArgs args)
		{
			
		}
		
		/// <summary>
		/// A successful sing runs the SingSuccess phase.
		/// </summary>
		private void OnSingSuccessCallback(object sender, SkillBehaviourArgs e)
        {
			PerformByTiming(SkillTiming.SingSuccess);
		}
		
		private void OnProjectileHitCallback(object sender, BehaviourCheckResultArgs args)
		{
			PerformByTiming(SkillTiming.Hitting);
		}
		
		private void TriggerSkillFinishEvent()
		{
			if (OnSkillFinish != null)
				OnSkillFinish(this, null);
		}
		
		/// <summary>
		/// Lets behaviours report damage to OnSkillMadeDamage subscribers, with the target
		/// attached.
		/// </summary>
		public void TriggerSkillMadeDamageEvent(Damage damage, Character target)
		{
			if (OnSkillMadeDamage != null)
				OnSkillMadeDamage(this, new DamageEventArgs(damage, target));
		}

		/// <summary>
		/// Copies conditions and behaviours pairwise by index, and only when both skills have the
		/// same count; a list whose count differs is left unchanged.
		/// </summary>
		public virtual void CopyFrom(Skill skill)
		{
			if (SkillConditions.Count == skill.SkillConditions.Count)
			{
				for (int i = 0; i < SkillConditions.Count; i++)
				{
					SkillConditions[i].CopyFrom(skill.SkillConditions[i]);
				}
			}

			if (SkillBehaviours.Count == skill.SkillBehaviours.Count)
			{
				for (int i = 0; i < SkillBehaviours.Count; i++)
				{
					SkillBehaviours[i].CopyFrom(skill.SkillBehaviours[i]);
				}
			}
		}

		/// <summary>
		/// Returns null when the database has no asset for this Id. Caster, target, level, active
		/// flag, next-skill counters and component state are copied; events, NextSkill and rune
		/// skills are not.
		/// </summary>
		public virtual Skill Clone()
		{
			SkillAsset asset = SkillDatabase.Instance.GetById(Id);
			if (asset == null)
				return null;
			
			Skill skill = SkillManager.CreateSkill(Id);
            skill.IsActive = IsActive;
			skill.Caster = Caster;
			skill.CastTarget = CastTarget;
			skill.Level = Level;
            skill.NextSkillActiveCount = NextSkillActiveCount;
            skill.NextSkillCastedCount = NextSkillCastedCount;
			skill.CopyFrom(this);
            return skill;
		}
		
		/// <summary>
		/// Only the level is taken from stored skill info.
		/// </summary>
		public void UpdateByStorage(skill_info info)
		{
			Level = info.skill_level;
		}
		/// <summary>
		/// Rune skills always run at level 1.
		/// </summary>
		public void UpdateByStorage(rune_info info)
		{
			Level = 1;
		}
		
		/// <summary>
		/// Does nothing when the skill is already active. Conditions and behaviours get their
		/// parent link before they are initialized, then Active-timing behaviours run and assets
		/// are preloaded.
		/// </summary>
		public void Init(Character chara)
		{
			if (IsActive)
				return;
			
			IsActive = true;
			Caster = chara;
			
			foreach (SkillCondition con in SkillConditions)
			{
				con.ParentSkill = this;
				con.InitCondition();
			}
			foreach (SkillBehaviour beh in SkillBehaviours)
			{
				beh.ParentSkill = this;
				beh.InitCondition();
			}
			PerformByTiming(SkillTiming.Active);
			
			// optional preload assets
			PreloadAssets();
		}
		
		/// <summary>
		/// Does nothing when already inactive. Only calculation-type conditions are shut down.
		/// </summary>
		public void Shutdown()
		{
			if (!IsActive)
				return;
			
			IsActive = false;
			foreach (SkillCondition con in SkillConditions)
			{
				if (con.ConditionType == SkillConditionType.SkillConditionCalculation)
					con.ShutDown();
			}
		}
		
		public void PreloadAssets()
		{
			GameDebug.BeginSample("Skill.PreloadAssets");
			foreach (SkillBehaviour beh in SkillBehaviours)
			{
				beh.PreloadAssets();
			}
			GameDebug.EndSample();
		}
		
		/// <summary>
		/// Applies the value to every parameter with this id, not only the first.
		/// </summary>
		public void SetParam(int id, object param){
			foreach (SkillParameter para in SkillParameters)
			{
				if (para.Id == id)
				{
					para.ApplyParam(param);
				}
			}
		}
		
		/// <summary>
		/// Writes the value into each input parameter with this id, across all behaviours.
		/// </summary>
		public void SetInputParam(int id, object param){
			foreach (SkillBehaviour beh in SkillBehaviours){
				
				foreach(InputParameter pa in beh.InputParams){
					if(pa.Id==id){
						pa.ParamValue = param;
					}
				}
			}
		}
		
		/// <summary>
		/// Recycles the whole NextSkill chain, clears the rune links and events, kills every
		/// pending job and detaches the cast callback before base recycling.
		/// </summary>
		public override void Recycle()
		{
			CastTarget = null;
			ParentSkill = null;
			if (NextSkill != null)
			{
				NextSkill.Recycle();
				NextSkill = null;
			}
			_runeSkill = null;
            _runeSkillPVP = null;
			ClearEvents();
			if (autoDestroyJob != null)
			{
				autoDestroyJob.KillJob();
				autoDestroyJob = null;
			}
			if (stopCastNextFrameJob != null)
			{
				stopCastNextFrameJob.KillJob();
				stopCastNextFrameJob = null;
			}
            if (activeSkillJob != null)
            {
                activeSkillJob.KillJob();
                activeSkillJob = null;
                if (Caster != null)
                    Caster.OnCastSkill -= OnCastSkillCallback;
            }
			
			base.Recycle();
		}

        /// <summary>
        /// Opens the window in which the chained skill may be cast. It closes after activeTime
        /// seconds or on the cast that makes the count go above activeCount; with activeCount 2,
        /// the third matching cast event closes it.
        /// </summary>
        public void ActiveNextSkill(float activeTime,int activeCount)
        {
            NextSkillCastedCount = 0;
            NextSkillActiveCount = activeCount;
            Caster.OnCastSkill += OnCastSkillCallback;
            Caster.TriggerActiveNextSkillEvent(this);
            activeSkillJob = Job.Make(ActiveSkillJob(activeTime));
        }
        /// <summary>
        /// Counts only casts of a skill with this Id and closes the window when the allowed count
        /// is exceeded.
        /// </summary>
        private void OnCastSkillCallback(object sender, SkillCastEventArgs e)
        {
            if (e.skill.Id == this.Id)
            {
                NextSkillCastedCount++;
                if (NextSkillCastedCount > NextSkillActiveCount)
                {
                    activeSkillJob.KillJob();
                    activeSkillJob = null;
                    DisableThisSkillAndActiveParentSkill();
                }
            }
        }
        /// <summary>
        /// Closes the window when the time runs out unless a count-based close killed this job
        /// first.
        /// </summary>
        IEnumerator ActiveSkillJob(float activeTime)
        {
            yield return new WaitForSeconds(activeTime);
            DisableThisSkillAndActiveParentSkill();
            activeSkillJob = null;
        }

        /// <summary>
        /// Stops the window job and the cast callback, then starts the cooldown and shuts the skill
        /// down. A UI notice is broadcast only when the caster is the local player, and the
        /// caster's disable event is always raised.
        /// </summary>
        public void DisableThisSkillAndActiveParentSkill()
        {
            if (activeSkillJob != null)
            {
                activeSkillJob.KillJob();
                activeSkillJob = null;
            }
            if (Caster == null)
            {
                return;
            }
            Caster.OnCastSkill -= OnCastSkillCallback;
            DoCoolDown(Caster);
            Shutdown();

            if (PlayerManager.Instance != null && Caster.UID == PlayerManager.Instance.player.UID)
            {
                NotifyMgr.Broadcast("game_player_disable_next_skill", this);
            } 
            Caster.TriggerDisableNextSkillEvent(this);

        }
	}
	

}
