/*
 * Spawns a pooled particle effect when a skill behaviour runs. The effect can go on the caster, on
 * the cast target, on each hit target in the skill's results, on each target's help point or bone,
 * or at the parent transform. InitWithAsset fills the settings from editor parameter slots.
 * PreloadAssets warms the pool using the same prefab-or-name choice that SpawnEffect later uses.
 * DoPerform works out each placement and calls SpawnEffect once per placement, then raises the
 * finish event without waiting for the effects to end. SpawnEffect keeps only the last instance
 * and its handler, so StopPerform and Recycle act on that single effect.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// 播放粒子特效的行为
    /// </summary>
    public class PlayParticleEffect : SkillBehaviour
    {
        //粒子效果相关参数
        private float _scale = 1.0f;
        /// <summary>
        /// Chooses the placement branch in DoPerform.
        /// </summary>
        private SkillPosition _posType;
        /// <summary>
        /// Sub-point used with PosCaster, PosTarget and PosHelpPoint; Bone means a child transform
        /// named BoneName is looked up.
        /// </summary>
        private HelpPointType _posSubType;
        private Vector3 _posOffset;
        /// <summary>
        /// When true, the effect is parented to the hit actor, caster, bone or help point it is
        /// placed on; the PosTarget and PosParent branches never set a parent.
        /// </summary>
        private bool _bindToObject = true;

        /// <summary>
        /// A prefab reference here takes priority over _particleName in both SpawnEffect and
        /// PreloadAssets.
        /// </summary>
        private GameObject _particle;
        private string _particleName;
        private string _boneName;

        /// <summary>
        /// Holds only the most recent spawn, so with several targets the earlier instances are no
        /// longer tracked by this behaviour.
        /// </summary>
        private GameObject _particleInstance;
        private ParticleHandler particleHandler;

        public SkillPosition PosType
        {
            get { return _posType; }
            set { _posType = value; }
        }

        public HelpPointType PosSubType
        {
            get { return _posSubType; }
            set { _posSubType = value; }
        }

        public float Scale
        {
            get { return _scale; }
            set { _scale = value; }
        }

        public string BoneName
        {
            get { return _boneName; }
            set { _boneName = value; }
        }

        public Vector3 PosOffset
        {
            get { return _posOffset; }
            set { _posOffset = value; }
        }

        public GameObject ParticleToPlay
        {
            get { return _particle; }
            set { _particle = value; }
        }

        public string ParticleName
        {
            get { return _particleName; }
            set { _particleName = value; }
        }

        public GameObject ParticleInstance
        {
            get { return _particleInstance; }
            set { _particleInstance = value; }
        }

        public bool BindToObject
        {
            get { return _bindToObject; }
            set { _bindToObject = value; }
        }

        /// <summary>
        /// Takes an instance from the pool, matches its layer to the caster, places, parents and
        /// offsets it, then starts it through ParticleHandler. It does nothing if neither a prefab
        /// nor a name is set, or if the pool returns null.
        /// </summary>
        private void SpawnEffect(Vector3 pos, Quaternion rot, Transform parent)
        {
            GameObject instance = null;
            //优先使用美术直接拖引用的特效
            if( ParticleToPlay != null)
            {
                instance = ObjectPool.GetPooledObject(ParticleToPlay);
            }
            else if (ParticleName != string.Empty)
            {
                // The pool key is only the file-name part, so a name like "Effects/fire.prefab" is
                // looked up as "fire.prefab", matching the key PreloadAssets used.
                string particleKey = Path.GetFileName(ParticleName);
                instance = ObjectPool.GetPooledObject(particleKey);
            }

            // An effect spawned for a caster on the UIModel layer is put on that layer too; every
            // other caster's effect goes to Default.
            if (instance != null)
            {
                //如果是界面模型，则按界面层设置
                if (ParentSkill.Caster.OwnerActor.gameObject.layer == LayerMask.NameToLayer("UIModel"))
                {
                    instance.transform.SetLayer(LayerMask.NameToLayer("UIModel"));
                }
                else
                {
                    instance.transform.SetLayer(LayerMask.NameToLayer("Default"));
                }

                // A scale of zero or less counts as 1; for example, Scale 0 with a SizeScale of
                // 1.5 gives fScale 1.5.
                float fScale = Scale > 0 ? Scale : 1.0f;

                //考虑怪物尺寸缩放特效
                fScale *= ParentSkill.Caster.OwnerActor.SizeScale;

                instance.transform.position = pos;
                // Position is set in world space before SetParent, which keeps the world position
                // by default. The offset below is therefore added in the parent's local space when
                // parented, and in world space otherwise.
                if (parent != null)
                {
                    instance.transform.SetParent(parent);
                }
                // The offset grows with fScale; an offset of (0,1,0) at fScale 2 moves the effect
                // 2 units.
                instance.transform.localPosition += PosOffset * fScale;
                instance.transform.rotation = rot;


                // Overwrites any earlier instance reference, so only this spawn will be stopped or
                // recycled later.
                this.ParticleInstance = instance;


                //初始化
                particleHandler = ParticleHandler.Play(instance, true);
                // If Play returns null the instance stays placed but gets no scale.
                if (particleHandler != null)
                {
                    if (parent != null)
                    {
                        //如果绑定到父物体，则参数缩放只生效一次 
                        particleHandler.SetScale(1);
                    }
                    else
                    {
                        // An unparented effect gets the full fScale through the handler, while a
                        // parented one is left at 1 and fScale only affects its offset.
                        particleHandler.SetScale(fScale);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses position, rotation and optional parent by PosType and spawns one effect, or one
        /// per target for PosHit and PosHelpPoint. The finish event is always raised, including on
        /// the early exits.
        /// </summary>
        public override void DoPerform()
        {
            base.DoPerform();
            if (ParentSkill == null || ParentSkill.Caster == null || ParentSkill.Caster.OwnerActor == null)
            {
                //施法者不存在，自动结束行为
                TriggerBehaviourFinishEvent();
                return;
            }

            // Defaults to the caster's centre and facing; PosParent keeps this rotation.
            Vector3 pos = ParentSkill.Caster.OwnerActor.Center;
            Quaternion rot = ParentSkill.Caster.OwnerActor.transform.rotation;
            Transform parent = null;
            // The targets are used only by the help-point branch and by the final spawn check.
            List<Character> targets = GetTargets();

            // Goes through every target of every result already on the skill, so it depends on a
            // check behaviour having filled SkillResults earlier.
            if (PosType == SkillPosition.PosHit)
            {
                //按每个击中点依次播放特效
                foreach (SkillBehaviourResult result in ParentSkill.SkillResults)
                {
                    foreach (SkillResultTarget target in result.Targets)
                    {
                        pos = target.Target.OwnerActor.Center;
                        rot = target.Target.OwnerActor.transform.rotation;
                        if (this.BindToObject)
                        {
                            parent = target.Target.OwnerActor.transform;
                        }

                        SpawnEffect(pos, rot, parent);
                    }
                }
            }
            else
            {
                //攻击者身上
                if (PosType == SkillPosition.PosCaster)
                {
                    pos = GetPositionBySubType(ParentSkill.Caster, PosSubType);
                    rot = ParentSkill.Caster.OwnerActor.transform.rotation;
                    if (this.BindToObject)
                    {
                        parent = ParentSkill.Caster.OwnerActor.transform;
                    }
                }
                //目标身上
                else if (PosType == SkillPosition.PosTarget)
                {
                    // A missing target ends the behaviour with no effect; a found target gets a
                    // position but no parent, even when BindToObject is set.
                    if (ParentSkill.CastTarget != null && ParentSkill.CastTarget.OwnerActor != null)
                    {
                        pos = GetPositionBySubType(ParentSkill.CastTarget, PosSubType);
                        rot = ParentSkill.CastTarget.OwnerActor.transform.rotation;
                    }
                    else
                    {
                        //目标不存在，自动结束行为
                        TriggerBehaviourFinishEvent();
                        return;
                    }
                }
                else if( PosType == SkillPosition.PosHelpPoint )
                {
                    //辅助点位置
                    // One effect per target; a target without the point gets it on the caster.
                    foreach(Character target in targets )
                    {
                        // Reset for each target, so a target lacking the bone or help point gets
                        // the effect at the caster's centre and unparented.
                        pos = ParentSkill.Caster.OwnerActor.Center;
                        rot = ParentSkill.Caster.OwnerActor.transform.rotation;
                        parent = null;
                        if (PosSubType == HelpPointType.Bone)
                        {
                            Transform boneT = GameObjectHelper.FindChildByName(target.OwnerActor.transform, BoneName);
                            if (boneT != null)
                            {
                                pos = boneT.position;
                                rot = boneT.rotation;
                                if (this.BindToObject)
                                {
                                    parent = boneT;
                                }
                            }
                        }
                        else
                        {
                            HelpPoint hp = target.OwnerActor.HelpPoints.GetHelpPoint(PosSubType);
                            if (hp != null && hp.Point != null)
                            {
                                pos = hp.Point.position;
                                rot = hp.Point.rotation;
                                if (this.BindToObject)
                                {
                                    parent = hp.Point;
                                }
                            }
                        }
                        SpawnEffect(pos, rot, parent);
                    }
                }
                else if (PosType == SkillPosition.PosParent)
                {
                    //父对象位置
                    if (ParentTransform != null)
                    {
                        // Without a ParentTransform, the caster's centre is kept.
                        pos = ParentTransform.position;
                    }
                }

                // PosHelpPoint already spawned per target, so it adds one more effect only when
                // there were no targets, at the caster's centre. For example, 3 targets give 3
                // effects and 0 targets give 1.
                if (PosType != SkillPosition.PosHelpPoint || targets.Count == 0)
                {
                    SpawnEffect(pos, rot, parent);
                }
            }

            //特效行为直接播放
            TriggerBehaviourFinishEvent();
        }

        /// <summary>
        /// Turns a sub-point into a world position on the character. Bone without a match, Weapon,
        /// and any other value all fall back to the actor's root position.
        /// </summary>
        private Vector3 GetPositionBySubType(Character target, HelpPointType type)
        {
            switch (type)
            {
                case HelpPointType.Bottom:
                    return target.OwnerActor.transform.position;
                case HelpPointType.Top:
                    // For a root at y 0 and Height 2, this gives y 2.
                    return target.OwnerActor.transform.position + Vector3.up * target.OwnerActor.Height;
                case HelpPointType.Center:
                    return target.OwnerActor.Center;
                case HelpPointType.Bone:
                {
                    Transform boneT = GameObjectHelper.FindChildByName(target.OwnerActor.transform, BoneName);
                    if (boneT != null)
                    {
                        return boneT.position;
                    }
                }
                break;
                case HelpPointType.Weapon:
                {
                    break;
                }
            }
            return target.OwnerActor.transform.position;
        }

        /// <summary>
        /// Looping effects are destroyed at once. A non-looping effect is stopped with a 0.5 delay
        /// only when bound directly to the caster's root transform; otherwise it is left to finish.
        /// In both cases the references are cleared.
        /// </summary>
        public override void StopPerform()
        {
            base.StopPerform();
            if (ParticleInstance != null)
            {
                if (this.particleHandler.IsLoop())
                {
                    ParticleHandler.DestroyParticle(ParticleInstance);
                }
                else
                {
                    //如果绑定在对象上，则销毁时停死播放并停止发射即可
                    if (this.BindToObject && ParticleInstance.transform.parent == ParentSkill.Caster.OwnerActor.transform)
                    {
                        particleHandler.StopAndDestroy(0.5f);
                    }
                }
                ParticleInstance = null;
                particleHandler = null;
            }
        }

        //技能编辑器接口
        public override void InitWithAsset(SkillBehaviourAsset asset)
        {
            // Slot layout: float 0 is scale, ints 0–2 are position type, bind flag and sub-point,
            // vector 0 is the offset, names 0 and 1 are particle and bone, and prefab 0 is the
            // direct reference.
            base.InitWithAsset(asset);
            this.Scale = asset.GetParamFloat(0);
            this.PosType = (SkillPosition)asset.GetParamInt(0);
            // Any non-zero value turns binding on.
            this.BindToObject = asset.GetParamInt(1) == 0 ? false : true;
            this.PosSubType = (HelpPointType)asset.GetParamInt(2);
            this.PosOffset = asset.GetParamVector3(0);
            this.ParticleName = asset.GetParamName(0);
            this.BoneName = asset.GetParamName(1);
            this.ParticleToPlay = asset.GetParamPrefab(0);
        }

        public override void PreloadAssets()
        {
            base.PreloadAssets();
            if (ParticleToPlay != null)
            {
                ObjectPool.Preload(ParticleToPlay);
            }
            else if (ParticleName != string.Empty)
            {
                string particleKey = Path.GetFileName(ParticleName);
                ObjectPool.Preload(particleKey);
            }
        }

        /// <summary>
        /// Unlike StopPerform, a non-looping effect is never stopped here; only its references are
        /// dropped.
        /// </summary>
        public override void Recycle()
        {
            base.Recycle();

            if (ParticleInstance != null)
            {
                if (this.particleHandler.IsLoop())
                {
                    ParticleHandler.DestroyParticle(ParticleInstance);
                }
                ParticleInstance = null;
                particleHandler = null;
            }
        }
    }
}
