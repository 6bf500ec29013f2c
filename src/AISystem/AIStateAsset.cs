/*
 * Serializable data for one state. Unity saves lists of action, transition and timing-node assets,
 * while the matching lists of AIAction, AITransition and TimingNode objects are NonSerialized and
 * exist only in memory. Every list is created on first access, so the properties never return
 * null, even when a serialized field was missing. AIState.InitWithAsset reads the asset lists and
 * AIState.MakeAsset rebuilds them.
 */
using AISystem;
using GameSystem;
using System.Collections.Generic;
using UnityEngine;

namespace AISystem
{
    [System.Serializable]
    public class AIStateAsset : GameComponentAsset
    {
        [SerializeField]
        private List<AIActionAsset> _actionAssets;
        [SerializeField]
        private List<AITransitionAsset> _transAssets;
        [SerializeField]
        private List<TimingNodeAsset> _timingNodeAssets;

        /// <summary>
        /// Unity does not save these; after a load they start empty again when first accessed.
        /// </summary>
        [System.NonSerialized]
        private List<AIAction> _actions;
        [System.NonSerialized]
        private List<AITransition> _transitions;
        [System.NonSerialized]
        private List<TimingNode> _timings;

        public List<AIActionAsset> ActionAssets
        {
            get
            {
                if (_actionAssets == null)
                {
                    _actionAssets = new List<AIActionAsset>();
                }
                return _actionAssets;
            }
        }

        public List<AITransitionAsset> TransitionAssets
        {
            get
            {
                if (_transAssets == null)
                {
                    _transAssets = new List<AITransitionAsset>();
                }
                return _transAssets;
            }
        }

        public List<AIAction> Actions
        {
            get
            {
                if (_actions == null)
                {
                    _actions = new List<AIAction>();
                }
                return _actions;
            }
        }

        public List<AITransition> Transitions
        {
            get
            {
                if (_transitions == null)
                {
                    _transitions = new List<AITransition>();
                }
                return _transitions;
            }
        }

        public List<TimingNode> TimingNodes
        {
            get
            {
                if (_timings == null)
                {
                    _timings = new List<TimingNode>();
                }
                return _timings;
            }
        }

        public List<TimingNodeAsset> TimingNodeAssets
        {
            get
            {
                if (_timingNodeAssets == null)
                {
                    _timingNodeAssets = new List<TimingNodeAsset>();
                }
                return _timingNodeAssets;
            }
        }

        public void AddActionAsset(AIActionAsset asset)
        {
            ActionAssets.Add(asset);
        }

        /// <summary>
        /// Removes only the first asset with the given id and then stops, which also keeps the
        /// foreach from running over a changed list. An id that is not found does nothing.
        /// </summary>
        public void RemoveActionAsset(int id)
        {
            foreach (AIActionAsset act in ActionAssets)
            {
                if (act.Id == id)
                {
                    ActionAssets.Remove(act);
                    break;
                }
            }
        }
    }
}
