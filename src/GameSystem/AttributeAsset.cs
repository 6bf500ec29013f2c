/*
 * Serializable configuration for one stat: base value, extra numeric parameters, linker assets and
 * a level scaler. After Unity deserializes it, linkers and scalers are rebuilt through their
 * factories so each entry becomes its concrete subtype again, because Unity's field serializer
 * stores list elements as the declared base type. CharacterStats and EquipmentStats read these
 * assets to build live attributes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace GameSystem
{
    [Serializable]
    public class AttributeAsset : BaseDatabaseAsset, ISerializationCallbackReceiver
    {
        [SerializeField]
        private ActorStatType _statType;
        [SerializeField]
        private float _baseValue;
        [SerializeField]
        private float _valueA;
        [SerializeField]
        private float _valueC;
        [SerializeField]
        private float _powerRatio;
        [SerializeField]
        private List<StatLinkerAsset> _linkers;
        [SerializeField]
        private List<StatLevelScalerAsset> _levelScaler;

        public AttributeAsset() { }

        public ActorStatType StatType
        {
            get { return _statType; }
            set { _statType = value; }
        }

        public float BaseValue
        {
            get { return _baseValue; }
            set { _baseValue = value; }
        }

        public float ValueA
        {
            get { return _valueA; }
            set { _valueA = value; }
        }

        public float ValueC
        {
            get { return _valueC; }
            set { _valueC = value; }
        }

        public float PowerRatio
        {
            get { return _powerRatio; }
            set { _powerRatio = value; }
        }

        public List<StatLinkerAsset> StatLinkers
        {
            get
            {
                if (_linkers == null)
                {
                    _linkers = new List<StatLinkerAsset>();
                }
                return _linkers;
            }
            private set { _linkers = value; }
        }

        /// <summary>
        /// Single-scaler view over LevelScalers. Reading returns the first entry or null. Setting
        /// replaces the whole list with just the new value, or leaves it empty for null.
        /// </summary>
        public StatLevelScalerAsset LevelScaler
        {
            get
            {
                if (LevelScalers.Count > 0)
                {
                    return LevelScalers[0];
                }
                return null;
            }
            set
            {
                LevelScalers.Clear();
                if (value != null)
                {
                    LevelScalers.Add(value);
                }
            }
        }

        public List<StatLevelScalerAsset> LevelScalers
        {
            get
            {
                if (_levelScaler == null)
                {
                    _levelScaler = new List<StatLevelScalerAsset>();
                }
                return _levelScaler;
            }
            set { _levelScaler = value; }
        }

        /// <summary>
        /// A linker with Id 0 is numbered from the list length, so a linker added to a list of two
        /// gets Id 3; non-zero ids are kept as given.
        /// </summary>
        public void AddLinker(StatLinkerAsset linker)
        {
            if (linker.Id == 0)
            {
                linker.Id = StatLinkers.Count + 1;
            }
            StatLinkers.Add(linker);
        }

        public void RemoveLinker(StatLinkerAsset linker)
        {
            StatLinkers.Remove(linker);
        }

        public void OnBeforeSerialize()
        {

        }

        /// <summary>
        /// A linker whose factory result is null is dropped from the rebuilt list. For scalers, the
        /// first entry whose type the factory can build decides the new instance's type, and its
        /// data is copied from the list's first entry. The setter then makes that instance the only
        /// scaler, and the break stops the loop right after the setter has cleared the list being
        /// enumerated.
        /// </summary>
        public void OnAfterDeserialize()
        {
            List<StatLinkerAsset> linkers = new List<StatLinkerAsset>();
            foreach (var linker in this.StatLinkers)
            {
                StatLinkerAsset newLinker = StatLinkerAsset.CreateStatLinkerAsset(linker.LinkerType);
                if (newLinker != null)
                {
                    newLinker.CopyFrom(linker);
                    linkers.Add(newLinker);
                }
            }
            this.StatLinkers = linkers;

            foreach (var scaler in this.LevelScalers)
            {
                StatLevelScalerAsset levelScaler = StatLevelScalerAsset.CreateLevelScalerAsset(scaler.LevelScalerType);
                if (levelScaler != null)
                {
                    levelScaler.CopyFrom(this.LevelScaler);
                    this.LevelScaler = levelScaler;
                    break;
                }
            }
        }

        /// <summary>
        /// Makes deep copies of linkers, rebuilt as their concrete types, and of scalers as base-type instances.
        /// </summary>
        public override void CopyFrom(BaseDatabaseAsset asset)
        {
            base.CopyFrom(asset);
            AttributeAsset attr = asset as AttributeAsset;
            if (attr != null)
            {
                this.StatType = attr.StatType;
                this.BaseValue = attr.BaseValue;
                this.ValueA = attr.ValueA;
                this.ValueC = attr.ValueC;
                this.PowerRatio = attr.PowerRatio;

                this.StatLinkers.Clear();
                foreach (var linker in attr.StatLinkers)
                {
                    // Unlike deserialization, a linker whose type the factory cannot build is kept
                    // as a plain StatLinkerAsset copy.
                    StatLinkerAsset newLinker = StatLinkerAsset.CreateStatLinkerAsset(linker.LinkerType) ?? new StatLinkerAsset();
                    newLinker.CopyFrom(linker);
                    this.StatLinkers.Add(newLinker);
                }
                this.LevelScalers.Clear();
                foreach (var scaler in attr.LevelScalers)
                {
                    StatLevelScalerAsset levelScaler = new StatLevelScalerAsset();
                    levelScaler.CopyFrom(scaler);
                    this.LevelScalers.Add(levelScaler);
                }

            }
        }
    }
}
