/*
 * Unity-serializable record for one input parameter, with a separate field for each value type
 * beside its type tag and id. Only the field matching ParamType has meaning when InputParameter
 * reads or writes it. The other fields keep whatever they last held.
 */
using System;
using UnityEngine;

namespace GameSystem
{
    [Serializable]
    public class InputParameterAsset : BaseDatabaseAsset
    {
        [SerializeField]
        InputParameterType                          _paramType;
        [SerializeField]
        int                                         _paramId;
        [SerializeField]
        int                                         _valueInt;
        [SerializeField]
        float                                       _valueFloat;
        [SerializeField]
        bool                                        _valueBool;
        [SerializeField]
        string                                      _valueString;


        public InputParameterAsset()
        { }

        public InputParameterType                   ParamType
        {
            get { return _paramType; }
            set { _paramType = value; }
        }

        public int                                  ParamId
        {
            get { return _paramId; }
            set { _paramId = value; }
        }

        public int                                  ValueInt
        {
            get { return _valueInt; }
            set { _valueInt = value; }
        }

        public float                                ValueFloat
        {
            get { return _valueFloat; }
            set { _valueFloat = value; }
        }

        public bool                                 ValueBool
        {
            get { return _valueBool; }
            set { _valueBool = value; }
        }

        public string                               ValueString
        {
            get { return _valueString; }
            set { _valueString = value; }
        }

        /// <summary>
        /// The direct cast throws InvalidCastException if asset is not an InputParameterAsset. All
        /// four value fields are copied whatever ParamType says, so the copy keeps the unused ones
        /// too.
        /// </summary>
        public override void CopyFrom(BaseDatabaseAsset asset)
        {
            base.CopyFrom(asset);
            InputParameterAsset param = (InputParameterAsset)asset;
            this.ParamType = param.ParamType;
            this.ParamId = param.ParamId;
            this.ValueInt = param.ValueInt;
            this.ValueFloat = param.ValueFloat;
            this.ValueBool = param.ValueBool;
            this.ValueString = param.ValueString;
        }

    }
}
