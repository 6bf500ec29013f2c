/*
 * Keeps the list of buffs on one character and controls how buffs enter and leave it. AddBuff
 * filters a new buff (dead owner, failed condition, or a debuff against invincibility) and handles
 * uniqueness and stacking. It then stores the buff, raises OnAddBuff, broadcasts a notification
 * and starts it. Each stored buff's end event routes back to RemoveBuff, which stops the buff,
 * raises OnRemoveBuff and sends the remove broadcast. ParentChara must be set before AddBuff is
 * called, since its state is read before any null check.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using WelriLix.Util.Notify;

namespace GameSystem.SkillSystem
{
    public class BuffEventArg : System.EventArgs
    {
        private Buff _buff;

        public BuffEventArg(Buff buff)
        {
            _buff = buff;
        }

        public Buff BuffObj
        {
            get
            {
                return _buff;
            }
            private set
            {
                _buff = value;
            }
        }
    }

    public class BuffContainer
    {
        public event EventHandler<BuffEventArg> OnAddBuff = null;
        public event EventHandler<BuffEventArg> OnRemoveBuff = null;

        private List<Buff> _buffs;

        private Character _parentChara;

        public BuffContainer()
        {

        }

        public List<Buff> Buffs
        {
            get
            {
                if (_buffs == null)
                {
                    _buffs = new List<Buff>();
                }
                return _buffs;
            }
        }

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

        public int Count
        {
            get
            {
                return Buffs.Count;
            }
        }

        public void ClearCallbacks()
        {
            OnAddBuff = null;
            OnRemoveBuff = null;
        }

        public void UnbindCallbacks()
        {
            
        }

        /// <summary>
        /// Rejected buffs are simply not stored; only the stack-limit path recycles the new object.
        /// </summary>
        public void AddBuff(Buff buff)
        {
            if (buff.Caster == null)
            {
                buff.Caster = ParentChara;
            }
            buff.Owner = ParentChara;
            if (ParentChara.IsDead())
            {
                return;
            }
            if (buff.CheckCondition() == false)
            {
                return;
            }
            if (buff.buffType == BuffType.Debuff)
            {
                if (ParentChara.CharaStates.HasState(CharacterStateType.Invincible) == true)
                {
                    return;
                }
            }
            int stackCount = 0;
            // A unique buff replaces the first existing buff with the same id instead of stacking
            // with it.
            if (buff.IsUnique)
            {
                RemoveBuff(buff.Id);
            }
            else
            {
                // Each existing copy is refreshed to the new buff's duration while being counted.
                // Example: with StackMax 3 and two copies present, both are refreshed, the count
                // reaches 2, and the new buff is added. The next add counts to 3 on the third copy
                // and recycles the newcomer. A StackMax of 0 means no limit.
                for (int i = 0; i < Buffs.Count; i++)
                {
                    Buff existBuff = Buffs[i];
                    if (existBuff.Id == buff.Id)
                    {
                        existBuff.Refresh(buff.Duration);
                        stackCount++;

                        // When reaches the stack max count, just return. 
                        if (buff.StackMax > 0 && stackCount >= buff.StackMax)
                        {
                            // Re-cycle the new buff object. 
                            buff.Recycle();
                            return;
                        }
                    }
                }
            }

            if (_parentChara == null)
            {
                return;
            }

            buff.Owner = _parentChara;
            Buffs.Add(buff);
            if (OnAddBuff != null)
            {
                OnAddBuff(this, new BuffEventArg(buff));
            }

            // Subscribed before Perform, so an end raised while performing already removes the
            // buff from this container.
            buff.OnBuffEnd += OnBuffEndCallback;

            NotifyMgr.Broadcast<Buff>("game_character_add_buff", buff);
            buff.Perform();
        }

        /// <summary>
        /// Stops the buff first, then removes it and notifies both the event listeners and the
        /// global notification channel.
        /// </summary>
        public void RemoveBuff(Buff buff)
        {
            buff.StopBuff();
            Buffs.Remove(buff);
            if (OnRemoveBuff != null)
            {
                OnRemoveBuff(this, new BuffEventArg(buff));
            }
            NotifyMgr.Broadcast<Buff>("game_character_remove_buff", buff);
        }

        /// <summary>
        /// Removes only the first match; breaking out right after also avoids continuing a foreach
        /// over the list it has just changed.
        /// </summary>
        public void RemoveBuff(int id)
        {
            foreach (Buff buff in  Buffs)
            {
                if (buff.Id == id)
                {
                    RemoveBuff(buff);
                    break;
                }
            }
        }

        public void RemovePetBuffs()
        {
            Buff buff = null;
            int i = 0;
            // The index advances only when nothing was removed, because removal shifts the next
            // buff into the current slot.
            while (i < Buffs.Count)
            {
                buff = Buffs[i];
                if (buff.SourceType == BuffSourceType.PetBuff)
                {
                    RemoveBuff(buff);
                }
                else
                {
                    i++;
                }
            }
        }
       
        public void ClearAllBuff(bool instant = true)
        {
            GameDebug.BeginSample("ClearAllBuff");
            int counter = 0;
            while (counter < Buffs.Count)
            {
                Buff buff = Buffs[counter];
                buff.StopBuff();
                TriggerRemoveBuffEvent(new BuffEventArg(buff));
            }
            // This path raises OnRemoveBuff per buff but sends no global remove broadcast, and it
            // empties the list in one call here instead of removing buffs one by one.
            Buffs.Clear();
            GameDebug.EndSample();
        }

        private void TriggerRemoveBuffEvent(BuffEventArg arg)
        {
            if (OnRemoveBuff != null)
            {
                // The profiler sample is labelled with the handler's method name.
                GameDebug.BeginSample("TriggerRemoveBuffEvent " + OnRemoveBuff.Method.Name);
                OnRemoveBuff(this, arg);
                GameDebug.EndSample();
            }
        }

        public Buff GetBuff(int id)
        {
            for (int i = 0; i < Buffs.Count; i++)
            {
                Buff buff = Buffs[i];
                if (buff.Id == id)
                {
                    return buff;
                }
            }
            return null;
        }

        public void ClearSkillBuffs()
        {
            int index = 0;
            while (index < Buffs.Count)
            {
                Buff buff = Buffs[index];
                if (buff.SourceType == BuffSourceType.SkillBuff)
                {
                    RemoveBuff(buff);
                }
                else
                {
                    index++;
                }
            }
        }

        /// <summary>
        /// Wired to each buff's OnBuffEnd in AddBuff, so a buff that ends on its own leaves the
        /// list.
        /// </summary>
        private void OnBuffEndCallback(object sender, BuffEventArg args)
        {
            RemoveBuff(args.BuffObj);
        }

        /// <summary>
        /// ClearCallbacks runs first, so the buffs cleared next raise no OnRemoveBuff to former
        /// listeners.
        /// </summary>
        public virtual void Release()
        {
            ClearCallbacks();
            UnbindCallbacks();
            ClearAllBuff();
            ParentChara = null;
        }
    }
}
