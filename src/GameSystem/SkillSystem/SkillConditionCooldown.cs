/*
 * SkillConditionCooldown passes only when no blocking cooldown is registered on the caster; any
 * non-null lookup counts as still cooling down. Behaviour-bound conditions (ParentId > 0) check
 * only the SkillBehaviour cooldown. Top-level normal attacks check the normal-attack cooldown.
 * Cast skills check the common cooldown, the skill cooldown and the cooldown of the skill's slot
 * in the active skill bag. Other skill types always pass.
 */
using GameSystem;
using GameSystem.SkillSystem;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// Check skill cooldown conditions
    /// </summary>
	public class SkillConditionCooldown : SkillCondition
    {

        public SkillConditionCooldown()
            : base()
        {
        }

        public override SkillConditionType ConditionType
        {
            get { return SkillConditionType.SkillConditionCooldown; }
        }

        public override bool CheckCondition()
        {
            if (ParentId > 0)
            {
                //Check skillbehaviour CD
                int id = ParentSkill.Id;
                // A set RelatedSkillId replaces the skill's own Id as the key. For example, Id 12
                // with RelatedSkillId 10 checks key 10.
                if (ParentSkill.RelatedSkillId > 0)
                    id = ParentSkill.RelatedSkillId;
                if (ParentSkill.Caster.CoolDowns.GetCoolDown(CoolDownType.SkillBehaviour, id) != null)
                {
                    return false;
                }
                return true;
            }
            if (ParentSkill.SkillType == SkillType.NormalAttck)
            {

                //Check attack CD
                if (ParentSkill.Caster.CoolDowns.GetNormalAttackCD() != null)
                {
                    return false;
                }

            }
            else if (ParentSkill.SkillType == SkillType.CastSkill)
            {

                //CHECK main cd
                if (ParentSkill.Caster.CoolDowns.GetCommonCD() != null)
                {
                    return false;
                }

                //Check skill cooldown 
                //RuneSkill BaseId
                if (ParentSkill.BaseType == SkillBaseType.Rune
                    || ParentSkill.BaseType == SkillBaseType.RuneNextSkill)
                {
                    // Rune skills and their follow-up skills are keyed by RelatedSkillId rather
                    // than their own Id.
                    if (ParentSkill.Caster.CoolDowns.GetCoolDown(CoolDownType.Skill, ParentSkill.RelatedSkillId) != null)
                    {
                        return false;
                    }
                }
                //Normal Skill.Id
                else
                {
                    if (ParentSkill.Caster.CoolDowns.GetCoolDown(CoolDownType.Skill, ParentSkill.Id) != null)
                    {
                        return false;
                    }
                }

                //Check skill SlotCD 
                int slotId = 0;
                EquipableSkillBag bag = null;
                // The PVE bag wins when both bags are active. With neither active, the slot
                // cooldown is not checked.
                if (ParentSkill.Caster.SkillMgr.skillBagPVE.IsActive)
                {
                    bag = ParentSkill.Caster.SkillMgr.skillBagPVE;
                }
                else if (ParentSkill.Caster.SkillMgr.skillBagPVP.IsActive)
                {
                    bag = ParentSkill.Caster.SkillMgr.skillBagPVP;
                }
                if (bag != null)
                {
                    // The slot lookup always uses ParentSkill.Id, including for rune skills.
                    slotId = bag.GetSlotBySkill(ParentSkill.Id);
                    if (ParentSkill.Caster.CoolDowns.GetCoolDown(CoolDownType.SkillSlot, slotId) != null)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
