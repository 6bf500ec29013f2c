/*
 * An edge between two AI states: it holds the source and target state ids and objects, a delay,
 * and a list of decisions that must all pass. AIState.CheckTransitions calls IsValid, and
 * FSMAIController switches to NextState when it is set. Like the other components, it loads from
 * and saves to its asset, rebuilding its decisions through AIDecision.CreateDecisionInstance.
 */
using UnityEngine;
using GameSystem;
using System.Collections.Generic;

namespace AISystem
{
	public class AITransition : GameComponent
    {
		private AIState _parent;
		private AIState _nextState;
		private int _currentStateId;
		private int _nextStateId;
		private Character _parentChara;

		private float _delay;
		private List<AIDecision> _decisions;

		public AITransition()
        {
		}

		public AITransition(AIState parent, AIState nextState){
			NextState = nextState;
		}

		#region 属性

		public int CurrentStateId
        {
            get { return _currentStateId; }
            set { _currentStateId = value; }
        }

		public int NextStateId
        {
            get { return _nextStateId; }
            set { _nextStateId = value; }
        }

		public Character ParentChara
		{
			get{ return _parentChara; }
			set{ _parentChara = value; }
		}

		public List<AIDecision> Decisions
		{
			get {
				if (_decisions == null)
				{
					_decisions = new List<AIDecision>();
				}
				return _decisions;
			}
		}
		
		public AIState ParentState
		{
			get{ return _parent; }
			set{ _parent = value; }
		}
		public AIState NextState
		{
			get{ return _nextState; }
			set{ _nextState = value; }
		}

		public float Delay
		{
			get{ return _delay; }
			set{ _delay = value; }
		}

		#endregion

		/// <summary>
		/// Decisions are combined with AND in list order, and checking stops at the first one that
		/// fails; an empty list returns true.
		/// </summary>
		public virtual bool IsValid()
		{
			int i;
			for (i = 0; i < Decisions.Count; i++) {
				if (!Decisions[i].CheckCondition ()) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Decisions are rebuilt from their asset types only, and each one gets this transition's
		/// ParentChara as it is at that moment.
		/// </summary>
		public override void InitWithAsset(GameComponentAsset asset){
			// 继承GameComponent方法
			base.InitWithAsset (asset);

			AITransitionAsset myAsset = asset as AITransitionAsset;
			Delay = myAsset.Delay;
			if (myAsset != null)
			{
				CurrentStateId = myAsset.CurrentStateId;
				NextStateId = myAsset.NextStateId;
			}

			Decisions.Clear ();
			foreach (AIDecisionAsset action in myAsset.DecisionAssets)
			{
				AIDecision myDecision = AIDecision.CreateDecisionInstance(action);
				AddDecision(myDecision);
			}
		}

		/// <summary>
		/// Ids, delay and decisions are written only when the asset is an AITransitionAsset; the
		/// base part is written in every case.
		/// </summary>
		public override GameComponentAsset MakeAsset(GameComponentAsset asset){
			AITransitionAsset myAsset = asset as AITransitionAsset;
			if (myAsset != null)
			{
				myAsset.CurrentStateId = CurrentStateId;
				myAsset.NextStateId = NextStateId;
				myAsset.Delay = Delay;

				myAsset.DecisionAssets.Clear ();
				foreach (AIDecision decision in Decisions)
				{
					AIDecisionAsset actionAsset = new AIDecisionAsset();
					decision.MakeAsset(actionAsset);
					myAsset.DecisionAssets.Add(actionAsset);
				}
			}

			return base.MakeAsset (asset);
		}

		/// <summary>
		/// The decision takes ParentChara from this transition when it is added; changing
		/// ParentChara later does not reach decisions already in the list.
		/// </summary>
		public void AddDecision(AIDecision dec){
			dec.ParentChara = ParentChara;
			Decisions.Add (dec);
		}

		/// <summary>
		/// The decision is recycled even if it was not in the list.
		/// </summary>
		public void RemoveDecision(AIDecision decision){
			Decisions.Remove (decision);
			decision.Recycle ();
		}

		public static AITransition CreateInstance(){
			return ObjectPool<AITransition>.Instance.GetObjectFromPool ();
		}
		/// <summary>
		/// Takes a transition from the pool and loads the asset; the links to states are set later
		/// by AIState.AddTransition.
		/// </summary>
		public static AITransition CreateInstance(AITransitionAsset asset){
			AITransition myTrans = null;
			myTrans = ObjectPool<AITransition>.Instance.GetObjectFromPool ();
			if (myTrans != null) {
				myTrans.InitWithAsset (asset);
			}
			return myTrans;
		}
	}
}
