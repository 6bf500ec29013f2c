/*
 * Models a currency as an item whose stack count is its balance. OnValueChange is raised with the
 * signed difference and the new total whenever the balance is set to a different number.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using GameSystem;

namespace GameSystem.ItemSystem
{
    public class Currency : Item
    {
        public Currency() : base()
        {
        }
        public Currency(int id) : base(id)
        {
        }

        /// <summary>
        /// Setting 100 and then 150 raises one event with delta 50 and final 150; setting 150 again
        /// raises nothing.
        /// </summary>
        public int Value
        {
            get
            {
                return this.Stack;
            }
            set
            {
                int delta = value - this.Stack;
                this.Stack = value;
                if (delta != 0 && OnValueChange != null)
                {
                    OnValueChange(this, new CurrentChangeEventArgs(delta, value));
                }
            }
        }

        public event EventHandler<CurrentChangeEventArgs> OnValueChange;
    }
}
