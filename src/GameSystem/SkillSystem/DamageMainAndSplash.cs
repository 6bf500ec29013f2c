/*
 * Deals skill damage built from one pooled SkillDamage template and sent through SkillCalculator.
 * With explicit targets, each gets full damage. Without targets it uses the parent skill's
 * recorded results. The first unhandled result is sorted, its first target takes full damage, each
 * later target takes SplashPercent of the damage built for it, and the result is marked handled.
 * The template comes from the pool lazily and goes back in Recycle. Asset int slots 0 to 3, float
 * slots 0 and 1 and a nested skillDamage asset carry the settings.
 */
using System.Reflection;
using UnityEngine;

#pragma warning disable
namespace GameSystem.SkillSystem
{
    public class DamageMainAndSplash : SkillBehaviour, ISkillDamageBehaviour
    {
        private SkillDamage _skillDamage;
        private float _splashPercent;

        public DamageMainAndSplash()
        {
            
        }

        /// <summary>
        /// Lets code build the behaviour with a preset timing instead of loading it from an asset.
        /// </summary>
        public DamageMainAndSplash(SkillTiming timing)
        {
            Timing = timing;
        }

        [GameParameter("Object")]
        public SkillDamage skillDamage
        {
            // Reading this property creates the template on first use, so InitWithAsset, SetDamage
            // and MakeAsset all allocate it if it is missing; ParentSkill is copied only at that
            // moment.
            get
            {
                if (_skillDamage == null)
                {
                    _skillDamage = ObjectPool<SkillDamage>.GetInstance().GetObjectFromPool();
                    _skillDamage.ParentSkill = ParentSkill;
                }
                return _skillDamage;
            }
            set
            {
                _skillDamage = value;
            }
        }

        [GameParameter]
        public float SplashPercent
        {
            get { return _splashPercent; }
            set { _splashPercent = value; }
        }

        /// <summary>
        /// Writes to the shared template, so it changes every later MakeDamage call of this
        /// behaviour.
        /// </summary>
        public void SetDamage( SkillDamageType type, int value )
        {
            skillDamage.DamageType = type;
            skillDamage.BaseValue = value;
        }

        public override void DoPerform()
        {
            base.DoPerform();
            // With no caster it returns without raising the finish event, while a caster with no
            // OwnerActor finishes at once without dealing damage.
            if (ParentSkill.Caster == null)
            {
                return;
            }
            if (ParentSkill.Caster.OwnerActor == null)
            {
                TriggerBehaviourFinishEvent();
                return;
            }
            GameDebug.BeginSample("DamageMainAndSplash");

            // The lazy getter copied ParentSkill only when the template was created, so it is
            // refreshed here to match the current parent skill.
            skillDamage.ParentSkill = ParentSkill;

            var arr = GetTargets();

            Damage lastHitDamage = null;

            SkillDamage dam = null;
            SkillDamage splashDam = null;

            SkillBehaviourResult skillResult = null;            
            SkillResultTarget targetResult = null;

            // The final damage of the skill's last result is handed to MakeDamage; it stays null
            // when there is no previous result.
            if( ParentSkill.lastSkillResult != null )
                lastHitDamage = ParentSkill.lastSkillResult.Result.FinalDamage;
                                   
            if (arr.Count > 0)
            {
                for (int x = 0; x < arr.Count; x++)
                {
                    // The last argument is true only for normal attacks; every target gets a
                    // damage object built for it from the template.
                    dam = skillDamage.MakeDamage(ParentSkill.Caster, arr[x], lastHitDamage, ParentSkill.SkillType == SkillType.NormalAttck);

                    // SkillCalculator is a shared singleton, so SourceBehaviour is set again right
                    // before each StartCalculate call to name this behaviour as the source.
                    SkillCalculator.Instance.SourceBehaviour = this;
                    SkillCalculator.Instance.StartCalculate(ParentSkill, dam, arr[x]);

                    dam.Recycle();
                }
            }
            else
            {
                //优先拿没处理过的，处理过的不再处理
                //优先处理靠前的结果，后面的结果有可能没机会处理
                for (int i = 0; i < ParentSkill.SkillResults.Count; ++i)
                {
                    skillResult = ParentSkill.SkillResults[i];
                    // The break below stops after the first unhandled result, so each perform
                    // handles at most one; with three fresh results, three performs handle results
                    // 0, 1 and 2 in turn.
                    if (skillResult.HandledCount == 0)
                    {
                        skillResult.SortTargetsByOrder();
                        for (int j = 0; j < skillResult.Targets.Count; ++j)
                        {
                            targetResult = skillResult.Targets[ j ];

                            dam = skillDamage.MakeDamage(ParentSkill.Caster, targetResult.Target, lastHitDamage, ParentSkill.SkillType == SkillType.NormalAttck);
                            // After SortTargetsByOrder the target at index 0 is the main target
                            // and takes the full built damage.
                            if (j == 0)
                            {
                                SkillCalculator.Instance.SourceBehaviour = this;
                                SkillCalculator.Instance.StartCalculate(ParentSkill, dam, targetResult.Target);

                                targetResult.HandledCount += 1;
                            }
                            else if (SplashPercent > 0)
                            {
                                SkillCalculator.Instance.SourceBehaviour = this;                                
                                splashDam = ObjectPool<SkillDamage>.GetInstance().GetObjectFromPool();
                                // SplashPercent is a fraction, not a percent: a built value of 250
                                // at 0.4 gives 100, and 101 at 0.35 gives (int)35.35 = 35.
                                splashDam.BaseValue = (int)(dam.Value * SplashPercent);
                                splashDam.DamageType = dam.DamageType;

                                SkillCalculator.Instance.StartCalculate(ParentSkill, splashDam, targetResult.Target);

                                targetResult.HandledCount += 1;
                                splashDam.Recycle();
                            }
                            dam.Recycle();
                        }
                        // The result counts as handled even if it had no targets, so it is not
                        // picked again.
                        skillResult.HandledCount += 1;
                        break;
                    }
                }                
            }

            TriggerBehaviourFinishEvent();
            GameDebug.EndSample();
        }

