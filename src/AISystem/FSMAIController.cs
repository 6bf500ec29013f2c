/*
 * Runs a finite-state AI for one character: it owns a list of AIState objects and remembers a
 * default state and a current state. While running, it ticks the current state once per step of a
 * coroutine job. Run enters the default state, or the first state if none is set, and starts the
 * job. Each Update ticks the current state and enters the target of a valid transition whose
 * NextState is set. Pause skips ticks without ending the job, and Stop exits the current state and
 * kills the job. The state list is loaded from and saved to an FSMAIControllerAsset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Utility.JobSystem;
using GameSystem;

namespace AISystem
{
	public class FSMAIController : GameComponent
    {
        private Character _parentChara;
        private List<AIState> _states;
        private AIState _defaultState;
        private AIState _currentState;

        private bool _isRunning;
        private bool _isPaused;

        /// <summary>
        /// Handle to the coroutine job started by Run; kept so that Run and Stop can kill it.
        /// </summary>
        private Job updateJob;

        public Character ParentChara
        {
            get{ return _parentChara; }
            set { _parentChara = value; }
        }

        public AIState DefaultState
        {
            get { return _defaultState; }
            set { _defaultState = value; }
        }

        public AIState CurrentState
        {
            get { return _currentState; }
            set { _currentState = value; }
        }

        public List<AIState> States
        {
            get
            {
                if (_states == null)
                {
                    _states = new List<AIState>();
                }
                return _states;
            }
        }

        public bool IsRunning
        {
            get{ return _isRunning; }
            set { _isRunning = value; }
        }

        public bool IsPaused
        {
            get{ return _isPaused; }
            set { _isPaused = value; }
        }

        /// <summary>
        /// The asset must be an FSMAIControllerAsset. DefaultState is assigned only when some
        /// state's id equals DefaultStateId, so an unmatched id leaves DefaultState as it was.
        /// </summary>
        public override void InitWithAsset(GameComponentAsset asset)
        {
            base.InitWithAsset(asset);

            FSMAIControllerAsset myAsset = asset as FSMAIControllerAsset;
            States.Clear();

            foreach (AIStateAsset state in myAsset.StateAssets)
            {
                // Each state loads its own actions and transitions before AddAIState gives it this
                // controller and character.
                AIState myState = AIState.CreateInstance(state);

                if (myState.Id == myAsset.DefaultStateId)
                {
                    DefaultState = myState;
                }

                AddAIState(myState);
            }
        }

        /// <summary>
        /// When no default is set, DefaultStateId keeps its old value in the asset; states are
        /// written in list order.
        /// </summary>
        public override GameComponentAsset MakeAsset(GameComponentAsset asset)
        {
            FSMAIControllerAsset myAsset = asset as FSMAIControllerAsset;
            if (DefaultState != null)
            {
                myAsset.DefaultStateId = DefaultState.Id;
            }

            myAsset.StateAssets.Clear();

            foreach (AIState state in States)
            {
                AIStateAsset stateAsset = new AIStateAsset();
                state.MakeAsset(stateAsset);
                myAsset.StateAssets.Add(stateAsset);
            }

            return base.MakeAsset(asset);
        }

        /// <summary>
        /// Only a state already in the list can become the default; any other argument is ignored.
        /// </summary>
        public virtual void SetDefaultState(AIState state)
        {
            if (States.Contains(state))
            {
                DefaultState = state;
            }
        }

        /// <summary>
        /// Links the state to this controller and character; duplicates are not checked, so adding
        /// the same state twice lists it twice.
        /// </summary>
        public void AddAIState(AIState state)
        {
            state.Controller = this;
            state.ParentChara = ParentChara;
            States.Add(state);
        }

        /// <summary>
        /// Removing the current or the default state does not clear those references.
        /// </summary>
        public void RemoveAIState(AIState state)
        {
            States.Remove(state);
        }

        /// <summary>
        /// Returns the first match in list order, or null when no state has the id.
        /// </summary>
        public AIState GetState(int id)
        {
            for (int i = 0; i < States.Count; i++)
            {
                if (States[i].Id == id)
                {
                    return States[i];
                }
            }
            return null;
        }

        /// <summary>
        /// With no states, nothing happens and no job is started. Entering the state first exits
        /// any current state, and any earlier job is killed before a new one is made, so this
        /// controller keeps only one update loop.
        /// </summary>
        public virtual void Run()
        {
            if (States.Count == 0)
            {
                return;
            }

            AIState myState = null;
            if (DefaultState != null)
            {
                myState = DefaultState;
            }

            if (myState == null)
            {
                myState = States[0];
            }

            EnterState(myState);

            if (updateJob != null)
            {
                updateJob.KillJob();
            }

            // IsRunning must be true before the job is made, because UpdateJob leaves its loop as
            // soon as it reads false.
            IsRunning = true;
            updateJob = Job.Make(UpdateJob());
        }

        /// <summary>
        /// Exits through ExitState, which calls OnStop on the state, and drops the job so a later
        /// Run starts a new one; IsPaused is not cleared here.
        /// </summary>
        public virtual void Stop()
        {
            // Exit current state
            if (CurrentState != null)
            {
                this.ExitState(CurrentState);
            }

            IsRunning = false;

            if (updateJob != null)
            {
                updateJob.KillJob();
                updateJob = null;
            }
        }

        /// <summary>
        /// Only pauses the state's actions and sets the flag; the job keeps looping but skips
        /// Update while paused.
        /// </summary>
        public virtual void Pause()
        {
            if (CurrentState != null)
            {
                PauseState(CurrentState);
            }

            IsPaused = true;
        }

        public virtual void Resume()
        {
            if (CurrentState != null)
            {
                ResumeState(CurrentState);
            }

            IsPaused = false;
        }

        /// <summary>
        /// A null state is ignored and leaves the current state as it was. Otherwise, the old state
        /// is stopped before the new state's OnEnter, so re-entering the same state stops it and
        /// then enters it again.
        /// </summary>
        public virtual void EnterState(AIState state)
        {
            if (state != null)
            {
                if (CurrentState != null)
                {
                    this.ExitState(CurrentState);
                }

                CurrentState = state;
                state.OnEnter();
            }
        }

        /// <summary>
        /// CurrentState is cleared even when the state passed in is null or is not the current one.
        /// </summary>
        public virtual void ExitState(AIState state)
        {
            if (state != null)
            {
                state.OnStop();
            }

            CurrentState = null;
        }

        public virtual void PauseState(AIState state)
        {
            if (state != null)
            {
                state.OnPause();
            }
        }

        public virtual void ResumeState(AIState state)
        {
            if (state != null)
            {
                state.OnResume();
            }
        }

        /// <summary>
        /// The state is ticked before transitions are checked, so its update actions run once even
        /// in a step that switches state. If the first valid transition has a null NextState, no
        /// switch happens and no later transition is tried in that step.
        /// </summary>
        public virtual void Update()
        {
            if (CurrentState != null)
            {
                CurrentState.OnUpdate();

                // Check transitions.
                AITransition trans = CurrentState.CheckTransitions();
                if (trans != null && trans.NextState != null)
                {
                    EnterState(trans.NextState);
                }
            }
        }

        /// <summary>
        /// Loops while IsRunning, yielding null between steps; while paused, the loop stays alive
        /// but Update is skipped.
        /// </summary>
        private IEnumerator UpdateJob()
        {
            while (IsRunning)
            {
                if (!IsPaused)
                {
                    Update();
                }
                yield return null;
            }
        }
			
		public void OnDrawGizmos()
		{
			if (CurrentState != null) {
			}
		}
    }
}
