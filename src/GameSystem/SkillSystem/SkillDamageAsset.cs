/*
 * Serializable form of a SkillDamage, holding the raw base value, the link settings and one
 * DamageModifierAsset per modifier. SkillDamage.InitWithAsset reads it and SkillDamage.MakeAsset
 * writes it. CopyFrom makes a deep copy of another asset and fills in a missing link type along
 * the way.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


namespace GameSystem.SkillSystem
{
    [Serializable]
    public class SkillDamageAsset
    {
        [SerializeField]
        private SkillDamageType _damageType;

        /// <summary>
        /// Raw base without the skill level or link terms, which SkillDamage adds at runtime.
        /// </summary>
        [SerializeField]
        private int _baseValue                  = 0;

        [SerializeField]
        private ActorStatType       _linkStat       = ActorStatType.None;

        [SerializeField]
        private DamageLinkType      _linkType       = DamageLinkType.None;

        [SerializeField]
        private ActorStatValueType _statValueType;

        [SerializeField]
        private SkillDamageLinkSubType _linkSubType = SkillDamageLinkSubType.None;


        /// <summary>
        /// Raw link coefficient; the skill level term is added only on the runtime side.
        /// </summary>
        [SerializeField]
        private float _linkValue                    = 0f;


        [SerializeField]
        private ValueModifyType _valueExtend        = ValueModifyType.None;


        /// <summary>
        /// May be null after construction; ModAssets creates the list on first access.
        /// </summary>
        [SerializeField]
        private List<DamageModifierAsset> _mods     = null;


        public SkillDamageAsset()
        {

        }


        public SkillDamageType DamageType
        {
            get
            {
                return _damageType;
            }
            set
            {
                _damageType = value;
            }
        }

        public int BaseValue
        {
            get
            {
                return _baseValue;
            }

            set
            {
                _baseValue  = value;
            }
        }


        public ActorStatType LinkStat
        {
            get
            {
                return _linkStat;
            }
            set
            {
                _linkStat   = value;
            }
        }


        public DamageLinkType LinkType
        {
            get
            {
                return _linkType;
            }

            set
            {
                _linkType   = value;
            }
        }

        public ActorStatValueType StatValueType
        {
            get
            {
                return _statValueType;
            }
            set
            {
                _statValueType  = value;
            }
        }


        public SkillDamageLinkSubType LinkSubType
        {

            get
            {
                return _linkSubType;
            }

            set
            {
                _linkSubType    = value;
            }
        }


        public float LinkValue
        {

            get
            {
                return _linkValue;
            }

            set
            {
                _linkValue  = value;
            }
        }


        public ValueModifyType ValueExtend
        {
            get
            {
                return _valueExtend;
            }

            set
            {
                _valueExtend    = value;
            }
        }


        public List<DamageModifierAsset> ModAssets
        {
            get
            {
                // Created lazily, so callers can Clear and Add without a null check.
                if( _mods == null )
                {
                    _mods       = new List<DamageModifierAsset>();
                }
                return _mods;
            }
        }


        /// <summary>
        /// Every field is overwritten, and this asset's modifier list is replaced rather than
        /// merged.
        /// </summary>
        public void CopyFrom( SkillDamageAsset asset )
        {
            DamageType      = asset.DamageType;
            BaseValue       = asset.BaseValue;
            LinkStat        = asset.LinkStat;
            LinkType        = asset.LinkType;
            LinkSubType     = asset.LinkSubType;
            LinkValue       = asset.LinkValue;
            ValueExtend     = asset.ValueExtend;
            StatValueType   = asset.StatValueType;
            // An asset that names a LinkStat but has no LinkType is treated as a stat link, so the
            // stat branch of UpdateLinkValue reads it. An explicit LinkType such as Damage is
            // kept.
            if( LinkStat != ActorStatType.None && LinkType == DamageLinkType.None )
            {
                LinkType    = DamageLinkType.Stats;
            }
            // Modifier assets are copied one by one into new objects, so the two assets share no
            // DamageModifierAsset instances.
            ModAssets.Clear();

            foreach( DamageModifierAsset damageModeAsset in asset.ModAssets )
            {
                DamageModifierAsset newAsset= new DamageModifierAsset();
                newAsset.CopyFrom( damageModeAsset );
                ModAssets.Add( newAsset );
            }
        }



    }

}
