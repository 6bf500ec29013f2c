/*
 * Abstract scoring node inside a selector; subclasses compute Qualify from the controller
 * instance. When a selector picks this node, Act runs its actions in list order and then hands
 * control to an optional linked selector, so selectors can chain. The qualifier owns its scorers
 * and actions and destroys them when it is destroyed. CreateQualifier maps each qualifier type to
 * its concrete class.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AISystem
{
	[System.Serializable]
	public abstract class UAIQualifier : UAIComponent
	{
		[SerializeField]
		UAIQualifierType _type;

		[SerializeField]
		float _threshold;

		[SerializeField]
		List<UAIScorer> _scores;

		[SerializeField]
		List<UAIAction> _actions;

		[SerializeField]
		UAISelector _linkedSelector;

		[SerializeField]
		List<UAIScorerType> _availableScorerTypes;

		public abstract float Qualify(UAIControllerInst controller);

		protected UAIQualifier() {}

		#region PROPERTIES
		public UAIQualifierType QualifierType
		{
			get { return _type; }
			set { _type = value; }
		}

		public float Threshold
		{
			get { return _threshold; }
			set { _threshold = value; }
		}

		public List<UAIScorer> Scorers
		{
			get 
			{ 
				if (_scores == null)
				{
					_scores = new List<UAIScorer>();
				}
				return _scores; 
			}
		}

		List<UAIAction> Actions
		{
			get 
			{ 
				if (_actions == null)
				{
					_actions = new List<UAIAction>();
				}
				return _actions; 
			}
		}

		public UAISelector LinkedSelector
		{
			get { return _linkedSelector; }
			set { _linkedSelector = value; }
		}

		/// <summary>
		/// Builds a new four-entry list on every read and overwrites the stored field, so callers
		/// can change the returned list without affecting later reads.
		/// </summary>
		public virtual List<UAIScorerType> AvailableScorerType
		{
			get 
			{ 
				_availableScorerTypes = new List<UAIScorerType>();
				_availableScorerTypes.Add(UAIScorerType.HasEnemies);
				_availableScorerTypes.Add(UAIScorerType.HasEnemiesInRange);
				_availableScorerTypes.Add(UAIScorerType.HasTarget);
				_availableScorerTypes.Add(UAIScorerType.HealthBelowThreshold);
				return _availableScorerTypes;
			}
		}
		#endregion

		public static UAIQualifier CreateQualifier(UAIQualifierType type)
		{
			UAIQualifier q = null;

			// A type with no case leaves q null, and the property assignment after the switch then
			// throws NullReferenceException.
			switch(type)
			{
				case UAIQualifierType.DefaultAction:
					q = ScriptableObject.CreateInstance<UAIQualifierDefaultAction>();
					break;
				case UAIQualifierType.AllOrNothing:
					q = ScriptableObject.CreateInstance<UAIQualifierAllOrNothing>();
					break;
				case UAIQualifierType.FixedScore:
					q = ScriptableObject.CreateInstance<UAIQualifierFixedScore>();
					break;
				case UAIQualifierType.SumOfChildren:
					q = ScriptableObject.CreateInstance<UAISumOfChildren>();
					break;
				case UAIQualifierType.SumWhileAboveThreshold:
					q = ScriptableObject.CreateInstance<UAISumWhileAboveThreshold>();
					break;
			}

			q.QualifierType = type;
			// Both the asset Name and the Unity object name receive the type's name, so the two
			// stay equal.
			q.Name = type.ToString();
			q.name = q.Name;
			return q;
		}

		public virtual void Act(UAIControllerInst controller)
		{
			UAIAction action = null;
			for (int i = 0; i < Actions.Count; i++)
			{
				action = Actions[i];
				action.Act(controller);
			}

			if (LinkedSelector != null)
			{
				LinkedSelector.Run(controller);
			}
		}

		void OnDestroy()
		{
			// DestroyImmediate with true also permits destroying asset objects, so owned scorers
			// and actions saved as assets are removed along with this qualifier.
			foreach (UAIScorer score in Scorers)
			{
				DestroyImmediate(score, true);
			}

			Scorers.Clear();

			foreach (UAIAction act in Actions)
			{
				DestroyImmediate(act, true);
			}

			Actions.Clear();
		}
	}
}
