/*
 * Serializable database entry that pairs one stat type with a single float value, without linkers
 * or level scaling.
 */
using UnityEngine;
using System;

namespace GameSystem
{
    [Serializable]
    public class AttributeSimpleAsset : BaseDatabaseAsset
    {
        [SerializeField]
        private ActorStatType _statType;
        [SerializeField]
        private float _value;

        public AttributeSimpleAsset() { }

        public ActorStatType StatType
        {
            get { return _statType; }
            set { _statType = value; }
        }

        public float Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
