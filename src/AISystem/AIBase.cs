/*
 * Abstract base for an AI controller that holds its owner character, current target, active and
 * in-battle flags, and an Animator, and raises see-enemy and in-battle events to subscribers.
 * Subclasses supply DoAction, StopAction and Reset. Release tears the controller down by dropping
 * handlers and references, halting the animator, then calling Die, which clears events again and
 * marks it inactive.
 */
using System;
using GameSystem;
using UnityEngine;

namespace AISystem
{
    public abstract class AIBase
    {
        private Character _ownerChara;

        private Character _target;

        private bool _inBattle;

        private bool _isActive;

        public event EventHandler OnSeeEnemy;

        public event EventHandler OnInBattle;

        public Character ParentChara
        {
            get
            {
                return _ownerChara;
            }
            set
            {
                _ownerChara = value;
            }
        }

        public Character Target
        {
            get
            {
                return _target;
            }
            set
            {
                _target = value;
            }
        }

        public bool IsActive
        {
            get
            {
                return _isActive;
            }

            set
            {
                _isActive = value;
            }
        }

        public virtual bool InBattle
        {
            get
            {
                return _inBattle;
            }
            set
            {
                // The event fires only on an actual change, so setting the same value twice raises
                // nothing.
                if (_inBattle != value)
                {
                    _inBattle = value;
                    TriggerInBattle(value);
                }
            }
        }

        private Animator _animator;

        public Animator animator
        {
            get
            {
                return _animator;
            }
            set
            {
                _animator = value;
            }
        }

        public virtual void Run()
        {
            IsActive = true;
        }

        public virtual void Stop()
        {
            IsActive = false;
        }

        public abstract void DoAction();

        public abstract void StopAction();

        public abstract void Reset();

        public void TriggerSeeEnemyEvent()
        {
            if (OnSeeEnemy != null)
            {
                OnSeeEnemy(this, null);
            }
        }

        /// <summary>
        /// The inBattle argument is not passed on; handlers see this as sender with null args and
        /// can read InBattle, which the setter has already updated.
        /// </summary>
        public void TriggerInBattle(bool inBattle)
        {
            if (OnInBattle != null)
            {
                OnInBattle(this, null);
            }
        }

        public virtual void ClearEvents()
        {
            OnSeeEnemy = null;
            OnInBattle = null;
        }

        /// <summary>
        /// Handlers are dropped before Stop, so nothing subscribed is notified during death.
        /// </summary>
        public virtual void Die()
        {
            GameDebug.BeginSample("AIBase.Die");

            ClearEvents();
            Stop();

            GameDebug.EndSample();
        }

        public virtual void ResetTarget()
        {
            Target = null;
        }

        public virtual void Release()
        {
            ClearEvents();

            ParentChara = null;
            Target = null;
            // ClearEvents has already detached the OnInBattle handlers, so this raises no event.
            InBattle = false;

            // The animator is stopped and disabled before the reference is cleared, so it does not
            // keep playing on the object after release.
            if (animator != null)
            {
                animator.Stop();
                animator.enabled = false;
                animator = null;
            }

            // Die repeats ClearEvents harmlessly and sets IsActive to false through Stop.
            Die();
        }
    }
}
