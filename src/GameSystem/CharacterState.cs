/*
 * Timed character conditions such as stun, silence or invincibility, kept as objects on a
 * character. CharacterState tracks a Running flag and raises begin and end events. CreateState
 * maps a CharacterStateType to its concrete subclass. CharacterStateCollection holds a character's
 * states: AddState creates a state, attaches it and starts it, RemoveState and Clear end states
 * and drop them, and HasState answers only for running states.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace GameSystem
{
	/// <summary>
	/// Each subclass fixes its StateType. ParentChara is the character carrying the state, and
	/// SourceChara is whoever applied it, which may be null.
	/// </summary>
	public abstract class CharacterState
	{
        private Character _parentChara;
        private Character _sourceChara;

        private string _name;
        private bool _running = false;

        public abstract CharacterStateType StateType
        {
            get;
        }

        #region EventHandlers

        public event EventHandler<CharacterStateEventArg> OnStateBegin;
		public event EventHandler<CharacterStateEventArg> OnStateEnd;

		#endregion

        public Character ParentChara
        {
            get
            {
                return _parentChara;
            }
            set
            {
                _parentChara = value;
            }
        }

        public Character SourceChara
        {
            get
            {
                return _sourceChara;
            }
            set
            {
                _sourceChara = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public bool Running
        {
            get
            {
                return _running;
            }
            set
            {
                _running = value;
            }
        }
		/// <summary>
		/// Sets Running before raising OnStateBegin, so handlers already see the state as active.
		/// Overrides must call base to keep both steps.
		/// </summary>
		public virtual void BeginState()
        {
            Running = true;
            TriggerStateBegin();
		}

        /// <summary>
        /// Clears Running before raising OnStateEnd, so handlers see the state as inactive.
        /// </summary>
        public virtual void EndState()
        {
            Running = false;
            TriggerStateEnd();
		}

        /// <summary>
        /// Raises the event only when there is a subscriber; the argument wraps this state.
        /// </summary>
        public void TriggerStateBegin()
        {
            if (OnStateBegin != null)
            {
                OnStateBegin(this, new CharacterStateEventArg(this));
            }
        }

        public void TriggerStateEnd()
        {
            if (OnStateEnd != null)
            {
                OnStateEnd(this, new CharacterStateEventArg(this));
            }
        }
        
        /// <summary>
        /// Returns null for any type without a case here. AddState does not check for that and
        /// would throw on the first property assignment.
        /// </summary>
        public static CharacterState CreateState(CharacterStateType type)
        {
            CharacterState buffState = null;
            switch (type)
            {
                case CharacterStateType.Stun:
                    buffState = new StunState();
                    break;
                case CharacterStateType.Invincible:
                    buffState = new InvincibleState();
                    break;
                case CharacterStateType.Silence:
                    buffState = new SilenceState();
                    break;
                case CharacterStateType.ImmuneControl:
                    buffState = new ImmuneControlState();
                    break;
                case CharacterStateType.MindContorl:
                    buffState = new MindControlState();
                    break;
                case CharacterStateType.Taunt:
                    buffState = new TauntState();
                    break;
            }
            return buffState;
        }
    }


    /// <summary>
    /// The state list owned by one character. The same type may appear more than once, because
    /// AddState never checks for an existing entry.
    /// </summary>
    public class CharacterStateCollection
    {
        private Character _parentChara;

        public Character ParentChara
        {
            get
            {
                return _parentChara;
            }
            set
            {
                _parentChara = value;
            }
        }
        private List<CharacterState> _states;
        public List<CharacterState> States
        {
            get
            {
                if (_states == null)
                {
                    _states = new List<CharacterState>();
                }
                return _states;
            }
        }

        /// <summary>
        /// Every state is ended, raising its OnStateEnd, before the list is emptied.
        /// </summary>
        public void Clear()
        {
            foreach (var state in States)
            {
                state.EndState();
            }
            States.Clear();
        }

        /// <summary>
        /// Matches on both type and Running, so a state that has been ended but is still in the
        /// list does not count.
        /// </summary>
        public bool HasState(CharacterStateType stateType)
        {
            GameDebug.BeginSample("CharacterStateCollection.HasState");
            CharacterState state = null;
            for (int i = 0; i < States.Count; i++)
            {
                state = States[i];
                if (state.StateType == stateType && state.Running)
                {
                    // The profiling sample is closed on the early return as well, so BeginSample
                    // and EndSample stay paired.
                    GameDebug.EndSample();
                    return true;
                }
            }
            GameDebug.EndSample();

            return false;
        }

        /// <summary>
        /// Returns the first state of the type whether or not it is running, or null if none is
        /// present.
        /// </summary>
        public CharacterState GetState(CharacterStateType stateType)
        {
            for(int i = 0; i < States.Count; ++i)
            {
                if(States[i].StateType == stateType)
                {
                    return States[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Wires the parent and source before BeginState, so begin handlers can read them.
        /// </summary>
        public void AddState(CharacterStateType stateType, Character sourceChara = null)
        {
            var state = CharacterState.CreateState(stateType);
            state.ParentChara = this.ParentChara;
            state.SourceChara = sourceChara;
            States.Add(state);
            state.BeginState();
        }

        /// <summary>
        /// Removes the first state of the given type, or every one of them when all is true. For
        /// example, with [Stun, Silence, Stun], RemoveState(Stun, true) ends both Stuns and leaves
        /// [Silence].
        /// </summary>
        public void RemoveState(CharacterStateType stateType, bool all = false)
        {
            int i = 0;
            while (i < States.Count)
            {
                var state = States[i];
                if (state.StateType == stateType)
                {
                    // The state is taken out of the list before EndState, so end handlers see the
                    // collection without it.
                    States.RemoveAt(i);
                    state.EndState();
                    if (all)
                    {
                        // The index is not advanced after a removal because the next element has
                        // shifted into slot i.
                        continue;
                    }
                    break;
                }
                ++i;
            }
        }
    }
}
