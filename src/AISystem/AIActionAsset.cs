/*
 * Serializable record of an action's settings: its type, timing, timing sub-id and names, start
 * delay and next-timing delay. Unity stores the private fields because they are marked
 * [SerializeField]. AIAction.InitWithAsset reads each value into an instance and
 * AIAction.MakeAsset writes each one back, so a field added here must be added in both places.
 */
using System;
using UnityEngine;
using GameSystem;


namespace AISystem
{
    [Serializable]
    public class AIActionAsset : GameComponentAsset
    {
        /// <summary>
        /// Decides which AIAction subtype AIAction.CreateInstance(asset) builds.
        /// </summary>
        [SerializeField]
        private AIActionType _actionType;

        [SerializeField]
        private AITiming _timing;

        [SerializeField]
        private AITiming _nextTiming;
        
        [SerializeField]
        private int _timingSubId;
        
        [SerializeField]
        private string _timingName;

        [SerializeField]
        private string _nextTimingName;

        /// <summary>
        /// Seconds AIAction.Act waits before calling DoAction; a value of 0 or less runs it at
        /// once.
        /// </summary>
        [SerializeField]
        private float _delay = 0;

        /// <summary>
        /// Copied to and from AIAction.NextTimingDelay.
        /// </summary>
        [SerializeField]
        private float _nextTimingDelay = 0;

        public AIActionType ActionType
        {
            get
            {
                return _actionType;
            }
            set
            {
                _actionType = value;
            }
        }

        public AITiming Timing
        {
            get
            {
                return _timing;
            }
            set
            {
                _timing = value;
            }
        }

        public AITiming NextTiming
        {
            get
            {
                return _nextTiming;
            }
            set
            {
                _nextTiming = value;
            }
        }

        public int TimingSubId
        {
            get
            {
                return _timingSubId;
            }
            set
            {
                _timingSubId = value;
            }
        }

        public string TimingName
        {
            get
            {
                return _timingName;
            }
            set
            {
                _timingName = value;
            }
        }

        public string NextTimingName
        {
            get
            {
                return _nextTimingName;
            }
            set
            {
                _nextTimingName = value;
            }
        }

        public float Delay
        {
            get
            {
                return _delay;
            }
            set
            {
                _delay = value;
            }
        }

        public float NextTimingDelay
        {
            get
            {
                return _nextTimingDelay;
            }
            set
            {
                _nextTimingDelay = value;
            }
        }
    }
}
