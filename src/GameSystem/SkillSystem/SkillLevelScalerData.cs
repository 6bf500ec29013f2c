/*
 * Level scaler that looks its value up in a table with one float per level, loaded from the
 * asset's float values. Level 1 reads the first entry, and levels outside the table give 0. The
 * UpdateByPrototype overloads let a config row overwrite one level's entry for the cooldown or
 * link value properties.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameSystem.SkillSystem
{
    public class SkillLevelScalerData : SkillLevelScaler
    {
        public SkillLevelScalerData()
            : base()
        {
            Type = SkillLevelScalerType.Data;
        }

        public override void CopyFrom(SkillLevelScaler scaler)
        {
            base.CopyFrom(scaler);

            // When the source is a Ratio scaler, the table is left untouched.
            SkillLevelScalerData sd = scaler as SkillLevelScalerData;
            if (sd != null)
            {
                Datas.Clear();
                Datas.AddRange(sd.Datas);
            }
        }

        private List<float> _datas;

        /// <summary>
        /// The list is created on first read. There is no setter, so the same list instance serves
        /// for the object's whole life.
        /// </summary>
        public List<float> Datas
        {
            get
            {
                if (_datas == null)
                {
                    _datas = new List<float>();
                }

                return _datas;
            }
        }

        /// <summary>
        /// For example, Datas [10, 20, 30] gives 20 at Level 2 and 0 at Level 0 or Level 4.
        /// </summary>
        public override float Value
        {
            get
            {
                if (Level < 1)
                {
                    return 0;
                }
                else if (Level > Datas.Count)
                {
                    return 0;
                }

                return Datas[Level - 1];
            }
        }

        /// <summary>
        /// Only records the level; Value does the lookup on each read.
        /// </summary>
        public override void ScaleStat(int level)
        {
            this.Level = level;
        }

        /// <summary>
        /// Datas is cleared first, so a pooled instance does not keep the table of its last skill.
        /// </summary>
        public override void InitWithAsset(SkillLevelScalerAsset asset)
        {
            base.InitWithAsset(asset);

            // LevelMax equals the number of table entries.
            LevelMax = asset.ValuesFloat.Count;
            Datas.Clear();
            foreach (float value in asset.ValuesFloat)
            {
                Datas.Add(value);
            }
        }

        public override void UpdateByPrototype(skill_parameter_config config)
        {
            // Level 0 is skipped, which also keeps the write below from using index -1.
            if (config.level == 0)
            {
                return;
            }

            base.UpdateByPrototype(config);

            float value = 0f;
            // Only CoolDown (from cd) and DamageLinkValue (from link_value) produce a value; every
            // other property leaves value at 0.
            switch (PropType)
            {
                case SkillPropertyType.CoolDown:
                    if (config.cd > 0)
                    {
                        value = config.cd;
                    }
                    break;
                case SkillPropertyType.DamageBaseValue:
                    break;
                case SkillPropertyType.DamageLinkValue:
                    if (config.link_value > 0)
                    {
                        value = config.link_value;
                    }
                    break;
                case SkillPropertyType.PerformCount:
                    break;
                case SkillPropertyType.Range:
                    break;
                case SkillPropertyType.BuffParam:
                    break;
            }

            // Only a positive value for a level inside the table overwrites an entry. Level 3 with
            // three entries sets Datas[2], while level 4 changes nothing.
            if (config.level <= Datas.Count && value > 0)
            {
                Datas[config.level - 1] = value;
            }
        }

        public override void UpdateByPrototype(buff_parameter_config config)
        {
            if (config.level == 0)
            {
                return;
            }

            base.UpdateByPrototype(config);

            float value = 0f;
            // Buff rows supply only link_value, so DamageLinkValue is the one property this
            // overload can change, under the same level and positive-value rules.
            switch (PropType)
            {
                case SkillPropertyType.CoolDown:
                    break;
                case SkillPropertyType.DamageBaseValue:
                    break;
                case SkillPropertyType.DamageLinkValue:
                    if (config.link_value > 0)
                    {
                        value = config.link_value;
                    }
                    break;
                case SkillPropertyType.PerformCount:
                    break;
                case SkillPropertyType.Range:
                    break;
            }

            if (config.level <= Datas.Count && value > 0)
            {
                Datas[config.level - 1] = value;
            }
        }
    }
}
