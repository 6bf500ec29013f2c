/*
 * A buff parameter that targets the parent buff's input parameter slot named by ComponentId,
 * overwriting it in ApplyParam and adding to it in AddParam after the base handling.
 */
using UnityEngine;

namespace GameSystem.SkillSystem
{
    public class BuffParamParam:BuffParameter
    {
        public BuffParamParam():base()
        {
        }

        public override void ApplyParam(object param)
        {
            base.ApplyParam(param);
            ParentBuff.SetInputParam(ComponentId, param);
        }

        public override void AddParam(object param)
        {
            base.AddParam(param);
            ParentBuff.AddInputParam(ComponentId, param);
        }
    }
}
