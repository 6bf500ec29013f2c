/*
 * A buff parameter that targets behaviours. It resolves the behaviour class from the stored type
 * id, and after the base handling it passes the value, with its sub-component id, to each
 * behaviour of the parent buff whose Id equals ComponentId.
 */
using UnityEngine;

namespace GameSystem.SkillSystem
{
    public class BuffBehaviourParam:BuffParameter
    {
        public BuffBehaviourParam():base()
        {
        }

        protected override void MakeParameterNames()
        {
            base.MakeParameterNames();
            BuffBehaviourType BehaviourType = (BuffBehaviourType)ComponentTypeId;
            // The enum member name is joined to the namespace, so it must match a class name in
            // GameSystem.SkillSystem; otherwise Type.GetType returns null.
            ComponentType = System.Type.GetType("GameSystem.SkillSystem."+BehaviourType.ToString());
            MakeParameterNamesByType(ComponentType);
        }

        public override void ApplyParam(object param)
        {
            base.ApplyParam(param);
            foreach (BuffBehaviour behaviour in ParentBuff.BuffBehaviours)
            {
                if (behaviour.Id == ComponentId)
                {
                    behaviour.ApplyParam(SubComponentId, Param ,param);
                }
            }
        }
        
        public override void AddParam(object param)
        {
            base.AddParam(param);
            foreach (BuffBehaviour behaviour in ParentBuff.BuffBehaviours)
            {
                if (behaviour.Id == ComponentId)
                {
                    behaviour.AddParam(SubComponentId, Param, param);

                }
            }
        }
    }
}
