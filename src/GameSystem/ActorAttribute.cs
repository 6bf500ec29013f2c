/*
 * Keeps an actor attribute's base value as three parts: the inherited base, a level-scaled part
 * and a linker part. Each part is cached. ScaleStat refreshes the level part through an optional
 * StatLevelScaler. Every attached ActorStatLinker raises OnValueChange, and UpdateLinkers then
 * re-sums all linker values. Both paths end in TriggerValueChanged so listeners see the new
 * combined value. CopyFrom deep-copies the scaler and linkers, and Recycle resets everything
 * before handing back to the base class.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameSystem {
    public class ActorAttribute : ActorStatModifiable, IStatScalable, IStatLinkable {
        /// <summary>
        /// Cached result of the last ScaleStat call; stays 0 until a scaler has run.
        /// </summary>
        float _statLevelValue;
        /// <summary>
        /// Cached sum of all linker values, rebuilt only by UpdateLinkers.
        /// </summary>
        float _statLinkerValue;

        public ActorAttribute() {
        }

        List<ActorStatLinker> _statLinkers;
        public List<ActorStatLinker> StatLinkers {
            get {
                if (_statLinkers == null) {
                    _statLinkers = new List<ActorStatLinker>();
                }
                return _statLinkers;
            }
        }

        public float StatLevelValue {
            get {
                return _statLevelValue;
            }
        }

        /// <summary>
        /// Adds the two cached parts to the inherited base, e.g. base 10, level part 5 and linker
        /// part 3 give 18.
        /// </summary>
        public override float StatBaseValue {
            get {
                return base.StatBaseValue + StatLevelValue + StatLinkerValue;
            }
        }

        public float StatLinkerValue {
            get {
                return _statLinkerValue;
            }
        }

        /// <summary>
        /// Does nothing without a LevelScaler. The scaler is told this attribute's StatType before
        /// scaling so it computes the value for the right stat.
        /// </summary>
        public virtual void ScaleStat(int level) {
            if (LevelScaler != null) {
                LevelScaler.StatType = StatType;
                LevelScaler.ScaleStat(level);
                _statLevelValue = LevelScaler.Value;
                TriggerValueChanged();
            }
        }

        StatLevelScaler _levelScaler;
        public StatLevelScaler LevelScaler {
            get {
                return _levelScaler;
            }
            set {
                _levelScaler = value;
            }
        }

        /// <summary>
        /// Subscribing to the linker's change event means any later change in that linker re-sums
        /// all linkers through OnLinkerValueChange.
        /// </summary>
        public void AddLinker(ActorStatLinker linker) {
            GameDebug.BeginSample("Add Linker");
            StatLinkers.Add(linker);
            linker.ParentStat = this;
            linker.OnValueChange += OnLinkerValueChange;
            GameDebug.EndSample();
        }

        /// <summary>
        /// Each linker is recycled before the list is emptied, so the linkers must not be used
        /// after this call.
        /// </summary>
        public void ClearLinkers() {
            for (int i = 0; i < StatLinkers.Count; ++i) {
                StatLinkers[i].Recycle();
            }
            StatLinkers.Clear();
        }

        /// <summary>
        /// Rebuilds the sum from zero on every call rather than adjusting it by a delta, so it is
        /// correct whatever changed.
        /// </summary>
        public void UpdateLinkers() {
            _statLinkerValue = 0;
            for (int i = 0; i < StatLinkers.Count; ++i) {
                _statLinkerValue += StatLinkers[i].Value;
            }
            TriggerValueChanged();
        }

        /// <summary>
        /// After the base copy, takes the other attribute's cached values, then rebuilds the scaler
        /// and linkers as new objects of the same types. The linker sum is recomputed at the end.
        /// </summary>
        public override void CopyFrom(ActorStat stat) {
            base.CopyFrom(stat);

            ActorAttribute attr = (ActorAttribute)stat;
            if (attr != null) {
                _statLevelValue = attr._statLevelValue;
                _statLinkerValue = attr._statLinkerValue;

                if (attr.LevelScaler != null) {
                    // A new scaler of the same Type is created rather than sharing the source's
                    // instance.
                    LevelScaler = StatLevelScaler.CreateStatLevelScaler(attr.LevelScaler.Type);
                    LevelScaler.CopyFrom(attr.LevelScaler);
                }

                ClearLinkers();
                for (int i = 0; i < attr.StatLinkers.Count; ++i) {
                    ActorStatLinker originalLinker = attr.StatLinkers[i];
                    // Activator.CreateInstance builds a linker of the source linker's exact
                    // runtime type, which requires that type to have a parameterless constructor.
                    ActorStatLinker linker = (ActorStatLinker)System.Activator.CreateInstance(originalLinker.GetType());
                    linker.ParentStat = attr;
                    linker.ParentCollection = ParentStats;
                    linker.CopyFrom(originalLinker);

                    // AddLinker sets ParentStat to this attribute and subscribes to the linker's
                    // changes.
                    AddLinker(linker);
                }

                // Replaces the copied linker sum with a sum over the newly built linkers.
                UpdateLinkers();
            }
        }

        protected void OnLinkerValueChange(object linker, System.EventArgs args){
            UpdateLinkers();
		}

        /// <summary>
        /// Clears the cached parts, recycles linkers and scaler, and only then lets the base class
        /// recycle.
        /// </summary>
        public override void Recycle() {
            _statLevelValue = 0;
            _statLinkerValue = 0;
            
            ClearLinkers();

            if (_levelScaler != null) {
                _levelScaler.Recycle();
                _levelScaler = null;
            }

            base.Recycle();
        }
    }
    
}
