/*
 * One state of the FSM controller: it owns lists of actions, outgoing transitions and timing
 * nodes, builds them from an AIStateAsset and writes them back through MakeAsset. OnEnter,
 * OnUpdate and OnExit fire the actions bound to the matching AITiming. OnUpdate also ticks running
 * actions, while OnExit, OnStop, OnPause and OnResume stop, pause or resume them. CheckTransitions
 * returns the first transition whose decisions all pass, and the controller switches to its
 * target. Actions report back through the TriggerOnAction methods, which run the actions bound to
 * that action's id and then raise the matching event.
 */
using AISystem;
using GameSystem;
using System;
using System.Collections.Generic;

namespace AISystem
{
    public class AIState : GameComponent
    {
        #region 事件

        /// <summary>
        /// These are public delegate fields rather than events, so any holder can invoke or replace
        /// them; ClearEvents sets all three to null.
        /// </summary>
        public EventHandler<AIActionEventArg> OnActionBegin;
        public EventHandler<AIActionEventArg> OnActionEnd;
        public EventHandler<AIActionEventArg> OnActionUpdate;

        #endregion

        private FSMAIController _controller;
        private List<AIAction> _actions;
        private List<AITransition> _transitions;
        private List<TimingNode> _timingNode;

        /// <summary>
        /// Set by FSMAIControllerAsset when it builds in-memory states from its assets; the runtime
        /// controller link is Controller.
        /// </summary>
        private FSMAIControllerAsset _controllerAsset;

        /// <summary>
        /// Copied into each transition at the moment AddTransition runs.
        /// </summary>
        private Character _parentChara;

        public FSMAIController Controller
        {
            get
            { return _controller; }
            set
            { _controller = value; }
        }

        public List<AIAction> Actions
        {
            get
            {
                if (_actions == null)
                {
                    _actions = new List<AIAction>();
                }
                return _actions;
            }
        }

        public List<AITransition> Transitions
        {
            get
            {
                if (_transitions == null)
                {
                    _transitions = new List<AITransition>();
                }
                return _transitions;
            }
        }

        public List<TimingNode> TimingNodes
        {
            get
            {
                if (_timingNode == null)
                {
                    _timingNode = new List<TimingNode>();
                }
                return _timingNode;
            }
        }

        public FSMAIControllerAsset ControllerAsset
        {
            get { return _controllerAsset; }
            set { _controllerAsset = value; }
        }

