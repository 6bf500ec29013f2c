/*
 * A buff parameter that targets the Buff object itself. Its selectable names come from the Buff
 * type, and applying or adding a value resolves Param on first use before forwarding it to the
 * parent buff.
 */
using UnityEngine;

namespace GameSystem.SkillSystem
{
    public class BuffBasicParam:BuffParameter
    {
        public BuffBasicParam():base()
        {
        }

        protected override void MakeParameterNames()
        {
            base.MakeParameterNames();
            ComponentType = typeof(Buff);
            MakeParameterNamesByType(ComponentType);

        }

        public override void ApplyParam(object value)
        {
            if (Param == null)
            {
                UpdateParamValueType();
            }
            ParentBuff.ApplyParam(Param, value);
        }

        public override void AddParam(object value)
        {
            if (Param == null)
            {
                UpdateParamValueType();
            }
            ParentBuff.AddParam(Param, value);
        }
    }
}
