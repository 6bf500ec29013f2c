/*
 * A skill parameter that sets a property on one condition of the parent skill. The condition class
 * is found from a SkillConditionType name in the GameSystem.SkillSystem namespace, and its
 * annotated properties give the name list. Values are written by reflection onto the matching
 * condition.
 */
using System.Reflection;
using UnityEngine;
namespace GameSystem.SkillSystem
{
    public class SkillConditionParam : SkillParameter
    {
        public SkillConditionParam()
        {
        }

        protected override void MakeParameterNames()
        {
            base.MakeParameterNames();
            SkillConditionType type = (SkillConditionType)ComponentTypeId;
            ComponentType = System.Type.GetType("GameSystem.SkillSystem." + type.ToString());
            MakeParameterNamesByType(ComponentType);
        }

        public override void ApplyParam(object param)
        {
            // Param must already be resolved at this point. When it is null, nothing is applied
            // and the base resolution step is never reached.
            if (Param == null)
                return;
            
            base.ApplyParam(param);
            foreach (SkillCondition c in ParentSkill.SkillConditions)
            {
                //Hack: 不应该根据对象来做此处理
                if (c.Id == ComponentId)
                {
                    // The property is looked up by name on the condition's runtime type, not on
                    // Param's declaring type. A condition without that property is skipped
                    // silently, and a value that cannot be assigned to the property's type makes
                    // SetValue throw.
                    PropertyInfo prop =
                        c.GetType().GetProperty(Param.Name);
                    if (prop != null)
                    {
                        prop.SetValue(c, param, null);
                    }
                    break;
                }
            }
        }
    }
}
