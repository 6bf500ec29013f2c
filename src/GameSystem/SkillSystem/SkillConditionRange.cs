/*
 * SkillConditionRange passes when the parent skill's cast target has a scene actor within Range
 * world units of the caster's actor, measured between transform positions. Range is stored in
 * float slot 0.
 */
using GameSystem;
using GameSystem.SkillSystem;
using UnityEngine;

namespace GameSystem.SkillSystem
{
    public class SkillConditionRange : SkillCondition
    {

        private float _range;

        public SkillConditionRange()
            : base()
        {
        }

        public override SkillConditionType ConditionType
        {
            get { return SkillConditionType.SkillConditionRange; }
        }

        public float Range
        {
            get { return _range; }
            set { _range = value; }
        }

        public override bool CheckCondition()
        {
            // No target, or a target without an actor, fails rather than passes.
            if (ParentSkill.CastTarget == null)
            {
                return false;
            }
            if(ParentSkill.CastTarget.OwnerActor == null)
            {
                return false;
            }
            // The distance is full 3D, including height, and a distance exactly equal to Range
            // passes.
            float dist = Vector3.Distance(ParentSkill.CastTarget.OwnerActor.transform.position,
                ParentSkill.Caster.OwnerActor.transform.position);
            if (dist > Range)
            {
                return false;
            }
            return true;
        }

        public override void InitWithAsset(SkillConditionAsset asset)
        {
            base.InitWithAsset(asset);

            Range = asset.GetParamFloat(0);
        }

        public override SkillConditionAsset MakeAsset(SkillConditionAsset asset)
        {
            asset = base.MakeAsset(asset);

            asset.SetParamFloat(0, Range);
            return asset;
        }
    }
}
