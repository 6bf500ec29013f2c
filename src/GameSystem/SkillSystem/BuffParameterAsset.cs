/*
 * Unity-serializable stored form of a BuffParameter. It holds the fields that
 * BuffParameter.InitWithAsset reads and MakeAsset writes, and passes the owning BuffAsset to the
 * base constructor. Both ParamName and ParamId are kept. The runtime side prefers a non-empty
 * ParamName and falls back to ParamId as an index into its property-name list.
 */
using System;
using UnityEngine;

namespace GameSystem.SkillSystem
{
    [Serializable]
    public class BuffParameterAsset : BuffComponentAsset
    {
        [SerializeField]
        BuffParameterType                   _paramType;

        /// <summary>
        /// BasicParam, ConditionParam, BehaviourParam有这个属性，
        /// ParamParam没有这个属性，它将参数加到Buff上去，没有应用到类型上
        /// </summary>
        [SerializeField]
        int                                 _componentTypeId;

        /// <summary>
        /// Basic和Condition参数需要指定一个Component来作为参数作用目标
        /// </summary>
        [SerializeField]
        int                                 _componentId;

        /// <summary>
        /// Index into the runtime parameter's PropertyNames; used only when _paramName is empty.
        /// </summary>
        [SerializeField]
        int                                 _paramId;

        /// <summary>
        /// Either a bare property name on the component type, or "TypeName.Property" for a nested
        /// type resolved in the GameSystem.SkillSystem namespace.
        /// </summary>
        [SerializeField]
        string                              _paramName;

        [SerializeField]
        float                               _paramValue;

        /// <summary>
        /// Carried through unchanged by this class's CopyFrom and by BuffParameter's InitWithAsset
        /// and MakeAsset.
        /// </summary>
        [SerializeField]
        int                                 _subComponentId;


        public BuffParameterAsset(BuffAsset parent)
            : base(parent)
        {
        }

        public BuffParameterType            ParamType
        {
            get { return _paramType; }
            set { _paramType = value; }
        }

        public int                          ComponentTypeId
        { 
            get { return _componentTypeId; }
            set { _componentTypeId = value; }
        }

        public int                          ComponentId
        { 
            get { return _componentId; }
            set { _componentId = value; }
        }

        public int                          ParamId
        {
            get { return _paramId; }
            set { _paramId = value; }
        }

        public string                       ParamName
        {
            get { return _paramName; }
            set { _paramName = value; }
        }

        public float                        ParamValue
        {
            get { return _paramValue; }
            set { _paramValue = value; }
        }

        public int                          SubComponentId
        {
            get { return _subComponentId; }
            set { _subComponentId = value; }
        }


        /// <summary>
        /// The as-cast gives null for another asset type, so the first field copy then throws
        /// NullReferenceException. The setters here are plain, so unlike BuffParameter.CopyFrom the
        /// order of assignments does not matter.
        /// </summary>
        public override void             CopyFrom(BaseDatabaseAsset asset)
        {
            base.CopyFrom(asset);
            BuffParameterAsset param = asset as BuffParameterAsset;
            this.ParamType = param.ParamType;
            this.ParamId = param.ParamId;
            this.ParamName = param.ParamName;
            this.ParamValue = param.ParamValue;
            this.ComponentId = param.ComponentId;
            this.ComponentTypeId = param.ComponentTypeId;
            this.SubComponentId = param.SubComponentId;
        }

    }
}