        public Character ParentChara
        {
            get { return _parentChara; }
            set { _parentChara = value; }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void InitWithAsset(GameComponentAsset asset)
        {
            // 继承GameComponent方法
            base.InitWithAsset(asset);

            // The asset must be an AIStateAsset. Each list is cleared and rebuilt, so calling this
            // again replaces the contents rather than appending; transitions go through
            // AddTransition so they are linked to this state.
            AIStateAsset myAsset = asset as AIStateAsset;

            Actions.Clear();
            foreach (AIActionAsset action in myAsset.ActionAssets)
            {
                AIAction myAction = AIAction.CreateInstance(action);
                AddAction(myAction);
            }

            Transitions.Clear();
            foreach (AITransitionAsset trans in myAsset.TransitionAssets)
            {
                AITransition myTrans = AITransition.CreateInstance(trans);
                AddTransition(myTrans);
            }

            TimingNodes.Clear();
            foreach (TimingNodeAsset node in myAsset.TimingNodeAssets)
            {
                // Timing nodes are added straight to the list, without the linking that
                // AddTransition does.
                TimingNode myNode = TimingNode.CreateInstance(node);
                TimingNodes.Add(myNode);
            }
        }

        /// <summary>
        /// 生成资产
        /// </summary>
        public override GameComponentAsset MakeAsset(GameComponentAsset asset)
        {
            // Returns null without calling the base when the asset is not an AIStateAsset.
            AIStateAsset myAsset = asset as AIStateAsset;
            if (myAsset == null)
            {
                return null;
            }

            // Each child is written into a fresh asset object, so the previous list contents are
            // discarded rather than updated in place.
            myAsset.ActionAssets.Clear();
            foreach (AIAction action in Actions)
            {
                AIActionAsset actionAsset = new AIActionAsset();
                action.MakeAsset(actionAsset);
                myAsset.ActionAssets.Add(actionAsset);
            }

            myAsset.TransitionAssets.Clear();
            foreach (AITransition trans in Transitions)
            {
                AITransitionAsset transAsset = new AITransitionAsset();
                trans.MakeAsset(transAsset);
                myAsset.TransitionAssets.Add(transAsset);
            }

            myAsset.TimingNodeAssets.Clear();
            foreach (TimingNode node in TimingNodes)
            {
                TimingNodeAsset nodeAsset = new TimingNodeAsset();
                node.MakeAsset(nodeAsset);
                myAsset.TimingNodeAssets.Add(nodeAsset);
            }

            return base.MakeAsset(asset);
        }

        /// <summary>
        /// Takes a state from the pool and loads it; Controller and ParentChara are not set here,
        /// and FSMAIController.AddAIState assigns them afterwards.
        /// </summary>
        public static AIState CreateInstance(AIStateAsset asset)
        {
            AIState inst = ObjectPool<AIState>.Instance.GetObjectFromPool();
            inst.InitWithAsset(asset);
            return inst;
        }

        public virtual void OnEnter()
        {
            DoActionByTiming(AITiming.EnterState);
        }

        /// <summary>
        /// Update-timed actions fire first, then every action that is already running is ticked
        /// once.
        /// </summary>
        public virtual void OnUpdate()
        {
            DoActionByTiming(AITiming.UpdateState);

            for (int i = 0; i < Actions.Count; i++)
            {
                if (Actions[i].IsRunning)
                {
                    Actions[i].UpdateAction();
                }
            }
        }

        /// <summary>
        /// Exit-timed actions fire while the other actions are still running, and only then are the
        /// running ones stopped. FSMAIController.ExitState calls OnStop rather than this method.
        /// </summary>
        public virtual void OnExit()
        {
            DoActionByTiming(AITiming.ExitState);

            for (int i = 0; i < Actions.Count; i++)
            {
                if (Actions[i].IsRunning)
                {
                    Actions[i].StopAction();
                }
            }
        }

        /// <summary>
        /// Resumes every action, not only paused ones; OnPause likewise pauses every action
        /// whatever its state.
        /// </summary>
        public virtual void OnResume()
        {
            for (int i = 0; i < Actions.Count; i++)
            {
                Actions[i].ResumeAction();
            }
        }

        public virtual void OnPause()
        {
            for (int i = 0; i < Actions.Count; i++)
            {
                Actions[i].PauseAction();
            }
        }

        /// <summary>
        /// Stops every action whether or not it is running, and fires no exit-timed actions.
        /// </summary>
        public virtual void OnStop()
        {
            for (int i = 0; i < Actions.Count; i++)
            {
                Actions[i].StopAction();
            }
        }

        /// <summary>
        /// A null transition is ignored. The transition records this state's id and character as
        /// they are at this moment. NextState is looked up from NextStateId only if it is still
        /// null and a controller is set; otherwise it stays as it was.
        /// </summary>
        public virtual void AddTransition(AITransition transition)
        {
            if (transition == null)
            {
                return;
            }

            transition.CurrentStateId = Id;
            transition.ParentState = this;
            transition.ParentChara = ParentChara;

            if (transition.NextState == null && Controller != null)
            {
                transition.NextState = Controller.GetState(transition.NextStateId);
            }

            Transitions.Add(transition);
        }

        /// <summary>
        /// The transition is recycled even if it was not in the list.
        /// </summary>
        public virtual void RemoveTransition(AITransition transition)
        {
            Transitions.Remove(transition);
            transition.Recycle();
        }

        public virtual void AddAction(AIAction action)
        {
            if (action != null)
            {
                Actions.Add(action);
            }
        }

        /// <summary>
        /// Unlike RemoveTransition, this does not recycle the removed action.
        /// </summary>
        public virtual void RemoveAction(AIAction action)
        {
            Actions.Remove(action);
        }

        /// <summary>
        /// Transitions are checked in list order and the first whose decisions all pass wins. A
        /// transition with no decisions always passes, so it takes priority over every transition
        /// listed after it.
        /// </summary>
        public AITransition CheckTransitions()
        {
            foreach (AITransition trans in Transitions)
            {
                if (trans.IsValid())
                {
                    return trans;
                }
            }
            return null;
        }

        public void DoActionByTiming(AITiming timing)
        {
            DoActionByTiming(timing, string.Empty, 0);
        }

        public void DoActionByTiming(AITiming timing, string name)
        {
            DoActionByTiming(timing, name, 0);
        }

        public void DoActionByTiming(AITiming timing, int subId)
        {
            DoActionByTiming(timing, string.Empty, subId);
        }

        /// <summary>
        /// Runs every action whose Timing matches, filtered by subId and, for Custom timing, by
        /// name. An action with TimingSubId 0 matches any subId; otherwise the ids must be equal.
        /// For example, subId 3 fires actions with TimingSubId 0 or 3 but skips one with 5. The
        /// overloads without a subId pass 0, so they skip every action with a nonzero TimingSubId.
        /// </summary>
        public void DoActionByTiming(AITiming timing, string name, int subId)
        {
            AIAction action = null;
            for (int i = 0; i < Actions.Count; i++)
            {
                action = Actions[i];
                if (action.TimingSubId != 0 && subId != action.TimingSubId)
                {
                    continue;
                }

                if (action.Timing == timing)
                {
                    // The name is compared only for Custom timing; for every other timing,
                    // TimingName is ignored.
                    if (timing == AITiming.Custom && action.TimingName != name)
                    {
                        continue;
                    }
                    action.Act();
                }
            }
        }

        /// <summary>
        /// The action's own id is passed as the subId, so only actions with TimingSubId 0 or that
        /// id fire, and they run before event subscribers are told.
        /// </summary>
        public void TriggerOnActionBegin(AIAction action)
        {
            DoActionByTiming(AITiming.ActionBegin, action.Id);

            if (OnActionBegin != null)
            {
                OnActionBegin(this, new AIActionEventArg(action));
            }
        }

        public void TriggerOnActionUpdate(AIAction action)
        {
            DoActionByTiming(AITiming.ActionUpdate, action.Id);

            if (OnActionUpdate != null)
            {
                OnActionUpdate(this, new AIActionEventArg(action));
            }
        }

        public void TriggerOnActionEnd(AIAction action)
        {
            DoActionByTiming(AITiming.ActionEnd, action.Id);

            if (OnActionEnd != null)
            {
                OnActionEnd(this, new AIActionEventArg(action));
            }
        }

        public virtual void ClearEvents()
        {
            OnActionBegin = null;
            OnActionEnd = null;
            OnActionUpdate = null;
        }

        /// <summary>
        /// Returns one more than the highest action id, with 1 as the floor: ids 1, 4 and 2 give 5,
        /// and an empty list gives 1. Gaps are never reused.
        /// </summary>
        public int GetNewActoinId()
        {
            int NewActoinId = 1;
            foreach (AIAction action in Actions)
            {
                if (action.Id >= NewActoinId)
                {
                    NewActoinId = action.Id + 1;
                }
            }
            return NewActoinId;
        }

        /// <summary>
        /// Same rule for timing nodes, but the floor is 1001: ids 3 and 1005 give 1006, and no
        /// nodes gives 1001.
        /// </summary>
        public int GetNewTimingId()
        {
            int NewActoinId = 1001;
            foreach (TimingNode node in TimingNodes)
            {
                if (node.Id >= NewActoinId)
                {
                    NewActoinId = node.Id + 1;
                }
            }
            return NewActoinId;
        }
    }
}
