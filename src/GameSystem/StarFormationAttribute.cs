/*
 * One unlockable bonus of a star formation. It holds its own pooled EquipmentStats, filled from an
 * unlock config's attrib string. Each positive id/num pair becomes a base-add modifier tagged
 * StarFormation. StarFormationManager reads these modifiers and copies them onto the player while
 * the attribute is Active.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameSystem {
    public class StarFormationAttribute {
        int _id;
        public int Id {
            get {
                return _id;
            }
            set {
                _id = value;
            }
        }

        int _formationId;
        public int FormationId {
            get {
                return _formationId;
            }
            set {
                _formationId = value;
            }
        }

        /// <summary>
        /// Taken from the config's index; StarFormation compares it with unlock progress to set
        /// Active.
        /// </summary>
        int _level;
        public int Level {
            get {
                return _level;
            }
            set {
                _level = value;
            }
        }

        bool _active;
        public bool Active {
            get {
                return _active;
            }
            set {
                _active = value;
            }
        }

        /// <summary>
        /// Fetched from the EquipmentStats object pool on first access.
        /// </summary>
        EquipmentStats _stats;
        public EquipmentStats Stats {
            get {
                if (_stats == null) {
                    _stats = ObjectPool<EquipmentStats>.Instance.GetObjectFromPool();
                }
                return _stats;
            }
        }

        public void InitByPrototype(formation_unlock_config config) {
            Id = config.id;
            Level = config.index;
            FormationId = config.formation;

            List<id_and_num> attribs = DataParserHelper.getIdAndNumsFromString(config.attrib);
            foreach (id_and_num attrib in attribs) {
                // Only positive amounts become modifiers; zero or negative ones are skipped.
                if (attrib.num > 0) {
                    ActorStatType statType = (ActorStatType)attrib.id;

                    ActorAttribute statAttr = Stats.CreateOrGetAttribute(statType);
                    StatModifier statModifier = StatModifier.CreateInstance(StatModifierType.StatModifierBaseAdd, attrib.num);
                    statModifier.Source = StatModifierSource.StarFormation;

                    statAttr.AddModifier(statModifier);
                    // Modifiers are applied at once so the attribute's value is current after each
                    // addition.
                    statAttr.UpdateModifiers();
                }
            }
        }

        public void Recycle() {
            // Recycles the pooled stats and clears the field.
            if (_stats != null) {
                _stats.Recycle();
                _stats = null;
            }

            Stats.Recycle();
        }
    }
}
