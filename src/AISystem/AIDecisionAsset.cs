/*
 * Serializable data for one decision. Unity stores the decision type and comparison mode in
 * private fields, and AIDecision reads and writes them through the public properties in
 * InitWithAsset and MakeAsset.
 */
using UnityEngine;
using GameSystem;

namespace AISystem
{
    [System.Serializable]
    public class AIDecisionAsset : GameComponentAsset
    {
        [SerializeField]
        private AIDecisionType _decisionType;
        [SerializeField]
        private CompareType _compareType;

        public AIDecisionType DecisionType
        {
            get { return _decisionType; }
            set { _decisionType = value; }
        }

        public CompareType compareType
        {
            get { return _compareType; }
            set { _compareType = value; }
        }
    }
}
