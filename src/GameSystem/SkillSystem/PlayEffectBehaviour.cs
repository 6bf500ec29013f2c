/*
 * Behaviour that spawns a pooled particle effect on each target of the parent buff. DoPerform
 * works out a position from PosSubType for every target and calls SpawnEffect. SpawnEffect takes
 * the effect from the pool by prefab reference or, failing that, by name. It parents the effect to
 * the target, matches the owner's layer and sets its scale. Only the last spawned instance is
 * remembered. StopBehaviour destroys it for BeginToEnd timing, other timings stop right after
 * spawning, and Recycle destroys it only if it loops.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// 播放effect
    /// </summary>
    public class PlayEffectBehaviour : BuffBehaviour
    {
        private SkillPosition _posType;//生成的位置类型
        private HelpPointType _posSubType;//挂点类型
        private Vector3 _posOffset;//位置偏移
        private GameObject _particle;//生成的特效
        private string _particleName;

        private string _boneName; //挂点名

        /// <summary>
        /// Overwritten by every spawn, so with several targets it refers to the last one.
        /// </summary>
        private GameObject _particleInstance;//特效实例
        /// <summary>
        /// Handler returned by ParticleHandler.Play for ParticleInstance; Recycle asks it whether
        /// the effect loops.
        /// </summary>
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

        public string BoneName {
            get { return _boneName; }
            set { _boneName = value; }
        }

        public GameObject ParticleInstance
        {
            get { return _particleInstance; }
            set { _particleInstance = value; }
        }

        void SpawnEffect(Vector3 pos, Quaternion rot, Transform parent)
        {
            GameDebug.BeginSample("SpawnEffect");
            // This local is separate from the _particle field, so assigning it leaves the
            // configured ParticleToPlay unchanged.
            GameObject _particle = null;

            if (ParticleToPlay != null)
            {
                _particle = ObjectPool.GetPooledObject(ParticleToPlay);
            }
            else if (ParticleName != null && ParticleName != string.Empty)
            {
                _particle = ObjectPool.GetPooledObject(ParticleName);
            }

            if (_particle != null)
            {
                // The effect takes the UIModel layer when the owner's actor is on that layer,
                // otherwise Default, whatever layer the pooled object had before.
                if (ParentBuff.Owner.OwnerActor.gameObject.layer == LayerMask.NameToLayer("UIModel"))
                {
                    _particle.transform.SetLayer(LayerMask.NameToLayer("UIModel"));
                }
                else
                {
                    _particle.transform.SetLayer(LayerMask.NameToLayer("Default"));
                }

                float parentScale = ParentBuff.Owner.OwnerActor.SizeScale;
                // World position is set before parenting, and SetParent keeps world position by
                // default. The offset added next is therefore in the parent's local axes and turns
                // and scales with the target.
                _particle.transform.position = pos;
                if (parent != null)
                {
                    _particle.transform.SetParent(parent);
                }
                _particle.transform.localPosition += PosOffset;
                _particle.transform.rotation = rot;
                ParticleInstance = _particle;
                // A null handler skips the scale step, but the instance is still stored.
                particleHandler = ParticleHandler.Play(_particle, true);
                //set scale
                if (particleHandler != null)
                {
                    // Scale is 1 on the owner's own transform and the owner's SizeScale elsewhere:
                    // with SizeScale 2, an effect on the owner gets 1 and one on another target
                    // gets 2.
                    if (parent == ParentBuff.Owner.OwnerActor.transform)
                    {
                        particleHandler.SetScale(1);
                    }
                    else
                    {
                        particleHandler.SetScale(parentScale);
                    }
                }
            }
            GameDebug.EndSample();
        }

        public override void DoPerform()
        {
        GameDebug.BeginSample("PlayEffectBehaviour.DoPerform");
        base.DoPerform();

            Character owner = ParentBuff.Owner;
            // Without an owner actor nothing spawns, and the timing-based stop below is skipped as
            // well.
            if (owner == null || owner.OwnerActor == null) return;
            Vector3 pos = owner.OwnerActor.Center;
            Quaternion rot = owner.OwnerActor.transform.rotation;
            Transform parent = null;
            List<Character> targets = GetTargets();
            for (int i = 0; i < targets.Count; i++)
            {
                // Rotation and parent always come from the target's root transform, even for Bone;
                // only the position follows the bone.
                pos = GetPositionBySubType(targets[i], PosSubType);
                rot = targets[i].OwnerActor.transform.rotation;
                parent = targets[i].OwnerActor.transform;
                SpawnEffect(pos, rot, parent);
            }

            // Timings other than BeginToEnd stop at once. StopBehaviour destroys the effect only
            // for BeginToEnd, so these effects are left to play out.
            if (Timing != BuffTiming.BeginToEnd)
            {
                StopBehaviour();
            }
        GameDebug.EndSample();
        }

        public override void StopBehaviour()
        {
            base.StopBehaviour();
            if (Timing == BuffTiming.BeginToEnd)
            {
                //销毁特效
                ParticleHandler.DestroyParticle(ParticleInstance, true);
            }
        }

        /// <summary>
        /// Slots are integer 0 PosType, integer 1 PosSubType, vector 0 PosOffset, name 0 particle,
        /// name 1 bone and prefab 0 particle; MakeAsset must write the same slots.
        /// </summary>
        public override void InitWithAsset(BuffBehaviourAsset asset)
        {
            base.InitWithAsset(asset);
            PosType = (SkillPosition)asset.GetParamInt(0);
            PosSubType = (HelpPointType)asset.GetParamInt(1);
            PosOffset = asset.GetParamVector3(0);
            ParticleName = asset.GetParamName(0);
            BoneName = asset.GetParamName(1);
            ParticleToPlay = asset.GetParamPrefab(0);
        }

        public override BuffBehaviourAsset MakeAsset(BuffBehaviourAsset asset)
        {
            asset = base.MakeAsset(asset);
            asset.SetParamInt(0, (int)PosType);
            asset.SetParamInt(1, (int)PosSubType);
            asset.SetParamVector3(0, PosOffset);
            asset.SetParamPrefab(0, ParticleToPlay);
            asset.SetParamName(0, ParticleName);
            asset.SetParamName(1, BoneName);
            return asset;
        }

        /// <summary>
        /// Copies configuration only; the spawned instance and its handler stay with the source.
        /// </summary>
        public override void CopyFrom(BuffBehaviour beh)
        {
            base.CopyFrom(beh);
            PlayEffectBehaviour peb = (PlayEffectBehaviour)beh;
            if (peb != null)
            {
                PosType = peb.PosType;
                PosOffset = peb.PosOffset;
                ParticleToPlay = peb.ParticleToPlay;
                ParticleName = peb.ParticleName;
                PosSubType = peb.PosSubType;
                BoneName = peb.BoneName;
            }
        }

        /// <summary>
        /// 使用对象池加载特效
        /// </summary>
        public override void PreloadAssets()
        {
            // Puts three copies of each configured source into the pool ahead of DoPerform.
            base.PreloadAssets();
            if (ParticleToPlay != null) ObjectPool.Preload(ParticleToPlay, 3);
            if (ParticleName != string.Empty) ObjectPool.Preload(ParticleName, 3);
            
        }

        /// <summary>
        /// Bone resolves to the named child of the target's transform when found. Every other case,
        /// including a missing bone, returns the target's root transform.
        /// </summary>
        Transform GetTransformBySubType(Character target, HelpPointType type)
        {
            switch (type)
            {
                case HelpPointType.Bone:
                    {
                        Transform bone = GameObjectHelper.FindChildByName(target.OwnerActor.transform, BoneName);
                        if (bone != null)
                        {
                            return bone;
                        }
                        break;
                    }
                case HelpPointType.Weapon:
                    break;
            }
            return target.OwnerActor.transform;
        }

        Vector3 GetPositionBySubType(Character target, HelpPointType type)
        {
            // Starts from the owner's center. Weapon, unlisted types and a bone that is not found
            // keep that default rather than a point on the target.
            Vector3 targetVector = Vector3.zero;
            if(ParentBuff.Owner != null && ParentBuff.Owner.OwnerActor != null)
            {
                targetVector = ParentBuff.Owner.OwnerActor.Center;
            }
            switch (type)
            {
                case HelpPointType.Bottom:
                    if (target != null && target.OwnerActor != null)
                    {
                        targetVector = target.OwnerActor.transform.position;
                    }
                    break;
                case HelpPointType.Top:
                    if (target != null && target.OwnerActor != null)
                    {
                        // Top is the target's base raised by its Height: base (2, 0, 3) with
                        // Height 1.8 gives (2, 1.8, 3).
                        targetVector = target.OwnerActor.transform.position + Vector3.up * target.OwnerActor.Height;
                    }
                    break;
                case HelpPointType.Center:
                    if (target != null && target.OwnerActor != null)
                    {
                        targetVector = target.OwnerActor.Center;
                    }
                    break;
                case HelpPointType.Bone:
                    Transform bone = GameObjectHelper.FindChildByName(target.OwnerActor.transform, BoneName);
                    if (bone != null)
                    {
                        targetVector = bone.position;
                    }
                    break;
                case HelpPointType.Weapon:
                    break;
            }
            return targetVector;
        }

        /// <summary>
        /// Returns the named bone's rotation when found, otherwise the target's root rotation.
        /// </summary>
        Quaternion GetRotationBySubType(Character target, HelpPointType type)
        {
            switch (type)
            {
                case HelpPointType.Bone:
                    Transform bone = GameObjectHelper.FindChildByName(target.OwnerActor.transform, BoneName);
                    if (bone != null)
                    {
                        return bone.rotation;
                    }
                    break;
                case HelpPointType.Weapon:
                    break;
            }
            return target.OwnerActor.transform.rotation;
        }

        public override void Recycle()
        {
            if(ParticleInstance != null)
            {
                if(particleHandler != null)
                {
                    // Only looping effects are destroyed here; others finish on their own. The
                    // references are cleared either way, so the pooled behaviour holds no old
                    // instance.
                    if(particleHandler.IsLoop())
                    {
                        ParticleHandler.DestroyParticle(ParticleInstance, true);
                    }
                }
                particleHandler = null;
                ParticleInstance = null;
            }
            base.Recycle();
        }
    }
}
