/*
 * Runtime buff built from a BuffAsset, or copied from another Buff, holding child behaviours,
 * conditions, parameters and timing nodes. Perform resets SavedValue and raises OnBuffBegin. It
 * then calls Prepare, which subscribes to behaviour events and, depending on behaviour timings, to
 * SkillCalculator's events. After that it runs Beginning/BeginToEnd behaviours and starts a Job
 * that waits out the remaining time and calls PerformEnd. SkillCalculator callbacks filter each
 * result by who caused it and who received it, then dispatch behaviours by BuffTiming through
 * PerformByTiming. PerformEnd runs Ending behaviours, unsubscribes, raises OnBuffEnd and recycles
 * the buff, so a buff must be re-initialised before it is performed again.
 */
using Utility;
using Utility.JobSystem;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using System;
using GameSystem;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// 所有Buff实例的基类<br/>
    /// 描述了所有技能效果的集合和作用对象的选择规则，包括执行时间点等等<br/>
    /// 
    /// 使用方法：<br/>
    /// 1、调用构造函数创建Buff对象 <br/>
    /// 2、调用Perform()方法启动效果<br/>
    /// 3、调用StopBuff()方法停止并清除Buff效果<br/>
    /// </summary>
	public class Buff : IBuffBase, IObjectPoolMethods
    {
        /// <summary>
        /// OnBuffBegin is raised by Perform before any behaviour runs, and OnBuffEnd by PerformEnd
        /// just before Recycle; ClearCallbacks drops both but leaves OnSavedValueChange and
        /// Disposing attached.
        /// </summary>
        public event EventHandler<BuffEventArg> OnBuffBegin;
        public event EventHandler<BuffEventArg> OnBuffEnd;
        public event EventHandler<BuffEventArg> OnSavedValueChange;

        /// <summary>
        /// Buff被回收后触发的回调
        /// </summary>
        public event EventHandler Disposing;

        /// <summary>
        /// True from Perform until PerformEnd or Recycle; StopBuff uses it to ignore buffs that
        /// were never started or have already ended.
        /// </summary>
        private bool _running;
        /// <summary>
        /// Buff是否正在运行
        /// </summary>
        public bool IsRunning
        {
            get { return _running; }
            private set { _running = value; }
        }

        private int _id;//Buff的Id
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name;//Buff的名字
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// buff等级
        /// </summary>
        private int _level;
        public int Level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// buff存储的值
        /// </summary>
        private int _savedValue;
        public int SavedValue
        {
            get { return _savedValue; }
            set
            {
                // Only a real change notifies listeners, so the resets to 0 in Perform and Recycle
                // raise the event only when the value was non-zero.
                if (_savedValue != value)
                {
                    _savedValue = value;
                    if (OnSavedValueChange != null)
                    {
                        OnSavedValueChange(this, new BuffEventArg(this));
                    }
                }
            }
        }

        private Sprite _icon;
        public Sprite Icon
        {
            get
            {
                // A missing icon falls back to the asset manager's placeholder, so CopyFrom, which
                // reads this getter, gives the copy the placeholder rather than an empty icon.
                if (_icon == null)
                {
                    return AssetManager.Instance.DummyIcon;
                }

                return _icon; 
            }
            set { _icon = value; }
        }

        /// <summary>
        /// 图标名（仅配置使用）
        /// </summary>
        private string _iconName;
        public string IconName
        {
            get { return _iconName;}
            set { _iconName = value;}
        }

        private float _duration;//Buff的时间
        [GameParameter("Buff")]
        public float Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
        
        /// <summary>
        /// Only UpdateTimeLeft sets this; TimeLeft is derived from Duration and StartTime, not from
        /// EndTime.
        /// </summary>
        private float _endTime; //Buff结束时间
        public float EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        private int _stackMax;//最大堆叠次数
        [GameParameter("Buff")]
        public int StackMax
        {
            get { return _stackMax; }
            set { _stackMax = value; }
        }

        private BuffType _buffType;//Buff的类型
        public BuffType buffType
        {
            get { return _buffType; }
            set { _buffType = value;}
        }

        private BuffSourceType _buffSourceType;//Buff来自哪种
        public BuffSourceType SourceType
        {
            get { return _buffSourceType; }
            set { _buffSourceType = value;}
        }

        private int _DisplayType;//Buff是否界面显示
        public int DisplayType
        {
            get { return _DisplayType; }
            set { _DisplayType = value;}
        }

        /// <summary>
        /// This and the list properties below are created on first access, so callers never get
        /// null; InitWithAsset, CopyFrom and Recycle clear them but keep the list object.
        /// </summary>
        private List<BuffBehaviour> _behaviours;//作用列表
        public List<BuffBehaviour> BuffBehaviours
        {
            get
            {
                if (_behaviours == null)
                {
                    _behaviours = new List<BuffBehaviour>();
                }
                return _behaviours;
            }
        }

        private List<BuffCondition> _conditions;//条件列表
        public List<BuffCondition> BuffConditions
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

        private List<SkillLevelScaler> _levelScalers = null;//成长速度
        /// <summary>
        /// 等级成长速度，主要用于计算技能等级增长加成
        /// </summary>
        public List<SkillLevelScaler> LevelScaler
        {
            get
            {
                if (_levelScalers == null)
                {
                    _levelScalers = new List<SkillLevelScaler>();
                }
                return _levelScalers;
            }
        }

        public List<BuffBehaviourResult> _results = null;
        /// <summary>
        /// buff效果结果集
        /// </summary>
        public List<BuffBehaviourResult> BehaviourResults
        {
            get
            {
                if (_results == null)
                {
                    _results = new List<BuffBehaviourResult>();
                }
                return _results;
            }
        }

        private List<BuffParameter> _parameters;//buff 参数列表
        public List<BuffParameter> Parameters
        {
            get
            {
                if (_parameters == null)
                {
                    _parameters = new List<BuffParameter>();
                }
                return _parameters;
            }
        }

        private List<TimingNode> _timingNodes; //主动执行时触发的逻辑节点
        public List<TimingNode> TimingNodes
        {
            get
            {
                if (_timingNodes == null)
                {
                    _timingNodes = new List<TimingNode>();
                }
                return _timingNodes;
            }
        }

        private bool _unique; //是否唯一，唯一则同Id的Buff不叠加，只会刷新
        public bool IsUnique
        {
            get { return _unique;}
            set { _unique = value;}
        }

        private Character _owner;//Buff的拥有者
        public Character Owner
        {
            get { return _owner; }
            set { _owner = value;}
        }

        private Character _caster; //Buff的施放者
        public Character Caster
        {
            get { return _caster; }
            set { _caster = value; }
        }

        private Skill _srcSkill;//释放这个Buff的技能
        public Skill SrcSkill
        {
            get { return _srcSkill; }
            set { _srcSkill = value; }
        }

        /// <summary>
        /// Coroutine job that ends the buff when its time runs out; Perform, Refresh and StopBuff
        /// kill any existing job first, so at most one end timer is live.
        /// </summary>
        private Job _buffJob;
        private Job BuffJobInstance
        {
            get { return _buffJob; }
            set { _buffJob = value; }
        }

        /// <summary>
        /// Zero means not started yet: Perform only stamps the current time when |StartTime| &lt;
        /// 0.1, so a start already set by UpdateTimeLeft is kept, and Recycle puts it back to 0.
        /// </summary>
        private float _startTime;
        /// <summary>
        /// Buff开始的时间，也就是为0的时间
        /// </summary>
        public float StartTime
        {
            get { return _startTime; }
            private set { _startTime = value; }
        }

        private float _timeLeft;
        /// <summary>
        /// Buff剩余时间
        /// </summary>
        public float TimeLeft
        {
            get
            {
                // Recomputed on every read: with Duration 10 and StartTime 100, at time 104 this
                // gives 6, and at time 112 it gives -2, which is clamped to 0.
                _timeLeft = Duration - ((float)TimeManager.time - StartTime);
                if (_timeLeft < 0f) { _timeLeft = 0f; }
                return _timeLeft;
            }
            private set { _timeLeft = value; }
        }

        public Buff()
        {
        }

        /// <summary>
        /// If the database has no asset for the id, the buff is left with default fields and empty
        /// child lists.
        /// </summary>
        public Buff(int buffId)
        {
            BuffAsset asset = BuffDatabase.Instance.GetById(buffId);
            if (null != asset)
            {
                InitWithAsset(asset);
            }
        }

        /// <summary>
        /// The asset must be non-null, because InitWithAsset reads its fields directly.
        /// </summary>
        public Buff(BuffAsset asset)
        {
            InitWithAsset(asset);
        }

        /// <summary>
        /// 使用配置数据初始化
        /// </summary>
        /// <param name="asset"></param>
        public virtual void InitWithAsset(BuffAsset asset)
        {
            // Scalars are copied first. Each child list is then cleared and rebuilt, so
            // re-initialising a pooled instance does not pile up children. Conditions and
            // parameters whose factory returns null are skipped; behaviours and timing nodes are
            // added as returned. Level and LevelScaler are not touched here.
            Id = asset.Id;
            Name = asset.Name;
            Icon = asset.Icon;
            IconName = asset.IconName;
            Duration = asset.Duration;
            IsUnique = asset.IsUnique;
            StackMax = asset.StackMax;
            buffType = asset.BuffType;
            SourceType = asset.SourceType;
            DisplayType = asset.DisplayType;

            BuffBehaviours.Clear();
            for (int i = 0; i < asset.BehaviourAssets.Count; i++)
            {
                BuffBehaviourAsset subAsset = asset.BehaviourAssets[i];
                BuffBehaviour item = BuffBehaviour.CreateInstance(subAsset);
                // ParentBuff links each child back to this instance; the same linking is done in
                // CopyFrom.
                item.ParentBuff = this;
                BuffBehaviours.Add(item);
            }

            BuffConditions.Clear();
            for (int i = 0; i < asset.ConditionAssets.Count; i++)
            {
                BuffConditionAsset subAsset = asset.ConditionAssets[i];
                BuffCondition item = BuffCondition.CreateInstance(subAsset);
                if (item != null)
                {
                    item.ParentBuff = this;
                    BuffConditions.Add(item);
                }
            }

            Parameters.Clear();
            for (int i = 0; i < asset.ParameterAssets.Count; i++)
            {
                BuffParameterAsset subAsset = asset.ParameterAssets[i];
                BuffParameter item = BuffParameter.CreateInstance(subAsset);
                if (item != null)
                {
                    item.ParentBuff = this;
                    Parameters.Add(item);
                }
            }

            TimingNodes.Clear();
            for (int i = 0; i < asset.TimingNodeAssets.Count; i++)
            {
                TimingNodeAsset subAsset = asset.TimingNodeAssets[i];
                TimingNode item = TimingNode.CreateInstance(subAsset);
                TimingNodes.Add(item);
            }
        }


        /// <summary>
        /// 清除无用的回调
        /// </summary>
        public void ClearCallbacks()
        {
            // Only these two events are cleared; Recycle calls this before raising Disposing.
            OnBuffBegin = null;
            OnBuffEnd = null;
        }

        /// <summary>
        /// 为作用做准备，注册事件
        /// </summary>
        public void Prepare()
        {
            // needAttachResult gates the OnResult subscription and _needAttachBeUseResult gates
            // OnBeforeApplyDamage. Each is subscribed once however many behaviours need it.
            // PerformEnd applies the same tests to unsubscribe, so the two loops must stay in
            // step, or handlers stay on the SkillCalculator singleton.
            bool needAttachResult = false;
            bool _needAttachBeUseResult = false;
            foreach (BuffBehaviour subBehaviour in BuffBehaviours)
            {
                subBehaviour.Prepare();

                if (subBehaviour.IsTriggerNextTiming)
                {
                    subBehaviour.OnNextTimingTrigger += OnNextTimingTriggerCallback;
                }

                IStrikeBehaviour strikeBehaviour = subBehaviour as IStrikeBehaviour;
                if (strikeBehaviour != null)
                {
                    strikeBehaviour.OnStrike += OnStrikeCallback;
                }

                ICheckTargetBehaviour checkTargetBehaviour = subBehaviour as ICheckTargetBehaviour;
                if (checkTargetBehaviour != null)
                {
                    checkTargetBehaviour.OnAddTargetResult += OnCheckTargetResultCallback;
                }

                // Relies on the BuffTiming declaration order: every timing declared at or after
                // Result counts as a result-driven timing.
                if (subBehaviour.Timing >= BuffTiming.Result)
                {
                    needAttachResult = true;
                }

                if (subBehaviour.Timing == BuffTiming.BeforeApplyDamage ||
                    subBehaviour.Timing == BuffTiming.BeforeBeApplyDamage)
                {
                    _needAttachBeUseResult = true;
                }

                // NormalAttackHit is dispatched from OnBuffResultCallback, so it needs OnResult
                // even though it is tested separately from the Result range.
                if (subBehaviour.Timing == BuffTiming.NormalAttackHit)
                {
                    needAttachResult = true;
                }
            }

            if (needAttachResult)
            {
                SkillCalculator.Instance.OnResult += OnBuffResultCallback;
            }

            //注册计算最终伤害前的事件检测，这个需要回调正常游戏逻辑，Buff不只显示表现
            if (_needAttachBeUseResult)
            {
                SkillCalculator.Instance.OnBeforeApplyDamage += OnBeforeApplyDamageCallcack;
            }
        }

        private void OnBeforeApplyDamageCallcack(object sender, SkillResultArgs e)
        {
            // Cached so behaviours can read the damage result currently being processed.
            lastSkillResult = e;

            if (e.Result.Target == Owner)
            {
                // When the owner damages itself, one result can trigger both the
                // BeforeBeApplyDamage and the BeforeApplyDamage timings.
                PerformBeforeBeApplyDamage(BuffTiming.BeforeBeApplyDamage, e.Result);
            }

            if ((e.Result.skill != null && e.Result.skill.Caster == Owner) ||
                    (e.Result.buff != null && e.Result.buff.Owner == Owner))
            {
                //只有自己产生的伤害才能生效
                PerformBeforeApplyDamage(BuffTiming.BeforeApplyDamage, e.Result);
            }
        }

        private void OnNextTimingTriggerCallback(object sender, BuffBehaviourEventArg e)
        {
            // Re-checked at dispatch time, so a behaviour that has since cleared
            // IsTriggerNextTiming does not chain.
            if (e.buffBehaviour.IsTriggerNextTiming)
            {
                this.PerformByTiming(e.buffBehaviour.NextTimingType, e.buffBehaviour.NextTimingName);
            }
        }

        /// <summary>
        /// 检测Buff的触发条件
        /// </summary>
        /// <returns></returns>
        public bool CheckCondition()
        {
            // Non-pet buffs are blocked while the owner has a Buff cooldown for this Id, so Owner
            // must be set before this is called. Every condition must then pass, and an empty
            // condition list passes.
            if (SourceType != BuffSourceType.PetBuff)
            {
                //CD中不能添加buff
                if (Owner.CoolDowns.GetCoolDown(CoolDownType.Buff, Id) != null)
                    return false;
            }
            
            foreach (BuffCondition condition in BuffConditions)
            {
                if (!condition.CheckCondition())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 执行Buff
        /// </summary>
        public void Perform()
        {
            // Order matters: begin listeners fire before Prepare subscribes to anything and before
            // Beginning/BeginToEnd behaviours run.
            SavedValue = 0;
            IsRunning = true;
            TriggerBuffStart();
            Prepare();

            foreach (BuffBehaviour subBehaviour in BuffBehaviours)
            {
                if (subBehaviour.Timing == BuffTiming.Beginning ||
                    subBehaviour.Timing == BuffTiming.BeginToEnd)
                {
                    subBehaviour.Perform();
                }
            }

            //结束旧Buff
            if (BuffJobInstance != null)
            {
                // Calling Perform again on a running buff discards the earlier timer, so it cannot
                // end the buff early.
                BuffJobInstance.KillJob();
            }

            // Pet buffs start no timer, so they stay running until StopBuff ends them.
            if (SourceType == BuffSourceType.PetBuff)
            {
                //不启动计时协程
                return;
            }

            //开始新Buff
            if (Mathf.Abs(StartTime) < 0.1f)
            {
                // A fresh buff has StartTime 0 and gets the current time; a buff whose start was
                // synced by UpdateTimeLeft keeps it.
                StartTime = (float)TimeManager.time;
            }
            // A buff with no time left (for example Duration 0) ends within this call, after its
            // Beginning behaviours have already run.
            if (TimeLeft > 0)//Buff还未失效，创建每帧作用Job 
            {
                BuffJobInstance = Job.Make(BuffJob());
            }
            else//Buff失效了，马上进行结束步骤
            {
                PerformEnd();
                BuffJobInstance = null;
            }
        }

        IEnumerator BuffJob()
        {
            //在Buff时间维持的Job
            if (TimeLeft > 0)
            {
                // Waits the remaining time plus 0.1 seconds before ending the buff.
                yield return new WaitForSeconds(TimeLeft + 0.1f);
            }
            //Buff Clear
            PerformEnd();
            BuffJobInstance = null;
        }

        /// <summary>
        /// 刷新Buff的剩余时间
        /// </summary>
        /// <param name="duration"></param>
        public void Refresh(float duration)
        {
            // Restarts the timer from now with the new duration but does not re-run Prepare or the
            // Beginning behaviours; for example, refreshing with 8 at time 20 ends the buff about
            // 8.1 seconds later.
            if (BuffJobInstance != null)
            {
                BuffJobInstance.KillJob();
            }
            Duration = duration;
            StartTime = (float)TimeManager.time;
            BuffJobInstance = Job.Make(BuffJob());
        }

        public void PerformEnd()
        {
            // Ending behaviours run while event handlers are still attached; any behaviour still
            // Performing is then stopped and its strike and target-check handlers are removed.
            GameDebug.BeginSample("Buff.PerformEnd");
            bool needRemoveResult = false;
            bool needRemoveBeResult = false;
            foreach (BuffBehaviour subBehaviour in BuffBehaviours)
            {
                if (subBehaviour.Timing == BuffTiming.Ending)
                {
                    GameDebug.BeginSample("Buff.PerformEnd.beh.Perform " + subBehaviour.ToString());
                    subBehaviour.Perform();
                    GameDebug.EndSample();
                }
                if (subBehaviour.BehaviourState == SkillBehaviourState.Performing)
                    subBehaviour.StopBehaviour();

                IStrikeBehaviour strikeBehaviour = subBehaviour as IStrikeBehaviour;
                if (strikeBehaviour != null)
                {
                    strikeBehaviour.OnStrike -= OnStrikeCallback;
                }

                ICheckTargetBehaviour checkTargetBehaviour = subBehaviour as ICheckTargetBehaviour;
                if (checkTargetBehaviour != null)
                {
                    checkTargetBehaviour.OnAddTargetResult -= OnCheckTargetResultCallback;
                }

                if (subBehaviour.Timing >= BuffTiming.Result)
                {
                    needRemoveResult = true;
                }

                if (subBehaviour.Timing == BuffTiming.NormalAttackHit)
                {
                    needRemoveResult = true;
                }

                if (subBehaviour.Timing == BuffTiming.BeforeApplyDamage ||
                    subBehaviour.Timing == BuffTiming.BeforeBeApplyDamage)
                {
                    needRemoveBeResult = true;
                }
            }

            // Cleared before OnBuffEnd fires, so end listeners already see the buff as stopped.
            IsRunning = false;
            if (needRemoveResult)
            {
                SkillCalculator.Instance.OnResult -= OnBuffResultCallback;
            }
            if (needRemoveBeResult)
            {
                SkillCalculator.Instance.OnBeforeApplyDamage -= OnBeforeApplyDamageCallcack;
            }
            TriggerBuffStop();

            // Recycle runs after OnBuffEnd, so end listeners can still read the children and
            // timing state before they are cleared.
            Recycle();

            GameDebug.EndSample();
        }

        /// <summary>
        /// 中断Buff作用
        /// </summary>
        public void StopBuff()
        {
            //如果没有启动，则不需要中断
            if (!IsRunning) return;

            // The job is killed first, so it cannot call PerformEnd a second time after this call
            // ends the buff.
            if (BuffJobInstance != null)
            {
                BuffJobInstance.KillJob();
                BuffJobInstance = null;
            }
            PerformEnd();
        }

        /// <summary>
        /// 击中作用对象[主要针对瞬间效果]时执行
        /// </summary>
        private void OnStrikeCallback(object sender, BuffBehaviourEventArg e)
        {
            // Any strike from any strike behaviour runs every Striking behaviour of this buff.
            foreach (BuffBehaviour subBehaviour in BuffBehaviours)
            {
                if (subBehaviour.Timing == BuffTiming.Striking)
                {
                    subBehaviour.Perform();
                }
            }
        }

        private void OnCheckTargetResultCallback(object sender, BuffTargetResultArg e)
        {
            //生物返回的判定检测作用会单独走一段，不能走统一的timing类型，否则会多次叠buff
            SphereCheckBehaviour sphereChecker = sender as SphereCheckBehaviour;
            // A sphere check set to chain goes only to its configured next timing, so it does not
            // also fire Hitting and apply buffs twice.
            if (sphereChecker != null && sphereChecker.IsTriggerNextTiming)
            {
                PerformByTiming(sphereChecker.NextTimingType, sphereChecker.NextTimingName);
            }
            else
            {
                //判定中生效
                PerformByTiming(BuffTiming.Hitting);
            }
        }

        /// <summary>
        /// For Custom, a behaviour runs only when its TimingName equals timingName; for every other
        /// timing, the name is ignored.
        /// </summary>
        private void PerformByTiming(BuffTiming timing, string timingName = "")
        {
            foreach (BuffBehaviour subBehaviour in BuffBehaviours)
            {
                if (subBehaviour.Timing == timing)
                {
                    if (timing != BuffTiming.Custom)
                    {
                        subBehaviour.Perform();
                    }
                    else if (subBehaviour.TimingName == timingName)
                    {
                        subBehaviour.Perform();
                    }
                }
            }
        }

        /// <summary>
        /// Applies to every parameter with the id, and does nothing when none matches; AddParam
        /// below does the same but adds instead of replacing.
        /// </summary>
        public void SetParam(int id, object param)
        {
            foreach (BuffParameter subParam in Parameters)
            {
                if (subParam.Id == id)
                {
                    subParam.ApplyParam(param);
                }
            }
        }

        public void AddParam(int id, object param)
        {
            foreach (BuffParameter subParam in Parameters)
            {
                if (subParam.Id == id)
                {
                    subParam.AddParam(param);
                }
            }
        }

        /// <summary>
        /// Overwrites the matching input parameter on every behaviour, not just the first one
        /// found.
        /// </summary>
        public void SetInputParam(int id, object param)
        {
            foreach (BuffBehaviour subBehaviour in BuffBehaviours)
            {
                foreach (InputParameter subParam in subBehaviour.InputParams)
                {
                    if (subParam.Id == id)
                    {
                        subParam.ParamValue = param;
                    }
                }
            }
        }

        public void AddInputParam(int id, object param)
        {
            foreach (BuffBehaviour subBehaviour in BuffBehaviours)
            {
                foreach (InputParameter subParam in subBehaviour.InputParams)
                {
                    if (subParam.Id == id)
                    {
                        // Both values are unboxed as float, so each must hold a boxed float: 1.5f
                        // plus 2f stores 3.5f, while a boxed int throws InvalidCastException.
                        float value = (float)subParam.ParamValue;
                        value += (float)param;
                        subParam.ParamValue = value;
                    }
                }
            }
        }

        public virtual bool ApplyParam(PropertyInfo propInfo, object param)
        {
            if (propInfo == null) { return false; }
            // Looked up by name on the runtime type, so properties declared by subclasses can be
            // set too; returns false when propInfo is null or no property has that name.
            PropertyInfo subPropInfo = GetType().GetProperty(propInfo.Name);
            if (subPropInfo != null)
            {
                subPropInfo.SetValue(this, param, null);
                return true;
            }
            return false;
        }

        public virtual bool AddParam(PropertyInfo propInfo, object param)
        {
            if (propInfo == null) { return false; }
            PropertyInfo subPropInfo = GetType().GetProperty(propInfo.Name);
            if (subPropInfo != null)
            {
                object propValue = subPropInfo.GetValue(this, null);
                // float and int values are added to the current value (for example Duration 5 plus
                // 2f gives 7); any other type is replaced by param.
                if (propValue.GetType() == typeof(float))
                {
                    float _value = (float)propValue;
                    _value += (float)param;
                    subPropInfo.SetValue(this, _value, null);
                }
                else if (propValue.GetType() == typeof(int))
                {
                    int value = (int)propValue;
                    value += (int)param;
                    subPropInfo.SetValue(this, value, null);
                }
                else
                {
                    subPropInfo.SetValue(this, param, null);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Holds the last arguments seen by either SkillCalculator callback; it is not cleared on
        /// Recycle.
        /// </summary>
        public SkillResultArgs lastSkillResult;

        private void OnBuffResultCallback(object sender, SkillResultArgs e)
        {
            lastSkillResult = e;

            // Each result type fires three groups: Result* for results this buff produced, Damage*
            // for damage from the owner's skills, and Be* for results landing on the owner from
            // another source. Absorb fires nothing.
            switch (e.Result.ResultType)
            {
                case SkillResultType.Absorb:
                    break;

                case SkillResultType.Dodge:
                    PerformResultBehaviour(BuffTiming.ResultDodge, e.Result);
                    PerformDamageBehaviour(BuffTiming.DamageDodge, e.Result);
                    PerformBeResultBehaviour(BuffTiming.BeDodge, e.Result);
                    break;

                case SkillResultType.Hit:
                    PerformResultBehaviour(BuffTiming.ResultHit, e.Result);
                    PerformDamageBehaviour(BuffTiming.DamageHit, e.Result);
                    // Hit also fires NormalAttackHit when the owner's normal attack produced the
                    // result.
                    PerformNormalAttackHitBehaviour(e);
                    PerformBeResultBehaviour(BuffTiming.BeHit, e.Result);
                    // A critical hit also runs the critical timings.
                    if (e.Result.FinalDamage != null && e.Result.FinalDamage.IsCritical)
                    {
                        PerformResultBehaviour(BuffTiming.ResultCriticalHit, e.Result);
                        PerformDamageBehaviour(BuffTiming.DamageCriticalHit, e.Result);
                        PerformBeResultBehaviour(BuffTiming.BeCriticalHit, e.Result);
                    }
                    break;

                case SkillResultType.Miss:
                    PerformResultBehaviour(BuffTiming.ResultMiss, e.Result);
                    PerformDamageBehaviour(BuffTiming.DamageMiss, e.Result);
                    PerformBeResultBehaviour(BuffTiming.BeMiss, e.Result);
                    break;

                case SkillResultType.Parry:
                    PerformResultBehaviour(BuffTiming.ResultParry, e.Result);
                    PerformDamageBehaviour(BuffTiming.DamageParry, e.Result);
                    PerformBeResultBehaviour(BuffTiming.BeParry, e.Result);
                    break;

                default: break;
            }

            // Death timings are checked after the type-specific ones, for any result type,
            // including Absorb.
            if (e.Result.Target.IsDead())
            {
                PerformResultBehaviour(BuffTiming.ResultDead, e.Result);
                PerformDamageBehaviour(BuffTiming.DamageDead, e.Result);
                PerformBeResultBehaviour(BuffTiming.BeDead, e.Result);
            }
        }

        private void PerformNormalAttackHitBehaviour(SkillResultArgs e)
        {
            if (e.Result.skill != null && e.Result.skill.SkillType == SkillType.NormalAttck &&
                e.Result.skill.Caster == Owner)
            {
                PerformByTiming(BuffTiming.NormalAttackHit);
            }
        }

        private void PerformDamageBehaviour(BuffTiming timing, SkillResult result)
        {
            // Heals never trigger damage timings. A result from another caster's skill, or any
            // buff-produced result, is skipped, while a result with neither a skill nor a buff
            // passes.
            if(result.FinalDamage != null && result.FinalDamage.DamageType == SkillDamageType.Heal){
                return;
            }
            if (result.skill != null && result.skill.Caster != Owner)
            {
                //只有自己产生的伤害才能生效
                return;
            }

            if (result.buff != null)
            {
                //只响应skill相关事件
                return;
            }

            PerformByTiming(timing);
        }

        private void PerformResultBehaviour(BuffTiming timing, SkillResult result)
        {
            // A reference comparison, so only results produced by this exact instance pass.
            if (result.buff != this)
            {
                //只响应自身的作用
                return;
            }

            PerformByTiming(timing);
        }

        private void PerformBeResultBehaviour(BuffTiming timing, SkillResult result)
        {
            // Passes only results that target the owner and come neither from this buff nor from
            // any buff the owner holds.
            if (result.buff == this)
            {
                //不用响应自身
                return;
            }

            if (result.Target != Owner)
            {
                //不是作用在自己身上的
                return;
            }

            if (result.buff != null && result.buff.Owner == Owner)
            {
                //自己的BUFF不能响应
                return;
            }

            PerformByTiming(timing);
        }

        private void PerformBeforeApplyDamage(BuffTiming timing, SkillResult result)
        {
            // Skills cast by others and buffs held by others are rejected; a result with neither a
            // skill nor a buff passes.
            if (result.skill != null && result.skill.Caster != Owner)
            {
                //只有自己产生的伤害才能生效
                return;
            }
            if (result.buff != null && result.buff.Owner != Owner)
            {
                return;
            }

            PerformByTiming(timing);
        }

        private void PerformBeforeBeApplyDamage(BuffTiming timing, SkillResult result)
        {
            // The caller already applies this target test; the method keeps it so it stands on its
            // own.
            if (result.Target != Owner)
            {
                //只能作用在自己身上
                return;
            }

            PerformByTiming(timing);
        }

        protected void TriggerBuffStart()
        {
            // Protected so subclasses can raise the begin and end events.
            if (OnBuffBegin != null) { OnBuffBegin(this, new BuffEventArg(this)); }
        }

        protected void TriggerBuffStop()
        {
            if (OnBuffEnd != null) { OnBuffEnd(this, new BuffEventArg(this)); }
        }

        /// <summary>
        /// 克隆，赋值Buff的属性给另一个Buff
        /// </summary>
        /// <param name="buff"></param>
        public virtual void CopyFrom(Buff buff)
        {
            // Copies the same scalars as InitWithAsset except DisplayType; Level, timing nodes and
            // level scalers are not copied.
            Id = buff.Id;
            Name = buff.Name;
            Icon = buff.Icon;
            IconName = buff.IconName;
            Duration = buff.Duration;
            buffType = buff.buffType;
            SourceType = buff.SourceType;
            StackMax = buff.StackMax;
            IsUnique = buff.IsUnique;

            BuffBehaviours.Clear();
            for (int i = 0; i < buff.BuffBehaviours.Count; i++)
            {
                BuffBehaviour subBehaviour = buff.BuffBehaviours[i];
                //通过创建实例来复制一个子作用对象
                BuffBehaviour item = subBehaviour.Clone();
                item.ParentBuff = this;
                BuffBehaviours.Add(item);
            }

            BuffConditions.Clear();
            for (int i = 0; i < buff.BuffConditions.Count; i++)
            {
                BuffCondition subCondition = buff.BuffConditions[i];
                BuffCondition item = BuffCondition.CreateInstance(subCondition.Type);
                if (item != null)
                {
                    //通过创建实例来复制一个子条件对象
                    item.CopyFrom(subCondition);
                    item.ParentBuff = this;
                    BuffConditions.Add(item);
                }
            }

            Parameters.Clear();
            for (int i = 0; i < buff.Parameters.Count; i++)
            {
                BuffParameter subParam = buff.Parameters[i];
                BuffParameter item = BuffParameter.CreateParameter(subParam.ParamType);
                if (item != null)
                {
                    //通过创建实例来复制一个子参数对象
                    item.CopyFrom(subParam);
                    item.ParentBuff = this;
                    Parameters.Add(item);
                }
            }
        }

        public virtual void PreloadAssets()
        {
            foreach (var behaviour in BuffBehaviours)
            {
                // Only behaviours preload assets; conditions, parameters and timing nodes are not
                // visited.
                behaviour.PreloadAssets();
            }
        }

        /// <summary>
        /// 供跨服战斗使用 用于更新buff
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        public void UpdateTimeLeft(string startTime, string endTime)
        {
            // Converts the two timestamps to the local TimeManager clock through elapsed time. If
            // time is 500 and GetPassedTime gives 30 for the start and -20 for the end, StartTime
            // is 470, EndTime 520 and Duration 50, so TimeLeft is 20.
            StartTime = (float)(TimeManager.time - TimeManager.GetPassedTime(startTime));
            EndTime = (float)(TimeManager.time - TimeManager.GetPassedTime(endTime));
            Duration = EndTime - StartTime;
        }

        public void UpdateByStorage(buff_info info)
        {
            // Only the start and end times are taken from the stored info.
            UpdateTimeLeft(info.start_time, info.end_time);
        }

        //当前buff是否包含控制类行为
        public bool IsControlDebuff()
        {
            // True as soon as one behaviour reports control; an empty behaviour list gives false.
            foreach (BuffBehaviour behaviour in BuffBehaviours)
            {
                if (behaviour.IsControlBehaviour())
                {
                    return true;
                }
            }
            return false;
        }

        public void SetupObject(params object[] setupParameters)
        {
            // Pool setup initialises only when it gets exactly one BuffAsset argument; any other
            // input leaves the instance as it was.
            if (setupParameters.Length == 1)
            {
                BuffAsset asset = setupParameters[0] as BuffAsset;
                if (asset != null)
                {
                    InitWithAsset(asset);
                }
            }
        }

        public void Recycle()
        {
            // Each child is recycled before its list is cleared, and the emptied lists are kept
            // for reuse.
            foreach (BuffBehaviour item in BuffBehaviours)
            {
                item.Recycle();
            }
            BuffBehaviours.Clear();

            foreach (SkillLevelScaler item in LevelScaler)
            {
                item.Recycle();
            }
            LevelScaler.Clear();

            foreach (BuffCondition item in BuffConditions)
            {
                item.Recycle();
            }
            BuffConditions.Clear();

            foreach (BuffParameter item in Parameters)
            {
                item.Recycle();
            }
            Parameters.Clear();

            foreach (TimingNode item in TimingNodes)
            {
                item.Recycle();
            }
            TimingNodes.Clear();

            // Putting StartTime back to 0 makes the next Perform treat the buff as a fresh start.
            StartTime = 0.0f;
            _timeLeft = 0.0f;
            IsRunning = false;
            // This reset happens before ClearCallbacks, so a non-zero SavedValue still notifies
            // its listeners one last time.
            SavedValue = 0;

            ClearCallbacks();
            if (Disposing != null)
            {
                // Raised last, with null event args; Disposing handlers are not removed here.
                Disposing(this, null);
            }
        }
    }
}
