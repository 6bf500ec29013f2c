/*
 * A skill parameter that targets one behaviour of the parent skill. The behaviour class is found
 * by turning ComponentTypeId into a SkillBehaviourType name inside the GameSystem.SkillSystem
 * namespace. Applying a value looks up the behaviour whose Id matches ComponentId and hands it the
 * value together with the sub-component id.
 */
using UnityEngine;
namespace GameSystem.SkillSystem
{
    public class SkillBehaviourParam : SkillParameter
    {
        public SkillBehaviourParam()
        {
        }

         
        protected override void MakeParameterNames()
        {
            base.MakeParameterNames();
            // If no type has the enum's name in this namespace, Type.GetType returns null,
            // MakeParameterNamesByType returns at once, and the name list stays empty.
            SkillBehaviourType type = (SkillBehaviourType)ComponentTypeId;
            ComponentType = System.Type.GetType("GameSystem.SkillSystem." + type.ToString());
            MakeParameterNamesByType(ComponentType);
        }

        public override void ApplyParam(object param)
        {
            // The base call resolves Param if it is not yet set, because the behaviour receives
            // it.
            base.ApplyParam(param);
            foreach (SkillBehaviour b in ParentSkill.SkillBehaviours)
            {
                //Hack: 不应该根据对象来做此处理
                if (b.Id == ComponentId)
                {
                    // Any exception thrown by the behaviour is logged with the skill id and
                    // swallowed, so a bad value does not stop the caller. The loop then stops at
                    // the first behaviour whose id matched.
                    try
                    {
                        b.ApplyParam(SubComponentId, Param, param);
                    }
                    catch
                    {
                        Debug.Log("Skill Param Error " + ParentSkill.Id);
                    }
                    break;
                }
            }
        }

    }
}
