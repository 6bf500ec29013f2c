/*
 * Exposes a statistic whose value is read live from condition data by the ENUM_CONDITION it was
 * built with, rather than from the stored value.
 */
using UnityEngine;

namespace GameSystem {
    public class ConditionStatistic : StatisticBase {
        ENUM_CONDITION _conditionType;
        
        public ConditionStatistic(ENUM_CONDITION con) {
            ConditionType = con;
        }

        public ENUM_CONDITION ConditionType {
            get {
                return _conditionType;
            }
            set {
                _conditionType = value;
            }
        }

        /// <summary>
        /// The getter always queries DataGetHelper with the condition's integer value; the setter
        /// stores into the base field, which this getter does not return.
        /// </summary>
        public override int Value {
            get {
                return DataGetHelper.GetConditionValue((int)ConditionType);
            }
            set {
                base.Value = value;
            }
        }
    }
}
