/*
 * Defines the runtime base class for a buff's behaviours, the serializable asset that stores their
 * settings, and a small container for the targets one behaviour run produced. CreateInstance takes
 * a behaviour from a per-type object pool. InitWithAsset fills it from an asset, CopyFrom fills it
 * from another behaviour, and MakeAsset writes it back. At run time Prepare binds events and calls
 * a hook. Perform then checks the self-result guard, the conditions and a random rate, and runs
 * DoPerform at once or after Delay; DoPerform raises OnBehaviourPerform and may start a coroutine
 * that repeatedly raises OnNextTimingTrigger. StopBehaviour ends that chain and raises
 * OnBehaviourFinish, and Recycle kills a pending delayed perform, unhooks events and resets the
 * instance for reuse.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Utility;
using Utility.JobSystem;

namespace GameSystem.SkillSystem
{
    //处理器基类
    public abstract class BuffBehaviour : BuffComponent, IBuffBehaviour, IAssetConvertor<BuffBehaviourAsset>
    {

        /// <summary>
        /// Raised by TriggerBehaviourPerformEvent with null event args; all three events are wiped
        /// by ClearCallbacks, so listeners have to be attached again after each StopBehaviour or
        /// Recycle.
        /// </summary>
        public event System.EventHandler<BuffBehaviourEventArg> OnBehaviourPerform;
        public event System.EventHandler<BuffBehaviourEventArg> OnBehaviourFinish;
        /// <summary>
        /// Raised by TriggerNextTiming, which, unlike the other two events, passes an argument
        /// built from this behaviour.
        /// </summary>
        public event System.EventHandler<BuffBehaviourEventArg> OnNextTimingTrigger;

        private BuffBehaviourType _behaviourType;
        protected SkillTargetType _targetType;
        protected BuffTiming _timing;
        protected string _timingName;
        protected float _delay = 0;
        /// <summary>
        /// Set to Performing when the perform event is raised and to Completed when the finish
        /// event is raised; StopBehaviour reads it to decide whether an Ending chain trigger is
        /// due.
        /// </summary>
        private SkillBehaviourState _behaviourState;

        /// <summary>
        /// Characters whose OnCastSkill this behaviour is subscribed to, kept so BindEvents and
        /// UnbindEvents can remove exactly those handlers later.
        /// </summary>
        protected List<Character> _eventTargets;

        /// <summary>
        /// 处理器执行的概率
        /// </summary>
        protected float _performRate = 1f;

        //是否会触发后续的处理器
        private bool _triggerNextTiming = false;
        //触发后续处理器的时机
        private BuffTiming _nextTimingType;
        //后续处理器触发时间类型
        private BuffBehaviourTiming _nextTimingTiming;
        //后续处理器挂载的名字
        private string _nextTimingName;
        //后续处理器触发时间点
        private float _nextTimingDelay = 0;
        //后续处理器间隔时间
        private float _nextTimingInterval = 0;
        //后续处理器触发次数
        private int _nextTimingCount = 0;

        //打后续buff的job
        private Job nextTimingJob = null;

        //延迟执行的job
        private Job performJob = null;

        /// <summary>
        /// Every condition must pass in CheckConditions before Perform goes on; each condition
        /// holds its own ParentBuff, which the ParentBuff setter and Prepare keep in step with this
        /// behaviour's.
        /// </summary>
        private List<BuffCondition> _conditions;
        /// <summary>
        /// Input parameters are rebuilt, copied and serialized here; nothing in this class reads
        /// values from them.
        /// </summary>
        private List<InputParameter> _inputParams;

        /// <summary>
        /// Gets or sets the type of the behaviour.
        /// </summary>
        /// <value>The type of the behaviour.</value>
        public virtual BuffBehaviourType BehaviourType
        {
            get { return _behaviourType; }
            set { _behaviourType = value; }
        }

        /// <summary>
        /// Gets or sets the type of the target.
        /// </summary>
        /// <value>The type of the target.</value>
        public SkillTargetType TargetType
        {
            // Chooses how GetTargets picks characters from the parent buff.
            get { return _targetType; }
            set { _targetType = value; }
        }

        //挂载时机类型
        public BuffTiming Timing
        {
            get { return _timing; }
            set { _timing = value; }
        }

        public SkillBehaviourState BehaviourState
        {
            get { return _behaviourState;}
            set { _behaviourState = value;}
        }

        //挂载时机名字
        public string TimingName
        {
            get { return _timingName; }
            set { _timingName = value; }
        }

        [GameParameter("Buff")]
        public float PerformRate
        {
            // Values of 1 or more skip the random roll in Perform; lower values are the chance of
            // running, rolled once per Perform call.
            get { return _performRate; }
            set { _performRate = value; }
        }

        //延迟执行时间
        public float Delay
        {
            // Seconds Perform waits before DoPerform; zero or negative runs at once, and Recycle
            // resets it to 0.
            get { return _delay; }
            set { _delay = value; }
        }

        //是否会触发后续的处理器
        public bool IsTriggerNextTiming 
        {
            // When false, DoPerform and StopBehaviour start no chain and GetNextBehaviourTiming
            // reports None.
            get { return _triggerNextTiming; }
            set { _triggerNextTiming = value; }
        }

        //后续处理器挂载的名字
        public string NextTimingName
        {
            get { return _nextTimingName; }
            set { _nextTimingName = value; }
        }

        //触发后续处理器的时机
        public BuffTiming NextTimingType 
        {
            get { return _nextTimingType; }
            set { _nextTimingType = value; }
        }

        //后续处理器触发时间类型
        public BuffBehaviourTiming NextTimingTiming
        {
            // Beginning starts the chain from DoPerform and Ending fires one trigger from
            // StopBehaviour; other values start nothing in this class.
            get { return _nextTimingTiming; }
            set { _nextTimingTiming = value; }
        }

        //后续处理器延迟
        public float NextTimingDelay
        {
            // Seconds TriggerTimingJob waits before the first trigger; zero or negative means no
            // initial wait.
            get { return _nextTimingDelay; }
            set { _nextTimingDelay = value; }
        }

        //后续处理器触发次数
        [GameParameter("Buff")]
        public int NextTimingCount
        {
            // Number of triggers in a counted chain; TriggerTimingJob ignores it when the
            // behaviour's own Timing is BeginToEnd, and 0 or less triggers nothing.
            get { return _nextTimingCount; }
            set { _nextTimingCount = value; }
        }

        //后续处理器间隔时间
        [GameParameter("Buff")]
        public float NextTimingInterval
        {
            // Seconds between chain triggers; a counted chain also waits this long after its last
            // trigger before clearing its job handle.
            get { return _nextTimingInterval; }
            set { _nextTimingInterval = value; }
        }

        public List<Character> EventTargets
        {
            // Like Conditions and InputParams below, the list is created on first read, so callers
            // never see null.
            get
            {
                if(_eventTargets == null)
                {
                    _eventTargets = new List<Character>();
                }
                return _eventTargets;
            }
        }

        public List<BuffCondition> Conditions
        {
            get
            {
                if (_conditions == null)
                {
                    _conditions = new List<BuffCondition>();
                }
                return _conditions;
            }
        }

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

        public override Buff ParentBuff
        {
            get { return base.ParentBuff; }
            // Setting the parent buff also pushes it to every current condition, so conditions
            // check against the same buff as the behaviour.
            set
            {
                base.ParentBuff = value;
                foreach (var item in Conditions)
                {
                    item.ParentBuff = ParentBuff;
                }
            }
        }

        /// <summary>
        /// 清除buff的回调
        /// </summary>
        public virtual void ClearCallbacks()
        {
            // Drops every listener at once instead of unsubscribing each one; StopBehaviour calls
            // this only after raising the finish event, so listeners still receive that last
            // event.
            OnBehaviourPerform = null;
            OnBehaviourFinish = null;
            OnNextTimingTrigger = null;
        }       

        /// <summary>
        /// 准备执行
        /// </summary>
        public virtual void Prepare()
        {
            // Conditions are re-pointed to the current parent buff before any bound event can call
            // Perform, then events are bound, then the PrePerform hook runs.
            foreach (var item in Conditions)
            {
                item.ParentBuff = ParentBuff;
            }
            BindEvents();
            PrePerform();
        }

        /// <summary>
        /// Empty hook run at the end of Prepare, for subclasses to set themselves up before
        /// performing.
        /// </summary>
        public virtual void PrePerform()
        {

        }

        public virtual void BindEvents()
        {
            // Unsubscribes from the characters bound last time before clearing the list, so
            // calling Prepare again does not leave a second handler on the same character.
            foreach (var target in EventTargets)
            {
                if (target != null)
                {
                    target.OnCastSkill -= OnCastSkillCallback;
                }
            }
            EventTargets.Clear();
            // Targets are resolved again from TargetType on each bind, so changes to the owner or
            // results since the last bind are picked up.
            var targets = GetTargets();
            foreach (var target in targets)
            {
                //只有普通攻击的时候触发
                if (Timing == BuffTiming.NormalAttack)
                {
                    // For any other timing nothing is subscribed and EventTargets stays empty.
                    target.OnCastSkill += OnCastSkillCallback;
                    EventTargets.Add(target);
                }
            }
        }

        public virtual void UnbindEvents()
        {
            // Mirrors BindEvents; it also removes the OnEndCastSkill handler that DoPerform adds
            // on the parent buff's owner, so ParentBuff must still be set when this runs, which is
            // why Recycle calls it before clearing ParentBuff.
            foreach (var target in EventTargets)
            {
                if (target != null && Timing == BuffTiming.NormalAttack)
                {
                    target.OnCastSkill -= OnCastSkillCallback;
                }
            }
            EventTargets.Clear();
            if (Timing == BuffTiming.NormalAttack)
            {
                ParentBuff.Owner.OnEndCastSkill -= OnSkillEndCallback;
            }
        }

        private void OnCastSkillCallback(object sender, SkillCastEventArgs e)
        {
            // Only casts of the normal-attack skill type start a perform; other skills cast by a
            // bound target are ignored.
            if (Timing == BuffTiming.NormalAttack && e.skill.SkillType == SkillType.NormalAttck)
            {
                Perform();
            }
        }

        private bool CheckConditions()
        {
            // Returns false at the first failing condition, so later conditions are not evaluated;
            // an empty list passes.
            foreach (var con in Conditions)
            {
                if (!con.CheckCondition())
                {
                    return false;
                }
            }

            return true;
        }

        public void Perform()
        {
            // Skips when the parent buff's last skill result was produced by this behaviour, so a
            // behaviour does not perform again in reaction to its own result.
            if (ParentBuff.lastSkillResult != null && ParentBuff.lastSkillResult.Result.SourceBehaviour == this)
            {
                return;
            }

            if (!CheckConditions())
            {
                return;
            }

            // Example: with PerformRate 0.3 a roll of 0.45 is above the rate and the perform is
            // skipped, while a roll of 0.2 lets it run; a rate of 1 or more never rolls.
            if (PerformRate < 1 && UnityEngine.Random.Range(0.0f, 1.0f) > PerformRate)
            {
                //没有执行,绕开这次判断
                return;
            }

            // A positive Delay runs DoPerform from a coroutine job whose handle is kept in
            // performJob, so Recycle can kill it before it fires; otherwise DoPerform runs at
            // once.
            if (Delay > 0)
            {
                //执行任务
                performJob = Job.Make(PerformJob());
            }
            else
            {
                DoPerform();
            }
        }

        /// <summary>
        /// Coroutine for a delayed perform; Delay is read when the coroutine first runs.
        /// </summary>
        public virtual IEnumerator PerformJob()
        {
            yield return new WaitForSeconds(Delay);

            DoPerform();
        }

		/// <summary>
		/// Does the shared work of a perform: for normal-attack behaviours it tracks the end of the
		/// owner's skill cast, it raises the perform event, and it starts the next-timing chain
		/// when that is set to Beginning. A subclass override loses these steps unless it calls the
		/// base.
		/// </summary>
		public virtual void DoPerform()
		{
            if (Timing == BuffTiming.NormalAttack)
            {
                // Removing before adding keeps at most one OnEndCastSkill handler from this
                // behaviour on the owner, even when normal attacks perform repeatedly.
                ParentBuff.Owner.OnEndCastSkill -= OnSkillEndCallback;
                ParentBuff.Owner.OnEndCastSkill += OnSkillEndCallback;
            }
            TriggerBehaviourPerformEvent();
        
            if(IsTriggerNextTiming && NextTimingTiming == BuffBehaviourTiming.Beginning)
            {
                // The handle is kept so StopBehaviour can kill the chain, which for a BeginToEnd
                // behaviour never ends on its own.
                nextTimingJob = Job.Make(TriggerTimingJob());
            }
        }
        private void OnSkillEndCallback(object sender, SkillCastEventArgs e)
        {
            // Guards against a behaviour whose parent buff or owner has already been cleared
            // before calling the reset hook.
            if (Timing == BuffTiming.NormalAttack && ParentBuff != null && ParentBuff.Owner != null)
            {
                ResetBehaviour();
            }           
        }
        /// <summary>
        /// Waits NextTimingDelay if positive. If the behaviour's own Timing is BeginToEnd, it
        /// triggers every NextTimingInterval until the job is killed; otherwise it triggers
        /// NextTimingCount times. Example: delay 1, count 3 and interval 0.5 trigger at 1, 1.5 and
        /// 2 seconds, then wait 0.5 more before clearing nextTimingJob.
        /// </summary>
        private IEnumerator TriggerTimingJob()
        {
            int triggerCount = 0;
            if (NextTimingDelay > 0)
            {
                yield return new WaitForSeconds(NextTimingDelay);
            }
            if (Timing == BuffTiming.BeginToEnd)
            {
                while (true)
                {
                    TriggerNextTiming();
                    yield return new WaitForSeconds(NextTimingInterval);
                }
            }

            while (triggerCount < NextTimingCount)
            {
                TriggerNextTiming();
                triggerCount++;
                yield return new WaitForSeconds(NextTimingInterval);
            }
            nextTimingJob = null;
        }
        /// <summary>
        /// 停止执行
        /// </summary>
        public virtual void StopBehaviour()
        {
            // A chain set to Ending fires once here, but only if the behaviour performed and has
            // not yet completed.
            if (BehaviourState == SkillBehaviourState.Performing && IsTriggerNextTiming && NextTimingTiming == BuffBehaviourTiming.Ending)
            {
                TriggerNextTiming();
            }
            // Killing the job stops an endless BeginToEnd chain or any counted triggers still
            // pending.
            if (nextTimingJob != null)
            {
                nextTimingJob.KillJob();
                nextTimingJob = null;
            }
            // Raised before ClearCallbacks so finish listeners still hear it; it also sets the
            // state to Completed, so a second StopBehaviour call does not fire the Ending trigger
            // again.
            TriggerBehaviourFinishEvent();
            ClearCallbacks();
        }
        /// <summary>
        /// 重置执行中行为
        /// </summary>
        public virtual void ResetBehaviour()
        {

        }

		/// <summary>
		/// Copies every setting from the asset and rebuilds Conditions and InputParams as new
		/// instances created from the asset's entries. Each new condition gets the current
		/// ParentBuff, which may still be null at this point; Prepare points the conditions at the
		/// parent buff again later.
		/// </summary>
		public virtual void InitWithAsset(BuffBehaviourAsset asset)
		{
            BuffBehaviourAsset itemAsset = asset;

            if (itemAsset != null)
            {
                Id = itemAsset.Id;
                Timing = itemAsset.Timing;
                TimingName = itemAsset.TimingName;
                TargetType = itemAsset.TargetType;
                Delay = itemAsset.Delay;
                PerformRate = itemAsset.PerformRate;
                IsTriggerNextTiming = itemAsset.IsTriggerNextTiming;
                NextTimingTiming = itemAsset.NextTimingTiming;
                NextTimingCount = itemAsset.NextTimingCount;
                NextTimingDelay = itemAsset.NextTimingDelay;
                NextTimingInterval = itemAsset.NextTimingInterval;
                NextTimingName = itemAsset.NextTimingName;
                NextTimingType = itemAsset.NextTimingType;
                WindowRect = asset.WindowRect;
            }

            Conditions.Clear();
            foreach (var condAsset in itemAsset.Conditions)
            {
                BuffCondition cond = BuffCondition.CreateInstance(condAsset);
                cond.ParentBuff = ParentBuff;
                Conditions.Add(cond);
            }

            InputParams.Clear();
            foreach (var param in itemAsset.InputParams)
            {
                var p = InputParameter.CreateInstance(param);
                InputParams.Add(p);
            }            
        }

		/// <summary>
		/// Maps each behaviour type to its subclass and takes an instance from that subclass's
		/// object pool. It then stores the type and sets Name to the enum member's name. The enum
		/// members here match the class names, which matters because MakeAsset stores the class
		/// name and BuffBehaviourAsset.Type parses it back into a type.
		/// </summary>
		public static BuffBehaviour CreateInstance(BuffBehaviourType type)
		{
            BuffBehaviour behaviour = null;
		    switch (type) {
                case BuffBehaviourType.ModifyStatBehaviour:
                    behaviour = ObjectPool<ModifyStatBehaviour>.Instance.GetObjectFromPool();
                    break;
                case BuffBehaviourType.StunBehaviour:
                    behaviour = ObjectPool<StunBehaviour>.Instance.GetObjectFromPool();
                    break;
                case BuffBehaviourType.PlayEffectBehaviour:
                    behaviour = ObjectPool<PlayEffectBehaviour>.Instance.GetObjectFromPool();
                    break;
                case BuffBehaviourType.DamageBehaviour:
                    behaviour = ObjectPool<DamageBehaviour>.Instance.GetObjectFromPool();
                    break;
                case BuffBehaviourType.SaveValueBehaviour:
                    behaviour = ObjectPool<SaveValueBehaviour>.Instance.GetObjectFromPool();
                    break;
                case BuffBehaviourType.SphereCheckBehaviour:
                    behaviour = ObjectPool<SphereCheckBehaviour>.Instance.GetObjectFromPool();
                    break;
                case BuffBehaviourType.StrikeBehaviour:
                    behaviour = ObjectPool<StrikeBehaviour>.Instance.GetObjectFromPool();
                    break;
                case BuffBehaviourType.TransformBehaviour:
                    behaviour = ObjectPool<TransformBehaviour>.Instance.GetObjectFromPool();
                    break;
                case BuffBehaviourType.BuffSoundEffectBehaviour:
                    behaviour = ObjectPool<BuffSoundEffectBehaviour>.Instance.GetObjectFromPool();
                    break;
                case BuffBehaviourType.BuffCoolDownBehaviour:
                    behaviour = ObjectPool<BuffCoolDownBehaviour>.Instance.GetObjectFromPool();
                    break;
                case BuffBehaviourType.CharacterStateBehaviour:
                    behaviour = ObjectPool<CharacterStateBehaviour>.Instance.GetObjectFromPool();
                    break;
                case BuffBehaviourType.RemoveBuffBehaviour:
                    behaviour = ObjectPool<RemoveBuffBehaviour>.Instance.GetObjectFromPool();
                    break;
                case BuffBehaviourType.AddNewBuffBehaviour:
                    behaviour = ObjectPool<AddNewBuffBehaviour>.Instance.GetObjectFromPool();
                    break;
                case BuffBehaviourType.ModifyApplyDamageBehaviour:
                    behaviour = ObjectPool<ModifyApplyDamageBehaviour>.Instance.GetObjectFromPool();
                    break;
                case BuffBehaviourType.ModifyPetAttrBehaviour:
                    behaviour = ObjectPool<ModifyPetAttrBehaviour>.Instance.GetObjectFromPool();
                    break;
                default:
                    break;
            }
            behaviour.BehaviourType = type;
            behaviour.Name = type.ToString();

			return behaviour;
		}

        /// <summary>
        /// Builds a pooled behaviour of the asset's Type and loads the asset into it; reading Type
        /// may parse the asset's Name when no type was stored.
        /// </summary>
        public static BuffBehaviour CreateInstance(BuffBehaviourAsset asset)
        {
            BuffBehaviour behaviour = CreateInstance(asset.Type);
            behaviour.InitWithAsset(asset);
            return behaviour;
        }

        /// <summary>
        /// The state changes before listeners run, so a listener that calls StopBehaviour sees
        /// Performing and can fire an Ending chain trigger.
        /// </summary>
        public void TriggerBehaviourPerformEvent()
        {
            BehaviourState = SkillBehaviourState.Performing;
            if (OnBehaviourPerform != null)
            {
                // The profiler sample, labelled with the delegate's method name, is taken only
                // when there are listeners and wraps just the invocation.
                GameDebug.BeginSample("TriggerBehaviourPerformEvent"+ OnBehaviourPerform.Method.Name);
                OnBehaviourPerform(this, null);
                GameDebug.EndSample();
            }
        }

        /// <summary>
        /// Marks the behaviour Completed before notifying, so listeners already see the final
        /// state.
        /// </summary>
        public void TriggerBehaviourFinishEvent()
        {
            BehaviourState = SkillBehaviourState.Completed;
            if (OnBehaviourFinish != null)
            {
                GameDebug.BeginSample("TriggerBehaviourFinishEvent" + OnBehaviourFinish.Method.Name);
                OnBehaviourFinish(this, null);
                GameDebug.EndSample();
            }
        }

        /// <summary>
        /// 激活后续的Buff
        /// </summary>
        protected void TriggerNextTiming()
        {
            // Does nothing when no listener is attached.
            if (OnNextTimingTrigger != null)
            {
                OnNextTimingTrigger(this, new BuffBehaviourEventArg(this));
            }
        }

		/// <summary>
		/// Copies another behaviour's settings and deep-copies its conditions and input parameters
		/// into fresh instances of the same types; the copied conditions take this behaviour's
		/// ParentBuff, not the source's.
		/// </summary>
		public virtual void CopyFrom(BuffBehaviour beh)
		{
            Id = beh.Id;
            Timing = beh.Timing;
            TimingName = beh.TimingName;
            TargetType = beh.TargetType;
            Delay = beh.Delay;
            PerformRate = beh.PerformRate;
            IsTriggerNextTiming = beh.IsTriggerNextTiming;
            NextTimingTiming = beh.NextTimingTiming;
            NextTimingCount = beh.NextTimingCount;
            NextTimingDelay = beh.NextTimingDelay;
            NextTimingInterval = beh.NextTimingInterval;
            NextTimingName = beh.NextTimingName;
            NextTimingType = beh.NextTimingType;

            Conditions.Clear();
            foreach (var con in beh.Conditions)
            {
                var newCon = BuffCondition.CreateInstance(con.Type);
                newCon.CopyFrom(con);
                newCon.ParentBuff = ParentBuff;

                Conditions.Add(newCon);
            }
            InputParams.Clear();
            foreach (var param in beh.InputParams)
            {
                var p = InputParameter.CreateInstance(param.ParamType);
                p.CopyFrom(param);
                InputParams.Add(p);
            }
        }

		/// <summary>
		/// Takes a pooled instance of the same BehaviourType, so the clone is the same subclass,
		/// then copies this behaviour into it through the virtual CopyFrom.
		/// </summary>
		public virtual BuffBehaviour Clone()
		{
            var newInst = CreateInstance(BehaviourType);
            newInst.CopyFrom(this);

            return newInst;
        }

        //target有效性检测
        protected bool IsTargetValid(Character tgt)
        {
            // A target counts as valid only if it exists, is alive, is not being recycled and
            // still has an OwnerActor; GetTargets applies this check to every target type except
            // Self.
            if (tgt == null)
            {
                return false;
            }

            if (tgt.IsDead())
            {
                return false;
            }

            if (tgt.Recycling)
            {
                return false;
            }

            if (tgt.OwnerActor == null)//已经被remove
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a new list on each call, possibly empty, built from the parent buff according to
        /// TargetType. Self adds the owner without validation, Result merges the valid targets of
        /// all recorded behaviour results without duplicates, and any unlisted type behaves like
        /// Single.
        /// </summary>
        public virtual List<Character> GetTargets()
        {
            List<Character> res = new List<Character>();
            switch (TargetType)
            {
                case SkillTargetType.Single:
                    if (IsTargetValid(ParentBuff.Owner))
                    {
                        res.Add(ParentBuff.Owner);
                    }
                    break;
                case SkillTargetType.Self:
                    res.Add(ParentBuff.Owner);
                    break;
                case SkillTargetType.Result:
                    foreach (var item in ParentBuff.BehaviourResults)
                    {
                        foreach (var t in item.Targets)
                        {
                            if(!IsTargetValid(t.Target))
                            {
                                continue;
                            }
                            if(!res.Contains(t.Target))
                            {
                                res.Add(t.Target);
                            }
                        }
                    }
                    break;
                case SkillTargetType.DamageSource:
                    // Prefers the caster of the skill behind the last result; if there is no skill
                    // or its caster is invalid, it falls back to the caster of the buff behind it.
                    // For example, a result from a buff hit with no skill yields the buff's
                    // caster.
                    if (ParentBuff.lastSkillResult != null)
                    {
                        if (ParentBuff.lastSkillResult.Result.skill != null && IsTargetValid(ParentBuff.lastSkillResult.Result.skill.Caster))
                        {
                            res.Add(ParentBuff.lastSkillResult.Result.skill.Caster);
                        }
                        else if (ParentBuff.lastSkillResult.Result.buff != null && IsTargetValid(ParentBuff.lastSkillResult.Result.buff.Caster))
                        {
                            res.Add(ParentBuff.lastSkillResult.Result.buff.Caster);
                        }                        
                    }
                    break;
                case SkillTargetType.DamageTarget:
                    if (ParentBuff.lastSkillResult != null && ParentBuff.lastSkillResult.Result != null && IsTargetValid(ParentBuff.lastSkillResult.Result.Target))
                    {
                        res.Add(ParentBuff.lastSkillResult.Result.Target);
                    }
                    break;
                case SkillTargetType.Caster:
                    if (IsTargetValid(ParentBuff.Caster))
                    {
                        res.Add(ParentBuff.Caster);
                    }
                    break;
                default:
                    if (IsTargetValid(ParentBuff.Owner))
                    {
                        res.Add(ParentBuff.Owner);
                    }
                    break;
            }
            return res;
        }

		/// <summary>
		/// Hook for subclasses; Recycle calls it after killing a pending perform and before events
		/// are unbound.
		/// </summary>
		public virtual void Release()
		{
		}

        public virtual void PreloadAssets()
        {

        }

        /// <summary>
        /// Writes this behaviour back into the given asset and replaces the asset's condition and
        /// parameter lists with newly built assets. A behaviour whose Id is 0 or below first gets
        /// one from the parent asset's CreateComponentID, so the behaviour and the asset keep the
        /// same Id. Name is set to the runtime class name, which Type parses later when no type was
        /// stored.
        /// </summary>
        public virtual BuffBehaviourAsset MakeAsset(BuffBehaviourAsset asset)
        {
            BuffBehaviourAsset itemAsset = asset;
            if (Id <= 0)
            {
                Id = asset.ParentAsset.CreateComponentID();
            }
            if (itemAsset != null)
            {
                itemAsset.Id = Id;
                itemAsset.Name = this.GetType().Name;
                itemAsset.Timing = Timing;
                itemAsset.TimingName = TimingName;
                itemAsset.Delay = Delay;
                itemAsset.TargetType = TargetType;
                itemAsset.PerformRate = PerformRate;
                itemAsset.IsTriggerNextTiming = IsTriggerNextTiming;
                itemAsset.NextTimingTiming = NextTimingTiming;
                itemAsset.NextTimingCount = NextTimingCount;
                itemAsset.NextTimingDelay = NextTimingDelay;
                itemAsset.NextTimingInterval = NextTimingInterval;
                itemAsset.NextTimingName = NextTimingName;
                itemAsset.NextTimingType = NextTimingType;
                itemAsset.WindowRect = WindowRect;


                itemAsset.Conditions.Clear();
                foreach (var con in Conditions)
                {
                    var condAsset = new BuffConditionAsset(asset.ParentAsset);
                    con.MakeAsset(condAsset);
                    itemAsset.Conditions.Add(condAsset);
                }

                itemAsset.InputParams.Clear();
                foreach (var param in InputParams)
                {
                    var p = new InputParameterAsset();
                    param.MakeAsset(p);
                    itemAsset.InputParams.Add(p);
                }
            }

            return itemAsset;
        }

        /// <summary>
        /// Subclasses return true to mark themselves as control behaviours; the base answers false.
        /// </summary>
        public virtual bool IsControlBehaviour()
        {
            return false;
        }

        /// <summary>
        /// Returns the behaviour to a reusable state. A pending delayed perform is killed so it
        /// cannot fire on a recycled object. Then the Release hook runs, events are unhooked while
        /// ParentBuff is still set, listeners and conditions are dropped, and Delay and PerformRate
        /// go back to 0 and 1.
        /// </summary>
        public override void Recycle()
        {
            if (performJob != null)
            {
                performJob.KillJob();
                performJob = null;
            }
            Release();
            UnbindEvents();
            ClearCallbacks();
            foreach (var con in Conditions)
            {
                con.Recycle();
            }
            Conditions.Clear();
            // Conditions are already empty here, so the ParentBuff setter passes null to none of
            // them.
            ParentBuff = null;
            Delay = 0;
            PerformRate = 1;
            base.Recycle();
        }

        /// <summary>
        /// Sets the property of the same name on this runtime type to param. For an int property, a
        /// float param is truncated, so 2.7f becomes 2; other property types take param as it is,
        /// and the reflection call throws if the types do not fit. Returns false when propInfo is
        /// null or this type has no property of that name.
        /// </summary>
        public virtual bool ApplyParam(int id, System.Reflection.PropertyInfo propInfo, object param)
        {
            if (propInfo == null) {
                return false;
            }
            var pInfo = this.GetType().GetProperty(propInfo.Name);
            if (pInfo != null)
            {
                if (propInfo.PropertyType == typeof (int)) {
                    if (param.GetType() == typeof (float)) {
                        var val = (float)param;
                        pInfo.SetValue(this, (int)val, null);
                    }
                    else if(param.GetType() == typeof(int))
                    {
                        pInfo.SetValue(this, param, null);
                    }
                }
                else {
                    pInfo.SetValue(this, param, null);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds param to the current value of the same-named property. For an int property, a float
        /// param is added as a float and then truncated: current 3 plus 1.5f gives 4.5, stored as
        /// 4. Any other property is treated as float, so its current value and param both have to
        /// be boxed floats or the unboxing casts throw.
        /// </summary>
        public virtual bool AddParam(int id, System.Reflection.PropertyInfo propInfo, object param)
        {
            if (propInfo == null)
            {
                return false;
            }
            var pInfo = this.GetType().GetProperty(propInfo.Name);
            if (pInfo != null)
            {
                object curVal = pInfo.GetValue(this, null);
                if (propInfo.PropertyType == typeof(int))
                {
                    if (param.GetType() == typeof(float))
                    {
                        float val = (float)param;
                        val += (int)curVal;
                        pInfo.SetValue(this, (int)val, null);
                    }
                    else if (param.GetType() == typeof(int))
                    {
                        int val = (int)param;
                        val += (int)curVal;
                        pInfo.SetValue(this, val, null);
                    }
                }
                else
                {
                    float val = (float)curVal;
                    val += (float)param;
                    pInfo.SetValue(this, val, null);
                }
                
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reports the timing at which the chained behaviour is to attach, or None when this
        /// behaviour does not chain.
        /// </summary>
        public virtual BuffTiming GetNextBehaviourTiming()
        {
            if (IsTriggerNextTiming)
            {
                return NextTimingType;
            }
            return BuffTiming.None;
        }
    }

    //buff处理器资源基类
    [System.Serializable]
    public class BuffBehaviourAsset : BuffComponentAsset
    {
        /// <summary>
        /// Serialized settings that mirror BuffBehaviour's properties; InitWithAsset reads them and
        /// MakeAsset writes them.
        /// </summary>
        [SerializeField]
        private BuffBehaviourType _type;

        [SerializeField]
        private BuffTiming _timing;

        [SerializeField]
        private string _timingName;

        [SerializeField]
        private float _delay;

        [SerializeField]
        private SkillTargetType _targetType;

        /// <summary>
        /// Damage settings live only on the asset; CopyFrom copies them, and the base behaviour
        /// class neither reads nor writes them.
        /// </summary>
        [SerializeField]
        private SkillDamageAsset _damage;

        [SerializeField]
        private bool _triggerNextTiming;

        [SerializeField]
        private BuffTiming _nextTimingType;

        [SerializeField]
        private BuffBehaviourTiming _nextTimingTiming;

        [SerializeField]
        private float _nextTimingDelay;

        [SerializeField]
        private int _nextTimingCount;

        [SerializeField]
        private float _nextTimingInterval;

        [SerializeField]
        private string _nextTimingName;

        /// <summary>
        /// Defaults to 1, so a new asset always performs.
        /// </summary>
        [SerializeField]
        private float _performRate = 1;

        [SerializeField]
        private List<BuffConditionAsset> _conditions;

        [SerializeField]
        private List<InputParameterAsset> _inputParams;
        
        #region Properties

        /// <summary>
        /// The parent asset is passed to the base; condition assets built in CopyFrom are tied to
        /// the same ParentAsset.
        /// </summary>
        public BuffBehaviourAsset(BuffAsset parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public BuffBehaviourType Type
        {
            get
            {
                // When no type was stored (None), the type is parsed from Name and cached;
                // Enum.Parse throws if Name is not a member's name.
                if (_type == BuffBehaviourType.None)
                {
                    _type = (BuffBehaviourType)System.Enum.Parse(typeof(BuffBehaviourType), Name);
                }
                return _type;
            }
            set { _type = value; }
        }

        public BuffTiming Timing
        {
            get { return _timing; }
            set { _timing = value; }
        }

        public string TimingName
        {
            get { return _timingName; }
            set { _timingName = value; }
        }

        public float Delay
        {
            get { return _delay; }
            set { _delay = value; }
        }

        public float PerformRate 
        {
            get { return _performRate; }
            set { _performRate = value; }
        }

        public SkillTargetType TargetType
        {
            get { return _targetType; }
            set { _targetType = value; }
        }

        public SkillDamageAsset BuffDamage
        {
            get
            {
                // Created on first read, like Conditions and InputParams below, so callers never
                // see null.
                if(_damage == null)
                {
                    _damage = new SkillDamageAsset();
                }
                return _damage;
            }
            set { _damage = value; }
        }

        public bool IsTriggerNextTiming
        {
            get { return _triggerNextTiming; }
            set { _triggerNextTiming = value; }
        }

        public string NextTimingName
        {
            get { return _nextTimingName; }
            set { _nextTimingName = value; }
        }

        public BuffTiming NextTimingType
        {
            get { return _nextTimingType; }
            set { _nextTimingType = value; }
        }

        public BuffBehaviourTiming NextTimingTiming
        {
            get { return _nextTimingTiming; }
            set { _nextTimingTiming = value; }
        }

        public int NextTimingCount
        {
            get { return _nextTimingCount; }
            set { _nextTimingCount = value; }
        }

        public float NextTimingInterval
        {
            get { return _nextTimingInterval; }
            set { _nextTimingInterval = value; }
        }

        public float NextTimingDelay
        {
            get { return _nextTimingDelay; }
            set { _nextTimingDelay = value; }
        }

        public List<BuffConditionAsset> Conditions 
        { 
            get
            {
                if(_conditions == null)
                {
                    _conditions = new List<BuffConditionAsset>();
                }
                return _conditions;
            }
        }

        public List<InputParameterAsset> InputParams
        {
            get
            {
                if (_inputParams == null)
                {
                    _inputParams = new List<InputParameterAsset>();
                }
                return _inputParams;
            }
        }

        #endregion

        /// <summary>
        /// Copies another behaviour asset's settings into this one and rebuilds conditions and
        /// input parameters as new assets tied to this asset's ParentAsset. The damage settings are
        /// copied into this asset's own BuffDamage object, so the two assets do not share it.
        /// </summary>
        public override void CopyFrom(BaseDatabaseAsset asset)
        {
            base.CopyFrom(asset);
            BuffBehaviourAsset itemAsset = (BuffBehaviourAsset)asset;

            if (itemAsset != null)
            {
                Timing = itemAsset.Timing;
                TimingName = itemAsset.TimingName;
                TargetType = itemAsset.TargetType;
                Delay = itemAsset.Delay;
                NextTimingName = itemAsset.NextTimingName;
                NextTimingType = itemAsset.NextTimingType;
                IsTriggerNextTiming = itemAsset.IsTriggerNextTiming;
                NextTimingTiming = itemAsset.NextTimingTiming;
                NextTimingInterval = itemAsset.NextTimingInterval;
                NextTimingDelay = itemAsset.NextTimingDelay;
                BuffDamage.CopyFrom(itemAsset.BuffDamage);
                Conditions.Clear();
                foreach (var con in itemAsset.Conditions)
                {
                    var condAsset = new BuffConditionAsset(ParentAsset);
                    condAsset.CopyFrom(con);
                    Conditions.Add(condAsset);
                }
                InputParams.Clear();
                foreach (var p in itemAsset.InputParams)
                {
                    var param = new InputParameterAsset();
                    param.CopyFrom(p);
                    InputParams.Add(param);
                }
            }
        }
    }

    /// <summary>
    /// 缓存技能处理的结果,供entiry获取结果作为后续处理器的输入
    /// </summary>
    public class BuffBehaviourResult 
    {
        /// <summary>
        /// Targets collected by one behaviour run, kept unique by reference through AddTarget.
        /// </summary>
        private List<SkillResultTarget> _targets;

        private BuffBehaviour _fromBehaviour = null;

        private int _handledCount = 0;

        public BuffBehaviourResult()
        {
        }

        public List<SkillResultTarget> Targets
        {
            get
            {
                if (_targets == null)
                {
                    _targets = new List<SkillResultTarget>();
                }
                return _targets;
            }
            set
            {
                _targets = value;
            }
        }

        public BuffBehaviour FromBehaviour
        {
            get { return _fromBehaviour; }
            set { _fromBehaviour = value; }
        }

        public int HandledCount
        {
            get { return _handledCount; }
            set { _handledCount = value; }
        }

        public void AddTarget(Character target, Vector3 sourcePt)
        {
            // Adds the target with order 0.
            AddTarget(target, sourcePt, 0);
        }

        public void AddTarget(Character target, Vector3 sourcePt, int order)
        {
            //find target
            foreach (var item in Targets)
            {
                // A character already present keeps its first source point and order; the new
                // values are dropped.
                if(item.Target == target)
                {
                    return;
                }
            }
            Targets.Add(new SkillResultTarget(target, sourcePt, order));
        }

        public void SortTargetsByOrder()
        {
            // OrderBy is stable, so targets with equal Order keep their insertion order; the list
            // is replaced, so a reference taken from Targets before sorting keeps the old order.
            Targets = Targets.OrderBy<SkillResultTarget, int>(o => o.Order).ToList();
        }
    }
}
