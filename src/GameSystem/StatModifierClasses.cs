/*
 * Defines pooled stat modifiers with a value, a source, a stacking flag and a value-change event.
 * Each of the four concrete kinds gives an Order and an ApplyModifier that returns the amount to
 * add. ActorStatModifiable groups modifiers by that Order and applies groups from low to high:
 * BasePercent 1, BaseAdd 2, TotalPercent 3, TotalAdd 4. CreateInstance takes instances from
 * per-type pools and marks them stacking.
 */
using System;

namespace GameSystem {
	public abstract class StatModifier : IObjectPoolMethods {
		private float _value;
		private StatModifierSource _source;
		
		/// <summary>
		/// Defaults to stacking. The value-only base constructor sets it to false.
		/// </summary>
		private bool _stack = true;
		
		private EventHandler _onValueChange;
		
		public StatModifier() {
			_value = 0;
		}
		
		public StatModifier(float value) {
			_value = value;
			Stacks = false;
		}
		public StatModifier(float value, bool stacks) {
			_value = value;
			Stacks = stacks;
		}
		
		public event EventHandler OnValueChange {
			add {
				_onValueChange += value;
			}
			remove {
				_onValueChange -= value;
			}
		}
		public bool Stacks {
			get {
				return _stack;
			}
			set {
				_stack = value;
			}
		}
		public StatModifierSource Source {
			get {
				return _source;
			}
			set {
				_source = value;
			}
		}
		public virtual StatModifierType ModType 
		{
			get {
				return StatModifierType.None;
				
			}
		}
		public float Value {
			get {
				return _value;
			}
			set {
				// Fires only on a real change, which makes a subscribed ActorStatModifiable
				// recompute.
				if(_value != value) {
					_value = value;
					if(_onValueChange != null) {
						_onValueChange(this, null);
					}
				}
			}
		}
		
		/// <summary>
		/// Copies only value and source; Stacks and subscribers are not copied.
		/// </summary>
		public virtual void CopyFrom(StatModifier mod) {
			_value = mod._value;
			_source = mod._source;
		}
		
		public static StatModifier CreateInstance(StatModifierType type, float v) {
			StatModifier result = CreateInstance(type);
			result.Value = v;
			return result;
		}
		public static StatModifier CreateInstance(StatModifierType type) {
			StatModifier result = null;
			// For a type outside these four cases, such as None, result stays null and the line
			// after the switch throws NullReferenceException.
			switch(type) {
				case StatModifierType.StatModifierBaseAdd:
					result = ObjectPool<StatModifierBaseAdd>.Instance.GetObjectFromPool();
					break;
				case StatModifierType.StatModifierBasePercent:
					result = ObjectPool<StatModifierBasePercent>.Instance.GetObjectFromPool();
					break;
				case StatModifierType.StatModifierTotalAdd:
					result = ObjectPool<StatModifierTotalAdd>.Instance.GetObjectFromPool();
					break;
				case StatModifierType.StatModifierTotalPercent:
					result = ObjectPool<StatModifierTotalPercent>.Instance.GetObjectFromPool();
					break;
			}
			// Every instance from this factory stacks, whatever state it had in the pool.
			result.Stacks = true;
			return result;
		}
		
		#region IObjectPoolMethods implementation 
		public virtual void ClearEvents() {
			_onValueChange = null;
		}
		public void SetupObject (params object[] setupParameters)
		{
			
		}
		
		/// <summary>
		/// Stacks is not reset here. Events are cleared before Disposing fires.
		/// </summary>
		public void Recycle ()
		{
			_source = StatModifierSource.None;
			_value = 0;
			ClearEvents();
			if(Disposing != null) {
				Disposing(this, null);
			}		
		}
		
		public event EventHandler Disposing;
		#endregion

		/// <summary>
		/// Modifiers with equal Order are combined into one group; a lower Order is applied first.
		/// </summary>
		public abstract int Order { get; }
		public abstract float ApplyModifier(float statValue, float modValue);

	}
	
	public class StatModifierBaseAdd : StatModifier {
		
		public StatModifierBaseAdd() : base(){
		}
		
		public StatModifierBaseAdd(float value) : base(value) {
		}
		
		public StatModifierBaseAdd(float value, bool stacks) : base(value, stacks) {
		}
		
		public override int Order {
			get {
				return 2;
			}
		}
		
		public override StatModifierType ModType {
			get {
				return StatModifierType.StatModifierBaseAdd;
			}
		}
		
		/// <summary>
		/// Ignores statValue, so the group's value is added directly.
		/// </summary>
		public override float ApplyModifier (float statValue, float modValue)
		{
			return modValue;
		}
	}
	
	public class StatModifierBasePercent : StatModifier {
		
		public StatModifierBasePercent () : base() {
		}
		public StatModifierBasePercent (float percent) : base(percent) {
		}
		public StatModifierBasePercent(float percent, bool stacks) : base(percent, stacks) {
		}
		
		public override int Order {
			get {
				return 1;
			}
		}
			
		public override StatModifierType ModType 
		{
			get {
				return StatModifierType.StatModifierBasePercent;
				
			}
		}
		
		/// <summary>
		/// Returns the increase, not the new total: statValue 200 with modValue 0.25 returns 50.
		/// </summary>
		public override float ApplyModifier (float statValue, float modValue)
		{
			return (float)(statValue*modValue);
		}
	}
	
	public class StatModifierTotalAdd : StatModifier {
		
		public StatModifierTotalAdd () : base() {
		}
		
		/// <summary>
		/// Unlike the other single-value constructors, this one makes the modifier stack.
		/// </summary>
		public StatModifierTotalAdd (float value) : base(value, true) {
		}
		
		public StatModifierTotalAdd (float value, bool stacks) : base(value, stacks) {
		}
		public override int Order {
			get {
				return 4;
			}
		}
		
		public override StatModifierType ModType 
		{
			get {
				return StatModifierType.StatModifierTotalAdd;
				
			}
		}
		
		public override float ApplyModifier (float statValue, float modValue)
		{
			return modValue;
		}
	}
	
	public class StatModifierTotalPercent : StatModifier {
		
		public StatModifierTotalPercent() : base(){
		}
		public StatModifierTotalPercent(float percent) : base(percent) {
		}
		
		public StatModifierTotalPercent(float percent, bool stacks): base(percent, stacks) {
		}
		
		public override int Order {
			get {
				return 3;
			}
		}
			
		public override StatModifierType ModType 
		{
			get {
				return StatModifierType.StatModifierTotalPercent;
				
			}
		}
		
		/// <summary>
		/// Gets the running total of earlier groups as statValue, so it scales base and base
		/// modifiers together.
		/// </summary>
		public override float ApplyModifier (float statValue, float modValue)
		{
			return (float)(statValue*modValue);
		}
	}
}
