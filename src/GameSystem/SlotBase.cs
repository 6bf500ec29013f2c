/*
 * A plain data holder for a slot: id, UID, name, base type and a locked flag. It has no behaviour,
 * and each property reads or writes its own field.
 */
using UnityEngine;

namespace GameSystem {
    public class SlotBase {
        int _id;
        public int Id {
            get {
                return _id;
            }
            set {
                _id = value;
            }
        }

        int _uid;
        public int UID {
            get {
                return _uid;
            }
            set {
                _uid = value;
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

        SlotBaseType _baseType;
        public SlotBaseType BaseType {
            get {
                return _baseType;
            }
            set {
                _baseType = value;
            }
        }

        bool _locked;
        public bool Locked {
            get {
                return _locked;
            }
            set {
                _locked = value;
            }
        }
    }
}
