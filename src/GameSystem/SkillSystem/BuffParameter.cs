/*
 * Binds a buff parameter to one property of a skill-system component type by reflection.
 * PropertyNames lists candidate property names; MakeParameterNames builds it on first use and
 * rebuilds it when ComponentTypeId changes. UpdateParamValueType turns ParamName, or ParamId used
 * as an index into that list, into the PropertyInfo held in Param. CreateParameter takes instances
 * from per-subtype ObjectPools and Recycle resets them. InitWithAsset and CopyFrom set
 * ComponentTypeId before ParamId, so the lookup runs against the right list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;


namespace GameSystem.SkillSystem
{
    public class BuffParameter : BuffComponent
    {
        protected List<string>          _propertyNames;

        PropertyInfo                    _paramProperty;
        BuffParameterType               _paramType;
        Type                            _componentType;
        int                             _componentTypeId;
        int                             _componentId;
        int                             _subComponentId;
        string                          _paramName;
        string                          _description;
        int                             _paramId;
        float                           _paramValue;

        /// <summary>
        /// 参数拥有子参数，子参数是作为值的一部分按需嵌入到proto中
        /// 子参数从数据库中获取和拷贝， 在使用时，例如ref的特效，必须拷贝一份新的实例到proto
        /// </summary>
        public virtual bool             HasSubComponent
        {
            get { return false; }
        }


        /// <summary>
        /// 参数名称列表，与下列表的排列顺序一致
        /// </summary>
        public virtual List<string>     PropertyNames
        { 
            // Built lazily through the virtual MakeParameterNames. After Recycle drops the list,
            // the next read rebuilds it even though ComponentTypeId did not change.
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

        public PropertyInfo                 Param
        {
            get { return _paramProperty; }
            set { _paramProperty = value; }
        }

        public virtual BuffParameterType    ParamType
        {
            get { return _paramType; }
            set { _paramType = value; }
        }

        public int                          ComponentId
        {
            get { return _componentId; }
            set { _componentId = value; }
        }

        public int                          SubComponentId
        {
            get { return _subComponentId; }
            set { _subComponentId = value; }
        }

        public int                          ComponentTypeId
        {
            get { return _componentTypeId; }
            // Only a changed id rebuilds the list. Param is not resolved again here; the ParamId
            // setter does that.
            set
            {
                if (_componentTypeId != value)
                {
                    _componentTypeId = value;
                    MakeParameterNames();
                }
            }
        }

        public string                       ParamName
        {
            get { return _paramName; }
            set { _paramName = value; }
        }

        public string                       Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public int                          ParamId
        {
            get { return _paramId; }
            // Runs the lookup when the id changes or Param is still unresolved, so assigning the
            // same id again retries a lookup that failed earlier.
            set 
            {
                if (_paramId != value || Param == null)
                {
                    _paramId = value;
                    UpdateParamValueType();
                }
            }
        }

        public float                        ParamValue
        {
            get { return _paramValue; }
            set { _paramValue = value; }
        }

        public Type                         ComponentType
        {
            get { return _componentType; }
            set { _componentType = value; }
        }

        /// <summary>
        /// The base version only ensures an empty list, so in this class UpdateParamValueType
        /// returns without a lookup.
        /// </summary>
        protected virtual void              MakeParameterNames()
        {
            if (_propertyNames == null)
            {
                _propertyNames = new List<string>();
            }

            _propertyNames.Clear();
        }

        /// <summary>
        /// Walks the public properties of type and counts only the first GameParameter attribute on
        /// each. A Name of "Object" recurses into the property's type, and "ObjectList" recurses
        /// into the attribute's ParamType. Any other Name adds the property name, prefixed with the
        /// type name when type is not ComponentType. With ComponentType Foo holding Speed and an
        /// Object property of type Bar holding Value, the list gets "Speed" and "Bar.Value". The
        /// list position is what ParamId indexes.
        /// </summary>
        protected void                      MakeParameterNamesByType(Type type)
        {
            if (type == null)
            {
                return;
            }
            PropertyInfo[] props = type.GetProperties();
            GameParameter serverPara = null;
            foreach (PropertyInfo prop in props)
            {
                object[] atts = prop.GetCustomAttributes(true);
                if (atts == null)
                    continue;
                foreach (object o in atts)
                {
                    serverPara = o as GameParameter;
                    if (serverPara != null)
                    {
                        if (serverPara.Name == "Object")
                        {
                            MakeParameterNamesByType(prop.PropertyType);
                        }
                        else if (serverPara.Name == "ObjectList")
                        {
                            MakeParameterNamesByType(serverPara.ParamType);
                        }
                        else
                        {
                            if (type != ComponentType)
                            {
                                _propertyNames.Add(type.Name + "." + prop.Name);
                            }
                            else
                            {
                                _propertyNames.Add(prop.Name);
                            }

                        }
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// CreateParameter yields null for None or an unmatched type, and InitWithAsset then throws
        /// NullReferenceException.
        /// </summary>
        public static BuffParameter     CreateInstance(BuffParameterAsset asset)
        {
            BuffParameter param = CreateParameter(asset.ParamType);
            param.InitWithAsset(asset);
            return param;
        }

        /// <summary>
        /// Pulls a pooled instance of the subclass for type and tags it with that type.
        /// </summary>
        public static BuffParameter     CreateParameter(BuffParameterType type)
        {
            BuffParameter param = null;
            switch (type)
            {
                case BuffParameterType.Basic:
                param = ObjectPool<BuffBasicParam>.Instance.GetObjectFromPool();
                break;

                case BuffParameterType.Behaviour:
                param = ObjectPool<BuffBehaviourParam>.Instance.GetObjectFromPool();
                break;

                case BuffParameterType.Condition:
                param = ObjectPool<BuffConditionParam>.Instance.GetObjectFromPool();
                break;

                case BuffParameterType.Parameter:
                param = ObjectPool<BuffParamParam>.Instance.GetObjectFromPool();
                break;
            }
            if (param != null)
            {
                param.ParamType = type;
            }
            return param;
        }

        public virtual void             InitWithAsset(BuffParameterAsset asset)
        {
            this.Id = asset.Id;
            this.ParamType = asset.ParamType;
            // ParamName and ComponentTypeId are set before ParamId, so the setter resolves the
            // property from the new name and component type.
            this.ParamName = asset.ParamName;
            this.ComponentTypeId = asset.ComponentTypeId;
            this.ParamId = asset.ParamId;
            this.ComponentId = asset.ComponentId;
            this.ParamValue = asset.ParamValue;
            this.SubComponentId = asset.SubComponentId;
        }

        /// <summary>
        /// Param itself is not stored. InitWithAsset rebuilds it from ParamName, ComponentTypeId
        /// and ParamId when the asset is loaded.
        /// </summary>
        public virtual BuffParameterAsset   MakeAsset(BuffParameterAsset asset)
        {
            asset.Id = this.Id;
            asset.ParamType = this.ParamType;
            asset.ParamId = this.ParamId;
            asset.ParamName = this.ParamName;
            asset.ComponentTypeId = this.ComponentTypeId;
            asset.ComponentId = this.ComponentId;
            asset.SubComponentId = this.SubComponentId;
            asset.ParamValue = this.ParamValue;
            return asset;
        }

        /// <summary>
        /// The as-cast gives null for a component that is not a BuffParameter, and the next line
        /// then throws. Fields are set in the same order as InitWithAsset. ComponentType is not
        /// copied, so a name without a dot resolves against this instance's own ComponentType.
        /// </summary>
        public override void            CopyFrom(BuffComponent comp)
        {
            base.CopyFrom(comp);
            BuffParameter param = comp as BuffParameter;
            this.ParamType = param.ParamType;
            this.ParamName = param.ParamName;
            this.ComponentTypeId = param.ComponentTypeId;
            this.ParamId = param.ParamId;
            this.ComponentId = param.ComponentId;
            this.ParamValue = param.ParamValue;
            this.SubComponentId = param.SubComponentId;
        }

        /// <summary>
        /// Returns early, keeping the old Param, when the name list is empty. An empty ParamName is
        /// filled from PropertyNames[ParamId] when the id is in range; if ParamName is still null
        /// after that, LastIndexOf throws. A dotted name picks its type by name: "Bar.Value" gives
        /// type "GameSystem.SkillSystem.Bar" and property "Value", so nested types must sit in that
        /// namespace. A name without a dot uses ComponentType. An unknown type or property leaves
        /// Param null.
        /// </summary>
        public virtual void             UpdateParamValueType()
        {
            if (PropertyNames.Count == 0)
                return;

            Type type = null;
            Param = null;
            string nsStr = string.Empty;
            string compStr = string.Empty;
            if (ParamName != null && ParamName != string.Empty)
            {
            }
            else
            {
                if (ParamId >= 0 && ParamId < PropertyNames.Count)
                {
                    ParamName = PropertyNames[ParamId];
                }
            }
            compStr = ParamName;
            int index = ParamName.LastIndexOf('.');
            if (index >= 0)
            {
                nsStr = "GameSystem.SkillSystem." + ParamName.Substring(0, index);
                compStr = ParamName.Substring(index + 1);
                type = Type.GetType(nsStr);
            }
            else if (this.ComponentType != null)
            {
                type = ComponentType;
            }

            if (type != null)
            {
                PropertyInfo prop = type.GetProperty(compStr);
                Param = prop;
            }
        }

        /// <summary>
        /// The base ignores param and only re-resolves Param. Param.Name never includes the type
        /// prefix, so for a dotted ParamName like "Bar.Value" the check fails and the lookup runs
        /// on every call.
        /// </summary>
        public virtual void             ApplyParam(object param)
        {
            if (Param == null || Param.Name != ParamName)
            {
                UpdateParamValueType();
            }
        }

        /// <summary>
        /// Runs the same re-resolution as ApplyParam; param is unused here as well.
        /// </summary>
        public virtual void             AddParam(object param)
        {
            if (Param == null || Param.Name != ParamName)
            {
                UpdateParamValueType();
            }
        }

        /// <summary>
        /// Resets state before the instance goes back to its pool. ParamId is reset through its
        /// field, so no further lookup runs.
        /// </summary>
        public override void            Recycle()
        {
            base.Recycle();
            Param = null;
            // ComponentTypeId, SubComponentId and ComponentType keep their values. Dropping the
            // list makes the next PropertyNames read rebuild it.
            if (_propertyNames != null)
            {
                _propertyNames.Clear();
                _propertyNames = null;
            }
            ParamType = BuffParameterType.None;
            ParamName = string.Empty;
            _paramId = 0;
            ComponentId = 0;
            ParamValue = 0.0f;
        }

    }
}
