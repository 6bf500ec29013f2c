/*
 * A stat that keeps a current value next to its maximum, the computed StatValue, and raises
 * OnCurrentValueChange whenever that value is set to something new.
 */
using UnityEngine;
using System;
using WelriLix.Util.Notify;

namespace GameSystem
{
    public class ActorVital : ActorAttribute
    {
        private float _currentValue;

        public event EventHandler<StatsChangeEventArgs> OnCurrentValueChange;

        public ActorVital()
        {
            _currentValue = 0;
        }

        /// <summary>
        /// Reading clamps the stored value down to StatValue, so a lowered maximum takes effect
        /// lazily without raising the event. Setting raises the event, with null args, only when
        /// the value differs.
        /// </summary>
        public float CurrentValue
        {
            get
            {
                if (_currentValue > StatValue)
                {
                    _currentValue = StatValue;
                }
                return _currentValue;
            }
            set
            {
                if (_currentValue != value)
                {
                    _currentValue = value;
                    if (OnCurrentValueChange != null)
                    {
                        OnCurrentValueChange(this, null);
                    }
                }
            }
        }

        public void SetToMax()
        {
            CurrentValue = StatValue;
        }

        /// <summary>
        /// Copies the stored current value directly, bypassing both the clamp and the change event.
        /// </summary>
        public override void CopyFrom(ActorStat stat)
        {
            base.CopyFrom(stat);
            ActorVital vital = stat as ActorVital;
            if (vital != null)
            {
                _currentValue = vital._currentValue;
            }
        }
    }
}
