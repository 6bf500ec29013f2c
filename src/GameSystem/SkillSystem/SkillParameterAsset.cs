/*
 * The serialized form of a skill parameter, with one field for each piece of state SkillParameter
 * saves and restores. SkillParameter.MakeAsset writes it, and InitWithAsset reads it back in its
 * own order. CopyFrom duplicates every field on top of the base component data.
 */
using UnityEngine;
namespace GameSystem.SkillSystem
{
    [System.Serializable]
    public class SkillParameterAsset : SkillComponentAsset
    {
        [SerializeField]
        private SkillParameterType _paramType;

        /// <summary>
        /// Holds an enum value whose meaning depends on the parameter type, such as a behaviour
        /// type or a condition type, and is used to find the component class.
        /// </summary>
        [SerializeField]
        private int _componentTypeId;

        /// <summary>
        /// The id of the behaviour or condition that the value targets, or the input slot key for
        /// input parameters.
        /// </summary>
        [SerializeField]
        private int _componentId;
        /// <summary>
        /// 参数名
        /// </summary>
        [SerializeField]
        private string _paramName;
        /// <summary>
        /// 参数id
        /// </summary>
        [SerializeField]
        private int _paramId;
        /// <summary>
        /// 参数值
        /// </summary>
        [SerializeField]
        private float _paramValue;
        /// <summary>
        /// Passed on to the behaviour when a behaviour parameter is applied.
        /// </summary>
        [SerializeField]
        private int _subComponentId;

        public SkillParameterAsset(SkillAsset asset)
            : base(asset)
        {
        }

        public SkillParameterType ParamType
        {
            get
            {
                return _paramType;
            }
            set
            {
                _paramType = value;
            }
        }

        public int ComponentTypeId
        {
            get { return _componentTypeId; }
            set { _componentTypeId = value; }
        }

        public int ComponentId
        {
            get
            {
                return _componentId;
            }
            set
            {
                _componentId = value;
            }
        }


        public int ParamId
        {
            get
            {
                return _paramId;
            }
            set
            {
                _paramId = value;
            }
        }

        public string ParamName
        {
            get
            {
                return _paramName;
            }
            set
            {
                _paramName = value;
            }
        }
      
        public float ParamValue
        {
            get
            {
                return _paramValue;
            }
            set
            {
                _paramValue = value;
            }
        }

        public int SubComponentId
        {
            get { return _subComponentId; }
            set { _subComponentId = value; }
        }
     

        /// <summary>
        /// The incoming asset must be a SkillParameterAsset, because its fields are read through
        /// the cast.
        /// </summary>
        public override void CopyFrom(BaseDatabaseAsset asset)
        {
            base.CopyFrom(asset);
            SkillParameterAsset asset1 = asset as SkillParameterAsset;

            ParamType = asset1.ParamType;
            ParamId = asset1.ParamId;
            ParamName = asset1.ParamName;
            ParamValue = asset1.ParamValue;
            ComponentId = asset1.ComponentId;
            ComponentTypeId = asset1.ComponentTypeId;
            SubComponentId = asset1.SubComponentId;
        }
    }
}
