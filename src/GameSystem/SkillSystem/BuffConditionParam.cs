/*
 * A buff parameter that writes into a condition property by reflection, using Param.Name as the
 * property name. Both operations do nothing while Param is null. Otherwise they search the buff's
 * own conditions first, then the conditions held by each behaviour, and stop at the first
 * condition whose Id equals ComponentId. ApplyParam overwrites the property, and AddParam adds to
 * it.
 */
using UnityEngine;
using System.Reflection;

namespace GameSystem.SkillSystem
{
    public class BuffConditionParam:BuffParameter
    {
        public BuffConditionParam():base()
        {
        }

        protected override void MakeParameterNames()
        {
            base.MakeParameterNames();
            BuffConditionType conditionType = (BuffConditionType)ComponentTypeId;
            ComponentType = System.Type.GetType("GameSystem.SkillSystem." + conditionType.ToString());
            MakeParameterNamesByType(ComponentType);
        }

        public override void ApplyParam(object param)
        {
            if (Param == null)
            {
                return;
            }
            base.ApplyParam(param);
            
            foreach(BuffCondition condition in ParentBuff.BuffConditions)
            {
                if (condition.Id == ComponentId)
                {
                    PropertyInfo proInfo = condition.GetType().GetProperty(Param.Name);
                    // A matching condition without a property of that name is skipped silently,
                    // and the search still ends there.
                    if (proInfo != null)
                    {
                        proInfo.SetValue(condition, param, null);
                    }
                    return;
                }
            }

            // Reached only when no buff-level condition matched, so a buff-level id shadows a
            // behaviour-level condition with the same id.
            foreach (BuffBehaviour behaviour in ParentBuff.BuffBehaviours)
            {
                foreach(BuffCondition condition in behaviour.Conditions)
                {
                    if (condition.Id == ComponentId)
                    {
                        PropertyInfo proInfo = condition.GetType().GetProperty(Param.Name);
                        if (proInfo != null)
                        {
                            proInfo.SetValue(condition, param, null);
                        }
                        return;
                    }
                }
            }
        }

        public override void AddParam(object param)
        {
            if (Param == null)
            {
                return;
            }
            base.AddParam(param);

            foreach (BuffCondition condition in ParentBuff.BuffConditions)
            {
                if (condition.Id == ComponentId)
                {
                    PropertyInfo proInfo = condition.GetType().GetProperty(Param.Name);
                    if (proInfo != null)
                    {
                        object newValue = proInfo.GetValue(condition, null);
                        // Both the current value and the argument are unboxed as float, so this
                        // works only for float properties and a boxed float argument; any other
                        // type throws InvalidCastException. Example: a current value of 1.5 plus
                        // an argument of 0.5 stores 2.0.
                        float valueNum = (float)newValue;
                        valueNum += (float)param;
                        proInfo.SetValue(condition, valueNum, null);
                    }
                    return;
                }
            }
            
            foreach (BuffBehaviour behaviour in ParentBuff.BuffBehaviours)
            {
                foreach (BuffCondition condition in behaviour.Conditions)
                {
                    if (condition.Id == ComponentId)
                    {
                        PropertyInfo proInfo = condition.GetType().GetProperty(Param.Name);
                        if (proInfo != null)
                        {
                            object newValue = proInfo.GetValue(condition, null);
                            float valueNum = (float)newValue;
                            valueNum += (float)param;
                            proInfo.SetValue(condition, valueNum, null);
                        }
                        return;
                    }
                }
            }
        }
    }
}
