/*
 * Base class for one step of AI behaviour. Instances come from per-type object pools, are set up
 * from or saved to an AIActionAsset, and are started through Act. Act calls DoAction at once, or
 * with a positive Delay schedules it through a coroutine job. StopAction cancels that job and
 * clears IsRunning, and Recycle stops the action before it goes back to the pool. Subclasses
 * override DoAction and the other virtual hooks, calling the base DoAction to mark the action
 * running. InitWithAsset and MakeAsset carry the type, timing and delay fields between the asset
 * and the instance.
 */
using System.Collections;
using System.Collections.Generic;
using GameSystem;
using UnityEngine;


namespace AISystem
{
    public class AIAction : GameComponent
    {
        /// <summary>
        /// Must be set before ParentChara is read, because ParentChara walks
        /// ParentState.Controller.ParentChara.
        /// </summary>
        private AIState _parentState = null;
        private AIActionType _actionType;

        //行为Timing相关属性
        private AITiming _timing;
        private AITiming _nextTiming;
        private int _timingSubId;
        private string _timingName;
        private string _nextTimingName;
        private float _delay = 0;
        private float _nextTimingDelay = 0;
        
        private bool _isRunning = false;

        /// <summary>
        /// Pending delayed run started by Act; it is null when nothing is pending and after
        /// StopAction.
        /// </summary>
        private Utility.JobSystem.Job actionJob = null;
        
        public AIState ParentState
        {
            get
            {
                return _parentState;
            }
            set
            {
                _parentState = value;
            }
        }

        public AIActionType ActionType
        {
            get
            {
                return _actionType;
            }
            set
            {
                _actionType = value;
            }
        }

        public AITiming Timing
        {
            get
            {
                return _timing;
            }
            set
            {
                _timing = value;
            }
        }

        public AITiming NextTiming
        {
            get
            {
                return _nextTiming;
            }
            set
            {
                _nextTiming = value;
            }
        }

        public int TimingSubId
        {
            get
            {
                return _timingSubId;
            }
            set
            {
                _timingSubId = value;
            }
        }

        public string TimingName
        {
            get
            {
                return _timingName;
            }
            set
            {
                _timingName = value;
            }
        }

        public string NextTimingName
        {
            get
            {
                return _nextTimingName;
            }
            set
            {
                _nextTimingName = value;
            }
        }

        public float Delay
        {
            get
            {
                return _delay;
            }
            set
            {
                _delay = value;
            }
        }

        public float NextTimingDelay
        {
            get
            {
                return _nextTimingDelay;
            }
            set
            {
                _nextTimingDelay = value;
            }
        }

        public bool IsRunning
        {
            get
            {
                return _isRunning;
            }
            set
            {
                _isRunning = value;
            }
        }

        public Character ParentChara
        {
            get
            {
                return ParentState.Controller.ParentChara;
            }
        }
        
        public virtual void Act()
        {
            // A positive Delay defers DoAction. Any earlier pending job is killed first, so
            // repeated Act calls leave only one scheduled run. A Delay of zero or less runs
            // DoAction immediately.
            if (Delay > 0)
            {
                if (actionJob != null)
                    actionJob.KillJob();
                
                actionJob = Utility.JobSystem.Job.Make(ActJob());
            }
            else
            {
                DoAction();
            }
        }

        /// <summary>
        /// Waits Delay seconds of scaled game time, then runs DoAction.
        /// </summary>
        private IEnumerator ActJob()
        {
            yield return new WaitForSeconds(Delay);
            DoAction();
        }

        /// <summary>
        /// The base behaviour only marks the action running; overrides call it first.
        /// </summary>
        public virtual void DoAction()
        {
            IsRunning = true;
        }

        public virtual void UpdateAction()
        {

        }

        /// <summary>
        /// Cancels any pending delayed run so DoAction will not fire later, then clears IsRunning.
        /// </summary>
        public virtual void StopAction()
        {
            if (actionJob != null)
            {
                actionJob.KillJob();
                actionJob = null;
            }
            
            IsRunning = false;
        }

        public virtual void PauseAction()
        {

        }

        public virtual void ResumeAction()
        {

        }

        public virtual void BindEvents()
        {

        }

        public virtual void UnbindEvents()
        {

        }

        /// <summary>
        /// Each handled action type is taken from its own pool, and any type without a case here
        /// yields null. The result gets ActionType and a Name equal to the enum member's name, so
        /// Goto gives "Goto".
        /// </summary>
        public static AIAction CreateInstance(AIActionType type)
        {
            AIAction act = null;
            
            switch (type)
            {
                case AIActionType.ActiveController:
                    act = ObjectPool<AIActionActiveController>.Instance.GetObjectFromPool();
                    break;

                case AIActionType.CastSkill:
                    act = ObjectPool<AIActionCastSkill>.Instance.GetObjectFromPool();
                    break;
                
                case AIActionType.Goto:
                    act = ObjectPool<AIActionGoto>.Instance.GetObjectFromPool();
                    break;

                case AIActionType.LookAt:
                    act = ObjectPool<AIActionLookAt>.Instance.GetObjectFromPool();
                    break;

                case AIActionType.Wait:
                    act = ObjectPool<AIActionWait>.Instance.GetObjectFromPool();
                    break;
            }
            
            if (act != null)
            {
                act.ActionType = type;
                act.Name = type.ToString();
            }

            return act;
        }

        public static AIAction CreateInstance(AIActionAsset asset)
        {
            AIAction act = null;

            // The asset's ActionType must be one handled by the type overload, because its result
            // is used without a null check before InitWithAsset copies the asset's fields.
            act = CreateInstance(asset.ActionType);
            act.InitWithAsset(asset);

            return act;
        }

        public override void InitWithAsset(GameComponentAsset asset)
        {
            base.InitWithAsset(asset);

            // The asset must be an AIActionAsset; otherwise the as cast gives null and the reads
            // below fail.
            AIActionAsset act_asset = asset as AIActionAsset;

            ActionType = act_asset.ActionType;
            Timing = act_asset.Timing;
            NextTiming = act_asset.NextTiming;
            TimingSubId = act_asset.TimingSubId;
            TimingName = act_asset.TimingName;
            NextTimingName = act_asset.NextTimingName;
            Delay = act_asset.Delay;
            NextTimingDelay = act_asset.NextTimingDelay;
        }

        /// <summary>
        /// Writes this action's fields into the given asset, which must be an AIActionAsset, and
        /// then returns whatever the base MakeAsset returns for it.
        /// </summary>
        public override GameComponentAsset MakeAsset(GameComponentAsset asset)
        {
            AIActionAsset act_asset = asset as AIActionAsset;

            act_asset.ActionType = ActionType;
            act_asset.Timing = Timing;
            act_asset.NextTiming = NextTiming;
            act_asset.TimingSubId = TimingSubId;
            act_asset.TimingName = TimingName;
            act_asset.NextTimingName = NextTimingName;
            act_asset.Delay = Delay;
            act_asset.NextTimingDelay = NextTimingDelay;

            return base.MakeAsset(asset);
        }

        public override void Recycle()
        {
            // Stops the action before the base recycle, so a pending delayed job cannot call
            // DoAction on an object that is back in the pool.
            StopAction();
            base.Recycle();
        }

        /// <summary>
        /// Returns the same value as NextTiming.
        /// </summary>
        public AITiming GetNextActionTiming()
        {
            return NextTiming;
        }
    }
}
