/*
 * Base record for a tracked statistic: id, name, type and an integer value. Value and
 * UpdateByStorage are virtual so subclasses can read live data or load from storage; here
 * UpdateByStorage does nothing.
 */
using UnityEngine;

namespace GameSystem {
    public class StatisticBase {
        protected int _id;
        public int Id {
            get {
                return _id;
            }
            set {
                _id = value;
            }
        }

        protected string _name;
        public string Name {
            get {
                return _name;
            }
            set {
                _name = value;
            }
        }

        protected StatisticType _statisticType;
        public StatisticType Type {
            get {
                return _statisticType;
            }
            set {
                _statisticType = value;
            }
        }

        protected int _value;
        public virtual int Value {
            get {
                return _value;
            }
            set {
                _value = value;
            }
        }

        public virtual void UpdateByStorage() {

        }
    }
}
