/*
 * Holds one typed input value as a boxed object tagged with an InputParameterType, and converts it
 * to and from the serialized InputParameterAsset. CreateInstance picks a subclass by type.
 * InitWithAsset boxes the asset's matching value field into ParamValue, and MakeAsset casts it
 * back into that same field. The four subclasses add no members, so ParamType alone decides which
 * value field is read or written.
 */
using System;


namespace GameSystem
{
    public class InputParameter
    {
        int                                 _id;
        InputParameterType                  _paramType;
        int                                 _paramId;
        object                              _paramValue;

        public InputParameter()
        {
        }

        public int                          Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public InputParameterType           ParamType
        {
            get { return _paramType; }
            set { _paramType = value; }
        }

        [GameParameter]
        public int                          ParamId
        {
            get { return _paramId; }
            set { _paramId = value; }
        }

        [GameParameter]
        public object                       ParamValue
        {
            get { return _paramValue; }
            set { _paramValue = value; }
        }

        /// <summary>
        /// Types outside the four cases return null rather than throwing.
        /// </summary>
        public static InputParameter        CreateInstance(InputParameterType type)
        {
            InputParameter param = null;
            switch (type)
            {
                case InputParameterType.Bool:
                    param = new InputParameterBool();
                    break;

                case InputParameterType.Float:
                    param = new InputParameterFloat();
                    break;

                case InputParameterType.Int:
                    param = new InputParameterInt();
                    break;

                case InputParameterType.String:
                    param = new InputParameterString();
                    break;
            }

            if (param != null)
            {
                param.ParamType = type;
            }

            return param;
        }

        /// <summary>
        /// CreateInstance(type) returns null for an unmatched type, so such an asset makes the
        /// InitWithAsset call here throw NullReferenceException.
        /// </summary>
        public static InputParameter        CreateInstance(InputParameterAsset asset)
        {
            InputParameter param = CreateInstance(asset.ParamType);
            param.InitWithAsset(asset);
            return param;
        }

        /// <summary>
        /// Only the value field matching asset.ParamType is read. For any other type, ParamValue
        /// keeps what it held before.
        /// </summary>
        public void                         InitWithAsset(InputParameterAsset asset)
        {
            this.Id = asset.Id;
            this.ParamType = asset.ParamType;
            this.ParamId = asset.ParamId;
            switch (asset.ParamType)
            {
                case InputParameterType.Bool:
                ParamValue = asset.ValueBool;
                break;

                case InputParameterType.Float:
                ParamValue = asset.ValueFloat;
                break;

                case InputParameterType.Int:
                ParamValue = asset.ValueInt;
                break;

                case InputParameterType.String:
                ParamValue = asset.ValueString;
                break;
            }
        }

        /// <summary>
        /// Each cast unboxes, so ParamValue must hold exactly the type named by ParamType; a boxed
        /// int under Float throws InvalidCastException. When ParamValue is null, the asset's value
        /// fields are left unchanged.
        /// </summary>
        public void                         MakeAsset(InputParameterAsset asset)
        {
            asset.Id = this.Id;
            asset.ParamType = this.ParamType;
            asset.ParamId = this.ParamId;
            if (ParamValue != null)
            {
                switch (this.ParamType)
                {
                    case InputParameterType.Bool:
                    asset.ValueBool = (bool)ParamValue;
                    break;

                    case InputParameterType.Float:
                    asset.ValueFloat = (float)ParamValue;
                    break;

                    case InputParameterType.Int:
                    asset.ValueInt = (int)ParamValue;
                    break;

                    case InputParameterType.String:
                    asset.ValueString = (string)ParamValue;
                    break;
                }
            }
        }

        /// <summary>
        /// Copies the ParamValue reference, so both instances then point to the same object.
        /// </summary>
        public virtual void                 CopyFrom(InputParameter param)
        {
            this.Id = param.Id;
            this.ParamType = param.ParamType;
            this.ParamId = param.ParamId;
            this.ParamValue = param.ParamValue;
        }

    }
}
