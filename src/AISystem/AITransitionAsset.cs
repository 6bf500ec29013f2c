/*
 * Serializable data for one transition: Unity stores the source and target state ids, the delay
 * and a list of decision assets. The list is created empty on first access, so it never reads as
 * null. AITransition reads these values in InitWithAsset and writes them in MakeAsset.
 */
using UnityEngine;
using GameSystem;
using System.Collections.Generic;

namespace AISystem
{
    [System.Serializable]
    public class AITransitionAsset : GameComponentAsset
    {
		[SerializeField]
        private int _currentStateId;
		[SerializeField]
        private int _nextStateId;

		[SerializeField]
        private float _delay;
		[SerializeField]
		private List<AIDecisionAsset> _decisionAssets;

		public int CurrentStateId
		{
			get{ return _currentStateId; }
			set{ _currentStateId = value; }
		}
		public int NextStateId
		{
			get{ return _nextStateId; }
			set{ _nextStateId = value; }
		}

		public float Delay
		{
			get{ return _delay; }
			set{ _delay = value; }
		}

		public List<AIDecisionAsset> DecisionAssets
		{
			get {
				if (_decisionAssets == null)
				{
					_decisionAssets = new List<AIDecisionAsset>();
				}
				return _decisionAssets;
			}
		}
	}
}
