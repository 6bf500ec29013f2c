/*
 * A skill parameter that feeds its value into the parent skill's input parameters, keyed by
 * ComponentId. It does not reflect on any property.
 */
using UnityEngine;
namespace GameSystem.SkillSystem
{
    public class SkillParamParam : SkillParameter
    {
        public SkillParamParam()
        {
        }

        /// <summary>
        /// Only clears the list, so PropertyNames stays empty. UpdateParamValueType then returns at
        /// once and Param stays null.
        /// </summary>
        protected override void MakeParameterNames()
        {
            base.MakeParameterNames();
        }

        /// <summary>
        /// The value is passed through unchanged, and ComponentId works as the input slot key.
        /// </summary>
        public override void ApplyParam(object param)
        {
            base.ApplyParam(param);
            ParentSkill.SetInputParam(ComponentId, param);
        }
    }
}
