/*
 * Shortens cooldowns on each target of the behaviour by TimeReduce. With a positive
 * CoolDownSkillId only that skill's cooldown is reduced; with 0 or a negative id every skill
 * cooldown of the target is. The id and amount round-trip through int slot 0 and float slot 0.
 */
using WelriLix.Util.Notify;

#pragma warning disable
namespace GameSystem.SkillSystem
{
    public class ChangeCoolDownBehaviour : SkillBehaviour
    {
        private int _coolDownSkillId;
        private float _coolDownReduce;

        public ChangeCoolDownBehaviour()
        {

        }

        [GameParameter("Skill")]
        public int CoolDownSkillId
        {
            set
            {
                _coolDownSkillId = value;
            }
            get
            {
                return _coolDownSkillId;
            }
        }

        //unite of second!
        [GameParameter("Skill")]
        public float TimeReduce
        {
            set
            {
                _coolDownReduce = value;
            }
            get
            {
                return _coolDownReduce;
            }
        }

        public override void InitWithAsset(SkillBehaviourAsset asset)
        {
            base.InitWithAsset(asset);
            CoolDownSkillId = asset.GetParamInt(0);
            TimeReduce = asset.GetParamFloat(0);
        }

        public override SkillBehaviourAsset MakeAsset(SkillBehaviourAsset asset)
        {
            base.MakeAsset(asset);
            asset.SetParamInt(0, CoolDownSkillId);
            asset.SetParamFloat(0, TimeReduce);

            return asset;
        }

        public override void DoPerform()
        {
            base.DoPerform();

            var arr = GetTargets();
            for (int x = 0; x < arr.Count; x++)
            {
                // A negative id also falls into the all-skills branch, so only values above 0
                // select a single cooldown.
                if (CoolDownSkillId > 0)
                {
                    // Each target has its own cooldown set, so the same skill id is looked up per
                    // target, not once for all.
                    var cd = arr[x].CoolDowns.GetCoolDown(CoolDownType.Skill, CoolDownSkillId);
                    arr[x].CoolDowns.ReduceCoolDown(cd, TimeReduce);
                }
                else
                {
                    arr[x].CoolDowns.ReduceAllSkillCoolDown(TimeReduce);
                }
            }
        }
    }
}
