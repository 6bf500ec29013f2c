/*
 * Summons a monster for the caster of its skill and plays an optional effect where the monster
 * appears. DoPerform calls SpawnActor, which creates the monster on the caster's side and places
 * it near the caster. SpawnActor then gives the monster AI, a level and stats derived from the
 * caster's, and starts it. DoPerform signals finish once SpawnActor returns. Settings load from
 * and save to a SkillBehaviourAsset.
 */
using UnityEngine;
using GameSystem;

namespace GameSystem.SkillSystem
{
    public class SummonActor : SkillBehaviour
    {
        private int _monsterId;
        private int _monsterLevel;

        public int MonsterId
        {
            get { return _monsterId; }
            set { _monsterId = value; }
        }

        public int MonsterLevel
        {
            get { return _monsterLevel; }
            set { _monsterLevel = value; }
        }

        GameObject _summonEffect;
        /// <summary>
        /// 召唤特效
        /// </summary>
        public GameObject SummonEffect
        {
            get { return _summonEffect; }
            set { _summonEffect = value; }
        }

        float _radius;
        float _life;

        public float Radius
        {
            get { return _radius; }
            set { _radius = value; }
        }
        public float Life
        {
            get { return _life; }
            set { _life = value; }
        }


        public override void DoPerform()
        {
            base.DoPerform();
            // The summon is always created as a non-boss.
            SpawnActor(MonsterId, false);
            TriggerBehaviourFinishEvent();
        }

        /// <summary>
        /// Slots match MakeAsset: ints 0 and 1 hold monster id and level, floats 0 and 1 hold
        /// radius and life, and prefab 0 holds the summon effect.
        /// </summary>
        public override void InitWithAsset(SkillBehaviourAsset asset)
        {
            base.InitWithAsset(asset);
            MonsterId = asset.GetParamInt(0);
            MonsterLevel = asset.GetParamInt(1);
            Radius = asset.GetParamFloat(0);
            Life = asset.GetParamFloat(1);
            SummonEffect = asset.GetParamPrefab(0);
        }

        public override SkillBehaviourAsset MakeAsset(SkillBehaviourAsset asset)
        {
            asset = base.MakeAsset(asset);
            asset.SetParamInt(0, MonsterId);
            asset.SetParamInt(1, MonsterLevel);
            asset.SetParamFloat(0, Radius);
            asset.SetParamFloat(1, Life);
            asset.SetParamPrefab(0, SummonEffect);

            return asset;
        }

        void SpawnActor(int monId, bool isBoss)
        {
            if (ParentSkill == null || ParentSkill.Caster == null)
            {
                return;
            }

            // The monster joins the caster's alignment; if creation fails, an error is logged and
            // nothing else happens.
            Actor actor = ActorManager.Instance.CreateMonster(monId, isBoss, ParentSkill.Caster.ActorAlignment);

            if (actor == null)
            {
                Debug.LogError("Spawn monster fail! Id=" + monId);
                return;
            }

            Monster monster = actor.Chara as Monster;

            // The caster becomes the master, and the master's type decides below which AI the
            // monster runs.
            monster.Master = ParentSkill.Caster;
            monster.Life = Life;

            // Navigation is stopped before the actor moves to a random point within Radius of the
            // caster, and restarts only after the stats are rebuilt.
            actor.aiNaviAgent.Stop(null, true);
            Vector3 position = ParentSkill.Caster.OwnerActor.GetRandomPositionAround(Radius);
            actor.transform.position = position;

            if (monster.Master is Player)
            {
                // A player's summon runs the pet AI; a summon of any other caster runs the normal
                // monster AI.
                monster.SetAI("AI_Pet");
            }
            else
            {
                monster.SetAI("AI_MonsterNormal");
            }

            // Level 0 means use the caster's level, taken afresh on each cast.
            int level = MonsterLevel;
            if (level == 0)
            {
                level = ParentSkill.Caster.Level.Level;
            }

            monster.Level.Level = level;
            // Stats are rebuilt from the caster's stats and tagged with the monster's id and the
            // caster. They are configured before the level is assigned.
            monster.Stats = new PetStats(ParentSkill.Caster.Stats);
            monster.Stats.Id = monster.Id;
            monster.Stats.Parent = ParentSkill.Caster;

            monster.Stats.ConfigurateStats();
            monster.Stats.CharacterLevel = level;

            actor.aiNaviAgent.ResetAndStart();

            // The actor is initialised before its AI starts running.
            actor.Init();
            monster.AI.Run();

            if (SummonEffect != null)
            {
                SpawnEffect(actor.transform.position, actor.transform.rotation, null);
            }
        }

        void SpawnEffect(Vector3 pos, Quaternion rot, Transform parent)
        {
            GameObject effectObj = null;

            if (SummonEffect != null)
            {
                // The effect comes from the pool, is placed and optionally parented, then played
                // and left to remove itself when its particles end.
                effectObj = ObjectPool.GetPooledObject(SummonEffect, 1);

            }

            if (effectObj != null)
            {
                effectObj.transform.position = pos;
                effectObj.transform.rotation = rot;

                if (parent != null)
                {
                    effectObj.transform.SetParent(parent);
                }

                ParticleHandler.Play(effectObj, true);

                ParticleHandler.AutoDestroyParticle(effectObj);
            }
        }

    }
}
