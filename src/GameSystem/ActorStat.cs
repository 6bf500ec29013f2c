/*
 * Holds one named stat with a base value, a level and a link to its owning collection, and tells
 * listeners when the base value changes. It can be reused through an object pool. Only the
 * StatBaseValue and BaseValueRaw setters raise OnValueChange, and only when the new value differs
 * from the old one. SetBaseValue, CopyFrom and Recycle write the fields directly and raise no
 * change event. StatValue and PropertyValue both return the base value here, and subclasses
 * override them to add modifiers.
 */
using System;

namespace GameSystem {
	public class ActorStat : IObjectPoolMethods {
		private ActorStatType _statType;
		private string _statName;
		private string _displayName;

		private float _statBaseValue;
		private int _statLevel;
		private ActorStatsCollection _parentStats;
		
		private EventHandler _onValueChange;

		public ActorStat() {
			StatName = string.Empty;
		}

		public ActorStat(string name, int value) {
			StatName = name;
			StatBaseValue = value;
		}
		
		#region Properties
		public event EventHandler OnValueChange {
			add {
				_onValueChange += value;
			}
			remove {
				_onValueChange -= value;
			}
		}
		public ActorStatType StatType {
			get {
				return _statType;
			}
			set {
				_statType = value;
			}
		}
		public string StatName {
			get {
				return _statName;
			}
			set {
				_statName = value;
			}
		}
		public string DisplayName {
			get {
				return _displayName;
			}
			set {
				_displayName = value;
			}
		}
		
		public virtual float StatValue {
			get {
                return StatBaseValue;
			}
		}
		public virtual float PropertyValue {
			get {
                return StatBaseValue;
			}
		}
		
		public virtual float StatBaseValue {
			get {
				return _statBaseValue;
			}
			set {
				// Assigning the same value again stays silent, so listeners are not called for
				// no-op writes.
				if(_statBaseValue != value) {
					_statBaseValue = value;
					TriggerValueChanged();
				}
			}
		}

		public float BaseValueRaw {
			get {
				return _statBaseValue;
			}
			set {
				if (_statBaseValue != value) {
					_statBaseValue = value;
					TriggerValueChanged();
				}
			}
		}

		public ActorStatsCollection ParentStats {
			get {
				return _parentStats;
			}
			set {
				_parentStats = value;
			}
		}
		public int StatLevel {
			get {
				return _statLevel;
			}
			set {
				_statLevel = value;
			}
		}
		#endregion
		public static bool IsVital (ActorStatType type)
		{
			switch (type) {
				case ActorStatType.Health:
				case ActorStatType.Shield:
				case ActorStatType.Mana:
					return true;
				default:
					return false;
			}
		}
		
		/// <summary>
		/// Writes the backing field directly and raises no OnValueChange, unlike the two setters
		/// above.
		/// </summary>
		public void SetBaseValue(float baseValue) {
			_statBaseValue = baseValue;
		}
		
		protected void TriggerValueChanged() {
			if(_onValueChange != null) {
				// The sender is this stat and the event args are null, so handlers must not rely
				// on the args.
				_onValueChange(this, null);
			}
		}
		
		#region IObjectPoolMethods implementation 
		public virtual void CopyFrom(ActorStat stat) {
			StatType = stat.StatType;
			StatName = stat.StatName;
			DisplayName = stat.DisplayName;
			// Copies the backing fields, so the copy raises no change event; ParentStats and
			// subscribers are left as they were.
			_statBaseValue = stat._statBaseValue;
			_statLevel = stat._statLevel;
		}
		public void SetupObject (params object[] setupParameters)
		{
			
		}
		public virtual void ClearEvents ()
		{
			_onValueChange = null;
		}
		public virtual void Recycle() {
			// Drops OnValueChange subscribers before the fields are reset. Disposing is not
			// cleared by ClearEvents, so it still fires below.
			ClearEvents();
			_statLevel = 0;
			_statBaseValue = 0;
			_statType = ActorStatType.None;
			_statName = string.Empty;
			_displayName = string.Empty;
			if(Disposing != null) {
				Disposing(this, null);
			}
		}
		public event EventHandler Disposing;
		#endregion


	}
}
