/*
 * Fires one or more projectiles when its skill performs, and saves and loads its settings through
 * a SkillBehaviourAsset. DoPerform picks a spawn point from the caster, the cast target or a help
 * point and fans the shots around the aim direction. Each projectile comes from the object pool
 * and is configured and bound to the skill's hit event, then receives this behaviour's
 * sub-behaviours before it fires. The behaviour signals finish right after firing. The projectile
 * field keeps CanDestroy false until the tracked projectile is destroyed, and lets Recycle release
 * it.
 */
using System;
using UnityEngine;
using GameSystem;

namespace GameSystem.SkillSystem
{
    public class SpawnProjectile : SkillBehaviour
    {
        private GameObject      _prefab;
        private SkillPosition   _posType;
        private int             _posSubType;
        private int             _spawnCount;
        private Vector3         _posOffset;
        private Vector3         _accelerate;
        private string          _prefabName;

        private string          _boneName;
        private float           _moveSpeed;
        private float           _speedMax;
        private float           _projectileRadius;
        private float           _projectileLife;
        private bool            _destroyOnHit;
        private bool            _bindToParent;

        /// <summary>
        /// Holds only the most recently spawned projectile; the destroy callback or Recycle clears
        /// it.
        /// </summary>
        private Projectile  projectile;

        public GameObject Prefab
        {
            get { return _prefab; }
            set { _prefab = value; }
        }

        public SkillPosition PosType
        {
            get { return _posType; }
            set { _posType = value; }
        }

