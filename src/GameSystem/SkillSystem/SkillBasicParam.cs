/*
 * A skill parameter that targets properties of the Skill class itself. Its names come from Skill's
 * annotated properties, and it passes values straight to the parent skill's ApplyParam together
 * with the resolved property.
 */
using UnityEngine;
namespace GameSystem.SkillSystem
{
    /// <summary>
    /// 基本技能参数
    /// </summary>
    public class SkillBasicParam : SkillParameter
    {
        public SkillBasicParam()
        {
        }

        protected override void MakeParameterNames()
        {
            base.MakeParameterNames();
            ComponentType = typeof(Skill);
            MakeParameterNamesByType(ComponentType);
        }

        /// <summary>
        /// Unlike the behaviour and condition parameters, this does not call the base method, so it
        /// passes along whatever Param already holds.
        /// </summary>
        public override void ApplyParam(object value)
        {
            ParentSkill.ApplyParam(Param, value);
            
        }
    }
}
