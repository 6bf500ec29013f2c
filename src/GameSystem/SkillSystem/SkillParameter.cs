/*
 * Binds one tunable value of a skill to a property of a skill component through reflection. A
 * subclass resolves ComponentType from ComponentTypeId and fills the list of allowed property
 * names from GameParameter attributes. ParamName, or ParamId as an index into that list, is then
 * resolved to a PropertyInfo in Param, which ApplyParam in each subclass uses to deliver a value.
 * Setting ComponentTypeId or ParamId starts these steps, so the order in which fields are set
 * matters. Instances come from object pools and are reset in Recycle.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// 技能参数
    /// </summary>
    public class SkillParameter : SkillComponent
    {
        /// <summary>
        /// Holds plain property names for the component type itself, and "TypeName.Property" for
        /// properties found on nested types.
        /// </summary>
        protected List<string> _propertyNames;
        private SkillParameterType _paramType;
        private int _componentTypeId;
        private int _componentId;
        private int _subComponentId;
        private int _paramId;
        private string _paramName;
        private float _paramValue;
        private System.Type _componentType;
        private PropertyInfo _paramProperty;

        public SkillParameter()
        {
        }


        /// <summary>
        /// Built on first access. The subclass's MakeParameterNames then reads ComponentTypeId as
        /// it is at that moment.
        /// </summary>
        public virtual List<string> PropertyNames
        {
            get
            {
                if (_propertyNames == null)
                {
                    _propertyNames = new List<string>();
                    MakeParameterNames();
                }
                return _propertyNames;
            }
        }

        public PropertyInfo Param
        {
            get
            {
                return _paramProperty;
            }
            set
            {
                _paramProperty = value;
            }
        }

        public virtual SkillParameterType ParamType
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

        public int SubComponentId
        {
            get { return _subComponentId; }
            set { _subComponentId = value; }
        }

        /// <summary>
        /// A new value rebuilds the name list, but Param is not resolved again here.
        /// </summary>
        public int ComponentTypeId
        {
            get { return _componentTypeId; }
            set
            {
                if (_componentTypeId != value)
                {
                    _componentTypeId = value;
                    MakeParameterNames();
                }
            }
        }


        public int ParamId
        {
            get
            {
                return _paramId;
            }
            // The setter also runs when Param is still null, so setting the same id again retries
            // a resolution that failed.
            set
            {
                if (_paramId != value || Param == null)
                {
                    _paramId = value;
                    UpdateParamValueType();
                }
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

        public System.Type ComponentType
        {
            get
            {
                return _componentType;
            }
            set
            {
                _componentType = value;
            }
        }
      
        /// <summary>
        /// The base class always reports false.
        /// </summary>
        public virtual bool HasSubComponent
        {
            get
            {
                return false;
            }
        }

        protected virtual void MakeParameterNames()
        {
            if (_propertyNames == null)
            {
                _propertyNames = new List<string>();
            }

            _propertyNames.Clear();
        }

        /// <summary>
        /// Walks the public properties of the type, and only the first GameParameter attribute on
        /// each property counts. "Object" recurses into the property's own type, "ObjectList"
        /// recurses into the attribute's ParamType, and any other name adds the property. For
        /// example, Damage on ComponentType is listed as "Damage", and Range found on a nested type
        /// Area is listed as "Area.Range".
        /// </summary>
        protected void MakeParameterNamesByType(System.Type type)
        {
            if (type == null)
                return;
            PropertyInfo[] props = type.GetProperties();
            GameParameter paramAttr = null;
            foreach (PropertyInfo prop in props)
            {
                object[] attrObjs = prop.GetCustomAttributes(true);
                if (attrObjs != null)
                {
                    foreach (object attrObj in attrObjs)
                    {
                        paramAttr = attrObj as GameParameter;
                        if (paramAttr != null)
                        {
                            if (paramAttr.Name == "Object")
                            {
                                MakeParameterNamesByType(prop.PropertyType);
                            }
                            else if (paramAttr.Name == "ObjectList")
                            {
                                MakeParameterNamesByType(paramAttr.ParamType);
                            }
                            else
                            {
                                if (type != ComponentType)
                                    _propertyNames.Add(type.Name + "." + prop.Name);
                                else
                                    _propertyNames.Add(prop.Name);
                            }
                            break;
                        }
                    }
                }


            }
        }

        public static SkillParameter CreateInstance(SkillParameterAsset asset)
        {
            SkillParameter param = CreateParameter(asset.ParamType);
            param.InitWithAsset(asset);
            return param;
        }

        /// <summary>
        /// Each kind of parameter is taken from its own pool. None, or any other type, gives null.
        /// </summary>
        public static SkillParameter CreateParameter(SkillParameterType type)
        {
            SkillParameter param = null;
            switch (type)
            {
                case SkillParameterType.Basic:
                    param = ObjectPool<SkillBasicParam>.Instance.GetObjectFromPool();
                    break;
                case SkillParameterType.Behaviour:
                    param = ObjectPool<SkillBehaviourParam>.Instance.GetObjectFromPool();
                    break;
                case SkillParameterType.Condition:
                    param = ObjectPool<SkillConditionParam>.Instance.GetObjectFromPool();
                    break;
                case SkillParameterType.Parameter:
                    param = ObjectPool<SkillParamParam>.Instance.GetObjectFromPool();
                    break;
            }

            if (param != null)
            {
                param.ParamType = type;
            }
            return param;
        }

        /// <summary>
        /// ParamId is set before ComponentTypeId, so its resolution may run against an empty or
        /// stale name list. Param is therefore cleared and resolved again at the end, once the
        /// names match the component type.
        /// </summary>
        public virtual void InitWithAsset(SkillParameterAsset asset)
        {
            Id = asset.Id;
            ParamType = asset.ParamType;
            ParamId = asset.ParamId;
            ParamName = asset.ParamName;
            ComponentTypeId = asset.ComponentTypeId;
            ComponentId = asset.ComponentId;
            ParamValue = asset.ParamValue;
            SubComponentId = asset.SubComponentId;
            Param = null;
            UpdateParamValueType();
        }

        public virtual SkillParameterAsset MakeAsset(SkillParameterAsset asset)
        {
            asset.Id = Id;
            asset.ParamType = ParamType;
            asset.ParamId = ParamId;
            asset.ParamName = ParamName;
            asset.ComponentTypeId = ComponentTypeId;
            asset.ComponentId = ComponentId;
            asset.SubComponentId = SubComponentId;
            asset.ParamValue = ParamValue;
            return asset;
        }

        /// <summary>
        /// An existing ParamName is kept, and ParamId picks a name only when ParamName is empty and
        /// the id is in range. A dotted name such as "Area.Range" resolves the type
        /// "GameSystem.SkillSystem.Area" and the property Range. A name without a dot is looked up
        /// on ComponentType.
        /// </summary>
        public virtual void UpdateParamValueType()
        {
            if(PropertyNames.Count == 0)
            {
                return;
            }

            System.Type type = null;
            Param = null;

            string typeName = string.Empty;
            string propertyName = string.Empty;
            if(ParamName != null && ParamName != string.Empty)
            {

            }
            else if (ParamId >= 0 && ParamId < PropertyNames.Count)
            {
                ParamName = PropertyNames[ParamId];
            }

            propertyName = ParamName;
            if (ParamName == null)
            {
                return;
            }

            int dot = ParamName.LastIndexOf('.');
            if (dot >= 0)
            {
                typeName = "GameSystem.SkillSystem." + ParamName.Substring(0, dot);
                propertyName = ParamName.Substring(dot + 1);
                // Type.GetType with a namespace-qualified name searches only the calling assembly
                // and the core library, so the nested type must live in this assembly.
                type = System.Type.GetType(typeName);
            }
            else if(ComponentType != null)
            {
                type = ComponentType;
            }


            if (type != null)
            {
                PropertyInfo prop = type.GetProperty(propertyName);
                Param = prop;
            }
        }

        /// <summary>
        /// Resolves Param lazily, so subclasses call this before they use Param.
        /// </summary>
        public virtual void ApplyParam(object param)
        {
            if(Param == null)
            {
                UpdateParamValueType();
            }
        }

        /// <summary>
        /// Clears the name list as well, so the next use builds it again from ComponentTypeId.
        /// Setting ParamId goes through its setter, and because Param is null that setter runs the
        /// resolution again.
        /// </summary>
        public override void Recycle()
        {
            base.Recycle();
            Param = null;

            if (_propertyNames != null)
            {
                _propertyNames.Clear();
                _propertyNames = null;
            }

            ParamType = SkillParameterType.None;
            ParamName = string.Empty;
            ParamId = 0;
            ComponentId = 0;
            ParamValue = 0;
        }
    }
}
