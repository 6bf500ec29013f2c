/*
 * A pooled projectile that moves itself once fired, runs its SkillBehaviours at the fire, hit and
 * ending timings, and reports valid hits to subscribers. Fire sets the velocity from the facing
 * and speed, performs ProjectileFire behaviours and, when Life is positive, starts a timer job.
 * Update then applies local-space acceleration and the speed cap each frame. OnTriggerEnter
 * filters contacts by the parent skill's alignment rule and raises OnProjectileHit. DestroySelf,
 * reached from the timer or from a destroying hit, runs Ending behaviours and unbinds from the
 * skill. After 0.2 seconds Release returns the object to the pool and drops all subscribers.
 */
using UnityEngine;
using GameSystem.SkillSystem;
using System.Collections;
using System.Collections.Generic;
using Utility.JobSystem;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// 飞行道具
    /// </summary>
    public class Projectile : MonoBehaviour
    {
        private Skill _parentSkill;

        public Skill ParentSkill
        {
            get
            {
                return _parentSkill;
            }
            set
            {
                _parentSkill = value;
            }
        }

        private string _prefabName;

        public string PrefabName
        {
            get
            {
                return _prefabName;
            }
            set
            {
                _prefabName = value;
            }
        }

        private Rigidbody _rigid;
        private SphereCollider _sphereCollider;

        /// <summary>
        /// speed is the initial speed along the forward axis that Fire applies; a speedMax of zero
        /// or less turns off the speed cap in Update.
        /// </summary>
        public float speed;
        public float speedMax;

        /// <summary>
        /// vecSpeed is a world-space velocity, while vecAccelerate is given in the projectile's
        /// local space and rotated into world space each frame.
        /// </summary>
        public Vector3 vecSpeed;
        public Vector3 vecAccelerate;

        private float _radius;

        private float _life;

        private bool _destroyOnHit;

        public bool isFired;

        private Job lifeJob;
        private List<SkillBehaviour> _behaviours;

        public List<SkillBehaviour> Behaviours
        {
            get
            {
                return _behaviours;
            }
            set
            {
                _behaviours = value;
            }
        }

        public Rigidbody rigid
        {
            get
            {
                if (_rigid == null)
                {
                    _rigid = GetComponent<Rigidbody>();
                }
                return _rigid;
            }
        }

        public float Life
        {
            get
            {
                return _life;
            }
            set
            {
                _life = value;
            }
        }

        public bool IsDestroyOnHit
        {
            get
            {
                return _destroyOnHit;
            }
            set
            {
                _destroyOnHit = value;
            }
        }

        /// <summary>
        /// Fetches the collider once and marks it as a trigger so contacts arrive in
        /// OnTriggerEnter. When no collider exists, it adds one sized to the current radius.
        /// </summary>
        public SphereCollider sphereCollider
        {
            get
            {
                if (_sphereCollider == null)
                {
                    _sphereCollider = GetComponent<SphereCollider>();
                    if (_sphereCollider == null)
                    {
                        _sphereCollider = gameObject.AddComponent<SphereCollider>();
                        _sphereCollider.radius = radius;
                    }
                    _sphereCollider.isTrigger = true;
                }
                return _sphereCollider;
            }
        }

        public float radius
        {
            get
            {
                return _radius;
            }
            set
            {
                // The collider is only touched on a real change, so assigning 0 to a fresh
                // projectile creates no collider.
                if (_radius != value)
                {
                    sphereCollider.radius = value;
                    _radius = value;
                }
            }
        }

        private void Update()
        {
            if(isFired)
            {
                // With vecAccelerate (0,0,2) and a 0.5 second frame, the velocity gains 1 unit
                // along the current forward direction.
                vecSpeed += transform.TransformDirection(vecAccelerate * Time.deltaTime);
                // For example, with speedMax 10 a velocity of magnitude 12 is scaled back to 10,
                // keeping its direction.
                if (speedMax > 0 && vecSpeed.magnitude > speedMax)
                {
                    vecSpeed = vecSpeed.normalized * speedMax;
                }

                transform.position = transform.position + (vecSpeed * Time.deltaTime);
            }
        }

        public void Fire()
        {
            isFired = true;
            // This replaces any earlier velocity, so a refired projectile restarts at speed along
            // its present facing.
            vecSpeed = transform.forward * speed;

            if (Behaviours != null)
            {
                foreach (var skill in Behaviours)
                {
                    if(skill.Timing == SkillTiming.ProjectileFire)
                    {
                        skill.Perform();
                    }
                }
            }

            // With Life zero or less no timer starts, and the projectile ends only through a
            // destroying hit or a direct Release call.
            if (Life > 0)
            {
                if (lifeJob != null)
                {
                    lifeJob.KillJob();
                }
                lifeJob = Job.Make(LifeJob());
            }
        }

        private IEnumerator LifeJob()
        {
            yield return new WaitForSeconds(Life);
            // The handle is cleared first so DestroySelf does not kill the job that is calling it.
            lifeJob = null;
            DestroySelf();
        }

        private void OnTriggerEnter(Collider other)
        {
            if (!isFired)
            {
                return;
            }
            Actor hitActor = other.gameObject.GetComponent<Actor>();
            if (hitActor == null)
            {
                return;
            }
            if (hitActor.Chara is Pet)
            {
                return;
            }
            if (ParentSkill == null)
            {
                Debug.LogError("Skill lost parent!");
                return;
            }

            bool valid = false;

            if (ParentSkill.Caster == null || hitActor.Chara == null)
            {
                return;
            }
            // Hostile needs a different alignment, Friendly needs the same alignment but not the
            // caster, and Neutral accepts anyone but the caster. Any other SkillAlignment leaves
            // valid false.
            if (ParentSkill.SkillAlignment == SkillAlignment.Hostile)
            {
                if (ParentSkill.Caster.ActorAlignment != hitActor.Chara.ActorAlignment)
                {
                    valid = true;
                }
            }
            else if (ParentSkill.SkillAlignment == SkillAlignment.Friendly)
            {
                if (ParentSkill.Caster.ActorAlignment == hitActor.Chara.ActorAlignment &&
                    ParentSkill.Caster != hitActor.Chara)
                {
                    valid = true;
                }
            }
            else if (ParentSkill.SkillAlignment == SkillAlignment.Neutral)
            {
                if (ParentSkill.Caster != hitActor.Chara)
                {
                    valid = true;
                }
            }

            if (valid)
            {
                if (Behaviours != null)
                {
                    foreach (var skill in Behaviours)
                    {
                        if (skill.Timing == SkillTiming.ProjectileHit)
                        {
                            skill.ParentTransform = transform;
                            skill.Perform();
                        }
                    }
                }

                // The result is built only when someone subscribes. It holds the struck character,
                // with the projectile's position as the source point, and stays on ParentSkill
                // only while the event call runs.
                if (OnProjectileHit != null)
                {
                    var result = new SkillBehaviourResult();
                    result.AddTarget(hitActor.Chara, transform.position);
                    ParentSkill.AddResult(result);
                    OnProjectileHit(this, new BehaviourCheckResultArgs(result));
                    ParentSkill.RemoveResult(result);
                }
                if (IsDestroyOnHit)
                {
                    DestroySelf();
                }
            }
        }

        public void ClearEvents()
        {
            OnProjectileHit = null;
            OnProjectileDestroy = null;
        }

        public event System.EventHandler<BehaviourCheckResultArgs> OnProjectileHit;

        public event System.EventHandler OnProjectileDestroy;

        private void DestroySelf()
        {
            if (Behaviours != null)
            {
                foreach (var skill in Behaviours)
                {
                    if (skill.Timing == SkillTiming.Ending)
                    {
                        skill.ParentTransform = transform;
                        skill.Perform();
                    }
                }
            }

            if (lifeJob != null)
            {
                lifeJob.KillJob();
                lifeJob = null;
            }

            // This is cleared before the delayed release so the projectile neither moves nor hits
            // during its last 0.2 seconds.
            isFired = false;

            if (ParentSkill != null)
            {
                ParentSkill.UnBindProjectileHitEvent(this);
            }

            Job.Make(ExplodeJob());
        }

        private IEnumerator ExplodeJob()
        {
            MeshRenderer mesh = GetComponentInChildren<MeshRenderer>();
            ParticleSystem particle = GetComponentInChildren<ParticleSystem>();

            float destroyTime = 0.2f;
            if (particle != null)
            {
                // A looping particle system is stopped so it does not keep emitting through the
                // delay; a non-looping one runs on.
                if(particle.main.loop)
                {
                    particle.Stop();
                }
            }

            yield return new WaitForSeconds(destroyTime);
            Release();
        }

        public void Release()
        {
            // Returns the object to the pool before raising OnProjectileDestroy with null
            // arguments, then clears subscribers so the reused object starts with none.
            ObjectPool.ReturnObjectToPool(gameObject);

            if (OnProjectileDestroy != null)
            {
                OnProjectileDestroy(this, null);
            }
            ClearEvents();
        }
    }
}
