/*
 * Counts consecutive damaging hits by one character and reports when the combo grows and when it
 * ends. Init subscribes OnHitCallback to SkillCalculator results. Each qualifying hit raises
 * ComboHit, which restarts a two-second Job. When that Job ends without another hit, it sets
 * ComboHit to 0 and fires the break event. Release undoes Init, and only after Release will a
 * later Init subscribe again.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Utility.JobSystem;
using GameSystem.SkillSystem;

namespace GameSystem
{
    public class ComboEventArgs : EventArgs
    {
        int                     _comboHit;

        public ComboEventArgs(int hit)
        {
            ComboHit = hit;
        }

        public int              ComboHit
        { 
            get { return _comboHit; }
            private set { _comboHit = value; } 
        }
    }

    public class Combo
    {
        int                     _comboHit;
        bool                    _inited;
        Job                     _comboJob;
        Character               _parentChara;

        /// <summary>
        /// for combo hit
        /// </summary>
        public event EventHandler<ComboEventArgs>
                                OnComboHit;

        /// <summary>
        /// for combo break
        /// </summary>
        public event EventHandler<ComboEventArgs>
                                OnComboBreak;

        /// <summary>
        /// Assigning a different Job kills the one it replaces, so only one combo timer runs.
        /// Assigning null just stops the current one.
        /// </summary>
        Job                     comboJob
        {
            get { return _comboJob; }
            set
            {
                if (_comboJob != value)
                {
                    if (_comboJob != null)
                    {
                        _comboJob.KillJob();
                    }
                    _comboJob = value;
                }
            }
        }

        public int              ComboHit
        { 
            get
            {
                return _comboHit;
            }
            // Any positive change restarts the timer, so hits at 0 s and 1.5 s end the combo at
            // 3.5 s with a count of 2. The events fire before _comboHit is stored. A hit handler
            // sees the new count in its args while ComboHit still reads the old one, and a break
            // handler gets the count being lost.
            set
            {
                if (_comboHit != value)
                {
                    if (value > 0)
                    {
                        comboJob = Job.Make(ComboJob());
                        if (OnComboHit != null)
                        {
                            OnComboHit(this, new ComboEventArgs(value));
                        }
                    }
                    else
                    {
                        if (OnComboBreak != null)
                        {
                            OnComboBreak(this, new ComboEventArgs(_comboHit));
                        }
                    }

                    _comboHit = value;
                }
            }
        }

        public Character        ParentChara
        {
            get { return _parentChara; }
            set { _parentChara = value; }
        }

        /// <summary>
        /// Leaves _inited set, so a following Init will not subscribe again; Release clears both.
        /// </summary>
        public void             UnbindCallbacks()
        {
            SkillCalculator.Instance.OnResult -= OnHitCallback;
        }

        /// <summary>
        /// Setting ComboHit to 0 fires OnComboBreak only if a count was still running.
        /// </summary>
        public void             Init(Character parent)
        {
            if (!_inited)
            {
                SkillCalculator.Instance.OnResult += OnHitCallback;
                _inited = true;
            }

            ParentChara = parent;
            ComboHit = 0;
        }

        /// <summary>
        /// WaitForSeconds follows Unity's scaled time, so a time scale of 0 freezes the combo
        /// window.
        /// </summary>
        IEnumerator             ComboJob()
        {
            yield return new UnityEngine.WaitForSeconds(2.0f);
            ComboHit = 0;
        }

        /// <summary>
        /// Only results from a skill that deal positive, non-heal damage, have type Hit and were
        /// cast by ParentChara count, and each adds exactly one.
        /// </summary>
        void                    OnHitCallback(object sender, SkillResultArgs args)
        {
            if (args.Result.skill == null) return;
            if (args.Result.FinalDamage == null) return;
            if (args.Result.FinalDamage.DamageValue <= 0) return;

            if (args.Result.FinalDamage.DamageType == SkillDamageType.Heal) return;

            if (args.Result.ResultType != SkillResultType.Hit) return;

            if (args.Result.FinalDamage.SourceSkill.Caster == ParentChara)
            {
                ComboHit += 1;
            }
        }

        public virtual void     ClearEvents()
        {
            OnComboHit = null;
            OnComboBreak = null;
        }

        /// <summary>
        /// Nulling comboJob kills a pending timer. _comboHit keeps its value until the next Init
        /// sets it to 0.
        /// </summary>
        public virtual void     Release()
        {
            ClearEvents();
            UnbindCallbacks();
            _inited = false;
            comboJob = null;
            ParentChara = null;
        }
    }
}