        public int PosSubType
        {
            get { return _posSubType; }
            set { _posSubType = value; }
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

        public Vector3 Accelerate
        {
            get { return _accelerate; }
            set { _accelerate = value; }
        }

        public bool DestroyOnHit
        {
            get { return _destroyOnHit; }
            set { _destroyOnHit = value; }
        }

        public bool BindOnParent
        {
            get { return _bindToParent; }
            set { _bindToParent = value; }
        }

        public float ProjectileRadius
        {
            get { return _projectileRadius; }
            set { _projectileRadius = value; }
        }

        public float MoveSpeed
        {
            get { return _moveSpeed; }
            set { _moveSpeed = value; }
        }

        public float SpeedMax
        {
            get { return _speedMax; }
            set { _speedMax = value; }
        }

        public string PrefabName
        {
            get { return _prefabName; }
            set { _prefabName = value; }
        }

        public float ProjectileLife
        {
            get { return _projectileLife; }
            set { _projectileLife = value; }
        }

        public int SpawnCount
        {
            get { return _spawnCount; }
            set { _spawnCount = value; }
        }

        public override void DoPerform()
        {
            base.DoPerform();

            // The caster's centre stays in place when the target type has no target actor or the
            // help point is missing.
            Vector3 position = ParentSkill.Caster.OwnerActor.Center;

            if (PosType == SkillPosition.PosCaster)
            {
                position = ParentSkill.Caster.OwnerActor.Center;
            }
            else if (PosType == SkillPosition.PosTarget && ParentSkill.CastTarget != null && ParentSkill.CastTarget.OwnerActor != null)
            {
                position = ParentSkill.CastTarget.OwnerActor.Center;
            }
            else if (PosType == SkillPosition.PosHelpPoint)
            {
                HelpPoint point = ParentSkill.Caster.OwnerActor.HelpPoints.GetHelpPoint((HelpPointType)PosSubType);

                if (point != null && point.Point != null)
                {
                    position = point.Point.position;
                }
            }

            // The offset is in the caster's local axes: TransformDirection rotates it by the
            // movement transform, so (0, 0, 1) puts the spawn one unit ahead of the caster
            // whichever way it faces.
            Vector3 posOffset = ParentSkill.Caster.OwnerActor.Movement.transform.TransformDirection(PosOffset);

            position += posOffset;

            // Zero is treated as one and written back to the property, so the stored count reads 1
            // after the first cast; a negative count spawns nothing.
            if (SpawnCount == 0)
            {
                SpawnCount = 1;
            }

            for (int i = 0; i < SpawnCount; i++)
            {
                Vector3 direction = ParentSkill.Caster.OwnerActor.transform.forward;

                if (ParentSkill.CastTarget != null && ParentSkill.CastTarget.OwnerActor != null)
                {
                    // Aims from the spawn point at the target's centre, so the shot can tilt up or
                    // down; without a target it follows the caster's forward.
                    direction = ParentSkill.CastTarget.OwnerActor.Center - position;
                }
                else
                {
                    direction = ParentSkill.Caster.OwnerActor.transform.forward;
                }

                if (SpawnCount > 1)
                {
                    float startAngle = 0;
                    float eachAngle = 30;
                    float totalAngle = eachAngle * (SpawnCount - 1);
                    // Shots are 30 degrees apart and centred on the aim. With 3 shots the total is
                    // 60 and the angles are -30, 0 and 30; with 2 shots they are -15 and 15. The
                    // rotation turns about the world up axis.
                    startAngle = -totalAngle / 2 + i * totalAngle / (SpawnCount - 1);

                    direction = Quaternion.Euler(0, startAngle, 0) * direction;
                }

                Quaternion rotation = Quaternion.LookRotation(direction);

                GameObject projectileObj = null;

                if (Prefab != null)
                {
                    projectileObj = ObjectPool.GetPooledObject(Prefab);
                }
                else
                {
                    // With no prefab set, the pooled object looked up by the name
                    // "DummyProjectile" is used.
                    projectileObj = ObjectPool.GetPooledObject("DummyProjectile");
                }

                projectileObj.transform.position = position;
                projectileObj.transform.rotation = rotation;

                projectile = projectileObj.GetComponent<Projectile>();

                // A Projectile component is added when the pooled object lacks one, so a plain
                // prefab can still be fired.
                if (projectile == null)
                {
                    projectile = projectileObj.AddComponent<Projectile>();
                }

                projectile.speed = MoveSpeed;
                projectile.vecAccelerate = Accelerate;
                projectile.radius = ProjectileRadius;
                projectile.Life = ProjectileLife;
                projectile.ParentSkill = ParentSkill;
                projectile.IsDestroyOnHit = DestroyOnHit;
                projectile.speedMax = SpeedMax;

                ParentSkill.BindProjectileHitEvent(projectile);
                // Every projectile shares the same sub-behaviour list; each projectile points them
                // at itself again as it performs them on a hit or at its end.
                projectile.Behaviours = this.SubBehaviours;

                foreach (var item in projectile.Behaviours)
                {
                    item.ParentTransform = projectile.transform;
                }

                if (BindOnParent)
                {
                    // Parenting to the caster's transform makes the projectile follow the caster
                    // as it moves after firing.
                    projectile.transform.SetParent(this.ParentSkill.Caster.OwnerActor.transform);
                }

                projectile.Fire();

                // The handler is attached after Fire. The destroy event of any projectile from
                // this behaviour clears the field, even when a later projectile is stored there.
                projectile.OnProjectileDestroy += OnProjectileDestoryCallback;
            }

            // Finish is signalled at once, without waiting for the projectiles.
            TriggerBehaviourFinishEvent();
        }

        public override void Recycle()
        {
            // The tracked projectile is released before the base recycle runs.
            if (projectile != null)
            {
                projectile.Release();
                projectile = null;
            }

            base.Recycle();
        }

        public override bool CanDestroy()
        {
            // The behaviour stays alive while it tracks a projectile, because that projectile's
            // destroy event still calls back into it.
            if (projectile != null)
            {
                return false;
            }

            return base.CanDestroy();
        }

        void OnProjectileDestoryCallback(object sender, EventArgs e)
        {
            projectile = null;
        }

        /// <summary>
        /// Slots must match MakeAsset. Ints 0 to 3 hold position type, destroy-on-hit, help point
        /// sub-type and spawn count. Floats 0 to 3 hold speed, radius, life and top speed. Vectors
        /// hold offset and acceleration, names hold prefab name and bone name, and prefab 0 and
        /// bool 0 hold the prefab and bind-to-parent. Any int above zero in slot 1 counts as
        /// destroy-on-hit.
        /// </summary>
        public override void InitWithAsset(SkillBehaviourAsset asset)
        {
            base.InitWithAsset(asset);

            PosType = (SkillPosition)asset.GetParamInt(0);
            PosOffset = asset.GetParamVector3(0);
            Accelerate = asset.GetParamVector3(1);
            DestroyOnHit = asset.GetParamInt(1) > 0 ? true : false;

            PosSubType = asset.GetParamInt(2);
            SpawnCount = asset.GetParamInt(3);
            MoveSpeed = asset.GetParamFloat(0);
            ProjectileRadius = asset.GetParamFloat(1);
            ProjectileLife = asset.GetParamFloat(2);
            SpeedMax = asset.GetParamFloat(3);

            PrefabName = asset.GetParamName(0);
            BoneName = asset.GetParamName(1);
            Prefab = asset.GetParamPrefab(0);
            BindOnParent = asset.GetParamBool(0);
        }

        public override SkillBehaviourAsset MakeAsset(SkillBehaviourAsset asset)
        {
            asset = base.MakeAsset(asset);

            asset.SetParamInt(0, (int)PosType);
            asset.SetParamInt(1, DestroyOnHit ? 1 : 0);
            asset.SetParamInt(2, PosSubType);
            asset.SetParamInt(3, SpawnCount);

            asset.SetParamFloat(0, MoveSpeed);
            asset.SetParamFloat(1, ProjectileRadius);
            asset.SetParamFloat(2, ProjectileLife);
            asset.SetParamFloat(3, SpeedMax);

            asset.SetParamPrefab(0, Prefab);
            asset.SetParamName(0, PrefabName);
            asset.SetParamName(1, BoneName);
            asset.SetParamVector3(0, PosOffset);
            asset.SetParamVector3(1, Accelerate);

            asset.SetParamBool(0, BindOnParent);
            return asset;
        }

        public override SkillTiming GetNextBehaviourTiming()
        {
            SkillTiming timing = base.GetNextBehaviourTiming();

            // Immediately becomes Hitting; every other timing passes through unchanged.
            if (timing == SkillTiming.Immediately)
            {
                timing = SkillTiming.Hitting;
            }

            return timing;
        }
    }
}