        public override void InitWithAsset(SkillBehaviourAsset asset)
        {
            base.InitWithAsset(asset);            
            // Slot layout is int 0 type, int 1 base value, int 2 link stat, int 3 link subtype,
            // float 0 link value, float 1 splash; MakeAsset writes the same slots.
            skillDamage.DamageType = (SkillDamageType)asset.GetParamInt(0);
            skillDamage.BaseValue = asset.GetParamInt(1);
            skillDamage.LinkStat = (ActorStatType)asset.GetParamInt(2);
            skillDamage.DamageLinkSubType = (SkillDamageLinkSubType)asset.GetParamInt(3);
            skillDamage.LinkValue = asset.GetParamFloat(0);
            skillDamage.InitWithAsset(asset.skillDamage);

            SplashPercent = asset.GetParamFloat(1);
        }
        public override SkillBehaviourAsset MakeAsset(SkillBehaviourAsset asset)
        {
            base.MakeAsset(asset);
            asset.SetParamInt(0, (int)skillDamage.DamageType);
            asset.SetParamInt(1, skillDamage.BaseValue);
            asset.SetParamInt(2, (int)skillDamage.LinkStat);
            asset.SetParamInt(3, (int)skillDamage.DamageLinkSubType);
            asset.SetParamFloat(0, skillDamage.LinkValue);
            asset.SetParamFloat(1, SplashPercent);
            skillDamage.MakeAsset(asset.skillDamage);

            return asset;
        }

        /// <summary>
        /// Returning the template and clearing the field means the next read of skillDamage takes a
        /// fresh object from the pool.
        /// </summary>
        public override void Recycle()
        {
            if (_skillDamage != null)
            {
                _skillDamage.Recycle();
                _skillDamage = null;
            }
            base.Recycle();
        }

        /// <summary>
        /// Routes a parameter by its GameParameter name: "SkillDamage" goes to the template,
        /// "DamageModifier" to the template's modifier with subId, and anything else to the base
        /// handler; the first attribute with one of these names decides.
        /// </summary>
        public override bool ApplyParam(int subId, PropertyInfo info, object param)
        {
            if (info == null)
                return false;
            var atts = info.GetCustomAttributes(true);
            foreach (var att in atts)
            {
                var gp = att as GameParameter;
                if (gp != null)
                {
                    if (gp.Name == "SkillDamage")
                    {
                        return skillDamage.ApplyParam(info, param);
                    }
                    else if (gp.Name == "DamageModifier")
                    {
                        return skillDamage.ApplyDamageModifierParam(subId, info, param);
                    }
                }
            }
            return base.ApplyParam(subId, info, param);
        }

        /// <summary>
        /// An Auto timing for the next behaviour becomes ResultHit; every other timing passes
        /// through unchanged.
        /// </summary>
        public override SkillTiming GetNextBehaviourTiming()
        {
            var timing = base.GetNextBehaviourTiming();

            if (timing == SkillTiming.Auto)
            {
                timing = SkillTiming.ResultHit;
            }

            return timing;
        }
    }
}
