/*
 * Models one star formation built from prototype config. Its attributes come from every unlock
 * config that names this formation. Stored formation info then sets the double flag and switches
 * each attribute on once the unlock progress reaches its level. Recycle empties it and resets Id
 * to 0, so the next UpdateByStorage rebuilds it from prototype.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameSystem {
    public class StarFormation {
        int _id;
        public int Id {
            get {
                return _id;
            }
            set {
                _id = value;
            }
        }

        string _name;
        public string Name {
            get {
                return _name;
            }
            set {
                _name = value;
            }
        }

        bool _isDouble;
        public bool IsDouble {
            get {
                return _isDouble;
            }
            set {
                _isDouble = value;
            }
        }

        List<StarFormationAttribute> _attributes;
        public List<StarFormationAttribute> Attributes {
            get {
                if (_attributes == null) {
                    _attributes = new List<StarFormationAttribute>();
                }
                return _attributes;
            }
        }

        /// <summary>
        /// Recycles each attribute, empties the list and resets Id to 0.
        /// </summary>
        public void Recycle() {
            foreach (StarFormationAttribute attr in Attributes) {
                attr.Recycle();
            }
            Attributes.Clear();

            Id = 0;
        }

        /// <summary>
        /// Rebuilds the attribute list by scanning all unlock configs for entries whose formation
        /// equals this Id.
        /// </summary>
        public void InitByPrototype(formation_config config) {
            Id = config.id;
            Name = config.name;

            Attributes.Clear();
            foreach (formation_unlock_config unlock_config in PrototypeStorage.Instance.dict_formation_unlock_config.Values) {
                if (unlock_config.formation == Id) {
                    StarFormationAttribute attr = new StarFormationAttribute();
                    attr.InitByPrototype(unlock_config);
                    Attributes.Add(attr);
                }
            }
        }

        /// <summary>
        /// Id 0 marks a formation not yet built from prototype; it is initialised only when a
        /// config for the stored formation id exists.
        /// </summary>
        public void UpdateByStorage(formation_info info) {
            //Just in case
            if (Id == 0 && PrototypeStorage.Instance.dict_formation_config.ContainsKey(info.formation_id)) {
                formation_config config = PrototypeStorage.Instance.dict_formation_config[info.formation_id];
                InitByPrototype(config);
            }

            IsDouble = (info.is_double != 0);

            for (int i = 0; i < Attributes.Count; ++i) {
                // An attribute is active when progress has reached its level, e.g. progress 3
                // activates levels 1, 2 and 3 but not 4.
                Attributes[i].Active = (info.unlock_progress >= Attributes[i].Level);
            }
        }
    }
}
