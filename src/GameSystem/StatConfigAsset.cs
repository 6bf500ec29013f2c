/*
 * Holds one class's stat configuration: a class type, two level scaling numbers, and a list of
 * AttributeAsset entries keyed by ActorStatType. New instances start with one entry per enum
 * value, and lookups add any entry that is missing. CopyFrom rebuilds the list with fresh copies,
 * so the copy shares no entries with its source.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GameSystem
{
    /// <summary>
    /// 角色职业属性配置
    /// </summary>
    [Serializable]
    public class StatConfigAsset : BaseDatabaseAsset
    {
        [SerializeField]
        private CharacterClassType _classType;

        [SerializeField]
        private float _levelPower;

        [SerializeField]
        private float _levelAdd;

        [SerializeField]
        private List<AttributeAsset> _statConfigs;

        public StatConfigAsset()
            : base()
        {
            // The StatConfigs getter creates the list on first use. Each enum value, None
            // included, gets an entry whose Id is the enum's integer value and whose Name is its
            // enum name.
            foreach (ActorStatType type in Enum.GetValues(typeof(ActorStatType)))
            {
                AttributeAsset attr = new AttributeAsset();
                attr.StatType = type;
                attr.Id = (int)type;
                attr.Name = type.ToString();
                StatConfigs.Add(attr);
            }
        }

        public CharacterClassType ClassType
        {
            get { return _classType; }
            set { _classType = value; }
        }

        public float LevelPower
        {
            get
            {
                return _levelPower;
            }
            set
            {
                _levelPower = value;
            }
        }

        public float LevelAdd
        {
            get
            {
                return _levelAdd;
            }
            set
            {
                _levelAdd = value;
            }
        }

        public List<AttributeAsset> StatConfigs
        {
            get
            {
                if (_statConfigs == null)
                {
                    _statConfigs = new List<AttributeAsset>();
                }
                return _statConfigs;
            }
        }

        /// <summary>
        /// Linear search by stat type. If nothing matches, a default entry is appended and
        /// returned, so the result is never null and the list grows by one.
        /// </summary>
        public AttributeAsset GetAttribute(ActorStatType statType)
        {
            foreach (var config in StatConfigs)
            {
                if (config.StatType == statType)
                {
                    return config;
                }
            }
            AttributeAsset attr = new AttributeAsset();
            attr.StatType = statType;
            attr.Id = (int)statType;
            attr.Name = statType.ToString();
            StatConfigs.Add(attr);
            return attr;
        }

        /// <summary>
        /// Replaces the whole attribute list with new AttributeAsset copies of the source's
        /// entries, after copying the class type and both level values.
        /// </summary>
        public override void CopyFrom(BaseDatabaseAsset asset)
        {
            base.CopyFrom(asset);
            var sfasset = (StatConfigAsset)asset;
            if (sfasset != null)
            {
                this.ClassType = sfasset.ClassType;
                this.LevelPower = sfasset.LevelPower;
                this.LevelAdd = sfasset.LevelAdd;
                this.StatConfigs.Clear();
                foreach (var other in sfasset.StatConfigs)
                {
                    var attr = new AttributeAsset();
                    attr.CopyFrom(other);
                    this.StatConfigs.Add(attr);
                }
            }
        }
    }
}
