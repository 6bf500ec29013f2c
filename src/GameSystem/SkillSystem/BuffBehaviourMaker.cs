/*
 * Enumerates when a buff behaviour runs and which behaviour kind to build. Both enums start at
 * None, so an unset field reads as no timing or no behaviour, and inserting a member shifts the
 * number of each later one.
 */
namespace GameSystem.SkillSystem
{
	public enum BuffBehaviourTiming
	{
		None,

		Beginning,
		Ending,
	}

	public enum BuffBehaviourType
	{
        None,

        ModifyStatBehaviour,
        StunBehaviour,
        PlayEffectBehaviour,
        DamageBehaviour,
        SaveValueBehaviour,

        SphereCheckBehaviour,
        StrikeBehaviour,
        TransformBehaviour,
        BuffSoundEffectBehaviour,
        BuffCoolDownBehaviour,
        CharacterStateBehaviour,
        RemoveBuffBehaviour,
        AddNewBuffBehaviour,
        ModifyApplyDamageBehaviour,
        ModifyPetAttrBehaviour,
	}
}
