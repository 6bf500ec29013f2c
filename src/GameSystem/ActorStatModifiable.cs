/*
 * Extends a stat with a list of modifiers and keeps two cached totals. StatValue is the base plus
 * the total from all modifiers; PropertyValue is the base plus the total from modifiers not
 * sourced from Buff. UpdateModifiers recomputes both totals and raises the change event. It runs
 * whenever the Value of a subscribed modifier changes, but adding, removing or clearing modifiers
 * does not recompute. Callers must call UpdateModifiers afterwards.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace GameSystem {
	public class ActorStatModifiable : ActorStat,IStatModifiable, IStatValueChange {

		private List<StatModifier> _statMods;
		private float _statModValue;
		private float _propertyModValue;
		
		public ActorStatModifiable() {
			if(_statMods == null) {
				_statMods = new List<StatModifier>();
			}
		}
		
		#region Properties
		public float StatModifierValue {
			get {
				return _statModValue;
			}
		}
		
		public float PropertyModifierValue {
			get {
				return _propertyModValue;
			}
		}
		
		public override float StatValue {
			get {
				return base.StatValue + StatModifierValue;
			}
		}
		
		public override float PropertyValue {
			get {
				return StatBaseValue + PropertyModifierValue;
			}
		}
		
		public List<StatModifier> StatMods {
			get {
				if(_statMods == null) {
					_statMods = new List<StatModifier>();
				}
				return _statMods;
			}
		}
		#endregion
		
		#region Stat Modifiers
		public void AddModifier(StatModifier mod) {
			// Relies on the constructor having created _statMods; the cached totals stay stale
			// until UpdateModifiers runs.
			_statMods.Add(mod);
			mod.OnValueChange += OnModValueChange;
		}
		public void RemoveModifier(StatModifier mod) {
			_statMods.Remove(mod);
			mod.OnValueChange -= OnModValueChange;
		}
		/// <summary>
		/// Recycling each modifier clears its events, which also unsubscribes this stat. The totals
		/// are zeroed without raising a change event.
		/// </summary>
		public void ClearModifier() {
			foreach(StatModifier mod in _statMods) {
				mod.Recycle();
			}
			_statMods.Clear();
			_statModValue = 0f;
			_propertyModValue = 0f;
		}
		/// <summary>
		/// When good is true, positive-valued modifiers from src are removed; when false, those
		/// with zero or negative value are.
		/// </summary>
		public void RemoveModsBySource(StatModifierSource src, bool good) {
			int i = 0;
			while(i < StatMods.Count) {
				StatModifier mod = StatMods[i];
				if(mod.Source == src && (mod.Value > 0) == good) {
					RemoveModifier(mod);
					// The index is not advanced because Remove shifts the next modifier into slot
					// i.
					continue;
				}
				i++;
			}
			
		}		
		#endregion
		
		#region Update
		public void UpdateModifiers() {
			_statModValue = 0;
			_propertyModValue = 0;
			// This is a lazy query that both passes below enumerate separately. Modifiers sharing
			// an Order form one group, and groups run from the lowest Order up.
			var orders = _statMods.OrderBy(m => m.Order).GroupBy(m => m.Order);
			
			float calcModValue = 0;
			// The sentinel lets any non-stacking value win the max. In a group of only stacking
			// modifiers, the stacking sum is used.
			float calcModMax = -9999999f;
			//first pass gets stat modifiers
			foreach(var modGrp in orders) {
				calcModValue = 0;
				calcModMax = -9999999f;
				
				foreach(var mod in modGrp) {
					if(!mod.Stacks) {
						if(mod.Value > calcModMax) {
							calcModMax = mod.Value;
						}
					} else {
						calcModValue += mod.Value;
					}
				}
				
				// Each group's effective value is the larger of its non-stacking max and its
				// stacking sum. The group's first modifier applies it to the base plus the total
				// so far. Example with base 100: BasePercent 0.1 adds 10, BaseAdd 5 adds 5, and
				// TotalPercent 0.2 adds (100+15)*0.2=23, so StatValue is 138.
				_statModValue += modGrp.First().ApplyModifier((StatBaseValue + _statModValue), 
				                                              (calcModMax > calcModValue) ? calcModMax : calcModValue);
			}
			
			//second pass gets the attributes
			foreach(var modGrp in orders) {
				calcModValue = 0;
				calcModMax = -9999999f;
				
				foreach(var mod in modGrp) {
					// Buff modifiers are left out of this pass only, so PropertyValue excludes
					// them while StatValue includes them.
					if(mod.Source == StatModifierSource.Buff) {
						continue;
					}
					
					if(!mod.Stacks) {
						if(mod.Value > calcModMax) {
							calcModMax = mod.Value;
						}
					} else {
						calcModValue += mod.Value;
					}
				}
				
				_propertyModValue += modGrp.First().ApplyModifier((StatBaseValue + _propertyModValue), 
				                                                  (calcModMax > calcModValue) ? calcModMax : calcModValue);
			}
			// Raised once, after both totals are final.
			TriggerValueChanged();
		}
		/// <summary>
		/// Subscribed to each modifier in AddModifier.
		/// </summary>
		public void OnModValueChange(object modifier, EventArgs args) {
			UpdateModifiers();
		}
		#endregion
		public override void CopyFrom(ActorStat stat) {
			base.CopyFrom(stat);
			ActorStatModifiable modStat = stat as ActorStatModifiable;
			if(modStat != null) {
				// Drops this stat's own modifiers before cloning the source's. The clones are
				// subscribed to OnModValueChange, but nothing is recomputed here.
				ClearModifier();
				for(int i = 0; i < modStat.StatMods.Count; ++i) {
					StatModifier statMod = modStat.StatMods[i];
					StatModifier newMod = StatModifier.CreateInstance(statMod.ModType);
					newMod.CopyFrom(statMod);
					AddModifier(newMod);
				}
			}
		}
		
		public override void Recycle() {
			// Modifiers are recycled before the base reset and the Disposing event.
			ClearModifier();
			base.Recycle();
		}
	}
}
