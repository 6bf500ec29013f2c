/*
 * Abstract condition node owned by a qualifier; subclasses return an integer score for a
 * controller instance. The base class stores serialized settings: its type, a negation flag, a
 * threshold, a score value and a ratio. CreateScorer builds the concrete subclass that matches a
 * scorer type and names it after that type.
 */
using UnityEngine;
using GameSystem;

namespace AISystem
{
	[System.Serializable]
	public abstract class UAIScorer : UAIComponent
	{
		[SerializeField]
		UAIScorerType _type;

		[SerializeField]
		bool _not;

		[SerializeField]
		float _threshold;

		[SerializeField]
		float _scoreValue;

		[SerializeField]
		float _scoreRatio;


		public abstract int Score(UAIControllerInst controller);

		protected UAIScorer(){}

		#region PROPERTIES
		public UAIScorerType ScorerType
		{
			get { return _type; }
			set { _type = value; }
		}

		public bool Not
		{
			get { return _not; }
			set { _not = value; }
		}

		public float Threshold
		{
			get { return _threshold; }
			set { _threshold = value; }
		}

		public float ScoreValue
		{
			get { return _scoreValue; }
			set { _scoreValue = value; }
		}

		public float ScoreRatio
		{
			get { return _scoreRatio; }
			set { _scoreRatio = value; }
		}
		#endregion

		public static UAIScorer CreateScorer(UAIScorerType type)
		{
			UAIScorer s = null;

			// A type with no case leaves s null, so the assignment after the switch throws
			// NullReferenceException.
			switch(type)
			{
				case UAIScorerType.HasEnemies:
					s = ScriptableObject.CreateInstance<ScorerHasEnemies>();
					break;
				case UAIScorerType.HasEnemiesInRange:
					s = ScriptableObject.CreateInstance<ScorerHasEnemiesInRange>();
					break;
				case UAIScorerType.HasTarget:
					s = ScriptableObject.CreateInstance<ScorerHasTarget>();
					break;
				case UAIScorerType.HealthBelowThreshold:
					s = ScriptableObject.CreateInstance<ScorerHealthBelowThreshold>();
					break;
			}

			s.ScorerType = type;
			// Setting both names keeps the asset Name and the Unity object name identical.
			s.Name = type.ToString();
			s.name = s.Name;

			return s;
		}
	}
}
