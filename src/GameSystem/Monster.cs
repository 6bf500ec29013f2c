/*
 * Runs a monster's life cycle on top of Character: an optional limited lifetime, death, a delayed
 * removal with particle and sound, and a timer that adds fury buffs for bosses. Three Job
 * coroutines carry this timing. Each is killed before it is replaced, and Recycle kills all three,
 * so a pooled instance starts with no leftover timers. A normal death runs Die and then RemoveJob,
 * which deactivates the monster and hands it to ActorManager. An instant removal returns the game
 * object to the pool at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameSystem.SkillSystem;
using Object = UnityEngine.Object;

using Utility;
using Utility.JobSystem;

namespace GameSystem
{
    public class Monster : Character
    { 
        int                     _bossId;
        int                     _monsterId;
        RaceType                _monsterType;
        int                     _exp;
        int                     _gold;
        float                   _life;
        Job                     _lifeJob;
        Job                     battleTimerJob;
        Job                     removeJob;


        public Monster()
            : base()
        {
            UID = GetAutoIncreasedID();
        }

        public Monster(CharacterAsset asset)
            : base(asset)
        {
            UID = GetAutoIncreasedID();
        }

        public float    Life
        {
            get { return _life; }
            // Only positive values are taken; 0 or less leaves the old lifetime and its running
            // countdown untouched. Each accepted value restarts the countdown from now. Setting 5
            // and then 3 two seconds later makes the monster die at 5 seconds.
            set
            {
                if (value > 0.0f)
                {
                    _life = value;
                    if (LifeJobInst != null)
                    {
                        LifeJobInst.KillJob();
                    }
                    LifeJobInst = Job.Make(LifeJob());
                }
            }
        }

        public int      BossId
        {
            get { return _bossId; }
            set { _bossId = value; }
        }

        public int      MonsterId
        {
            get { return _monsterId; }
            set { _monsterId = value; }
        }

        public int      LootExp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        public int      LootGold
        {
            get { return _gold; }
            set { _gold = value; }
        }

        public Job      LifeJobInst
        {
            get { return _lifeJob; }
            set { _lifeJob = value; }
        }

		public RaceType MonsterType
		{
			get { return _monsterType; }
			set { _monsterType = value; }
		}
        /// <summary>
        /// Waits one frame, then reads Life for the wait. It ends with a normal, not instant,
        /// death, which in turn schedules RemoveJob.
        /// </summary>
        IEnumerator     LifeJob()
        {
            yield return null;

            yield return new UnityEngine.WaitForSeconds(Life);

            Die(null, false);

            LifeJobInst = null;
        }

        public override void
                        ApplyDamage(Damage dmg)
        {
            base.ApplyDamage(dmg);
            OwnerActor.PlayHitEffect(dmg);
        }

        /// <summary>
        /// After base.Die the fury timer stops. With instantRemove, the object goes straight back
        /// to the pool and skips RemoveJob's particle, Deactive and RemoveMonster steps. Otherwise
        /// any pending removal is restarted.
        /// </summary>
        public override void
                        Die(Damage damage, bool instantRemove)
        {
            GameDebug.BeginSample("Monster.Die");

            base.Die(damage, instantRemove);

            if (battleTimerJob != null)
            {
                battleTimerJob.KillJob();
                battleTimerJob = null;
            }

            if (instantRemove)
            {
                ObjectPool.ReturnObjectToPool(OwnerActor.gameObject);
                IsDeleted = true;
            }
            else
            {
                if (removeJob != null)
                {
                    removeJob.KillJob();
                }
                removeJob = Job.Make(RemoveJob());
            }

            GameDebug.EndSample();
        }

        public override void
                        Active()
        {
            // Navigation and combo start after base.Active. AI.Run comes last, after a default AI
            // has been set if none was assigned.
            base.Active();
            OwnerActor.aiNaviAgent.StartNavigation(this);
            combo.Init(this);

            if (AI == null)
            {
                SetAI("AI_MonsterNormal");
            }

            AI.Run();
        }

        public override void
                        Deactive()
        {
            // Navigation and AI are stopped before base.Deactive. Both checks allow deactivating a
            // monster whose actor or AI was never set up.
            if (OwnerActor != null && OwnerActor.aiNaviAgent != null)
            {
                OwnerActor.aiNaviAgent.Disable();
            }

            if (AI != null)
            {
                AI.Stop();
            }

            base.Deactive();
        }

        /// <summary>
        /// Takes DeathEffect from the pool, or a fixed fallback name when it is null; PreloadAssets
        /// makes the same choice. The particle faces the caster of the last damage only when every
        /// link of that chain is set. The sound reads OwnerActor.transform outside the null check,
        /// so OwnerActor must be set when this runs.
        /// </summary>
        public void     PlayDieParticle()
        {
            GameObject particle = null;
            if (DeathEffect != null)
                particle = ObjectPool.GetPooledObject(DeathEffect);
            else
                particle = ObjectPool.GetPooledObject("Fx_Skill_siwang");

            // play particle
            if (particle != null && OwnerActor != null)
            {
                particle.transform.position = OwnerActor.transform.position;
                if (LastApplyDamage != null && LastApplyDamage.SourceSkill != null &&
                    LastApplyDamage.SourceSkill.Caster != null &&
                    LastApplyDamage.SourceSkill.Caster.OwnerActor != null)
                {
                    particle.transform.LookAt(LastApplyDamage.SourceSkill.Caster.OwnerActor.transform);
                }
                ParticleHandler.Play(particle, true);
            }

            AudioManager.Instance.PlayUniversalEventByEnum(UniversalFmodEventEnum.UNIVERSAL_FMODEVENT_MONSTER_DEAD, OwnerActor.transform.position);
        }

        /// <summary>
        /// Bosses (BossId &gt; 0) wait 1.0 through WaitForRealSeconds, and other monsters wait 0.1
        /// seconds of scaled time. Deactive runs before RemoveMonster, so navigation and AI stop
        /// before the monster leaves ActorManager.
        /// </summary>
        IEnumerator     RemoveJob()
        {
            if (BossId > 0)
            {
                yield return new WaitForRealSeconds(1.0f);
            }
            else
            {
                yield return new UnityEngine.WaitForSeconds(0.1f);
            }

            PlayDieParticle();
            OwnerActor.PlayDieEffect();
            
            Deactive();

            // return to pool and remove
            ActorManager.Instance.RemoveMonster(this);

            removeJob = null;
        }

        /// <summary>
        /// A config is taken when caster_id equals MonsterId or is 0, so 0 marks a config shared by
        /// every monster of the chosen caster type. A normal monster with MonsterId 12 takes
        /// caster-type-3 configs with id 12 or 0 and none of type 4.
        /// </summary>
        public override void    InitConversation()
        {
            base.InitConversation();
            Dictionary<int, balloon_config>.ValueCollection cfgs = PrototypeStorage.Instance.dict_balloon_config.Values;
            foreach (balloon_config cfg in cfgs)
            {
                // boss is 4
                int _type = 3;
                if (BossId > 0)
                {
                    _type = 4;
                }
                if (cfg.caster_type == _type)
                {
                    if (cfg.caster_id == MonsterId || cfg.caster_id == 0)
                    {
                        // add
                        ConversationMgr.AddConversationByPrototype(cfg);
                    }
                }
            }
        }

        /// <summary>
        /// Each call restarts the fury count from zero.
        /// </summary>
        public void    BossBattleBegin()
        {
            if (battleTimerJob != null)
            {
                battleTimerJob.KillJob();
            }
            battleTimerJob = Job.Make(BattleTimerJob());
        }

        /// <summary>
        /// Counts whole seconds of scaled time. From boss_fury_time on, it adds the buff whenever
        /// the count is a multiple of the interval; with 25 and 10, buffs come at 30, 40, 50 and so
        /// on. An interval of 0 makes the modulo NaN, so no buff is added. The loop ends only when
        /// the Job is killed by Die, Recycle or another BossBattleBegin. Without battle settings it
        /// ends at once.
        /// </summary>
        IEnumerator    BattleTimerJob()
        {
            float _seconds = 0.0f;
            if (PrototypeStorage.Instance.s_battle_setting == null)
                yield break;
            float _furyTime = PrototypeStorage.Instance.s_battle_setting.boss_fury_time;
            float _furyInterval = PrototypeStorage.Instance.s_battle_setting.boss_fury_buff_inverval;
            int _buffId = PrototypeStorage.Instance.s_battle_setting.boss_fury_buff;
            while (true)
            {
                yield return new UnityEngine.WaitForSeconds(1.0f);
                _seconds += 1.0f;
                if (_seconds >= _furyTime && (_seconds % _furyInterval == 0.0f))
                {
                    // create buff
                    Buff _buff = GameSystem.SkillSystem.SkillManager.CreateBuff(_buffId);
                    if (_buff != null)
                    {
                        Buffs.AddBuff(_buff);
                    }
                }
            }

        }

        /// <summary>
        /// BossId goes back to 0, so RemoveJob and InitConversation do not treat a reused instance
        /// as a boss.
        /// </summary>
        public override void    Recycle()
        {
            base.Recycle();
            if (removeJob != null)
            {
                removeJob.KillJob();
                removeJob = null;
            }
            if (LifeJobInst != null)
            {
                LifeJobInst.KillJob();
                LifeJobInst = null;
            }
            if (battleTimerJob != null)
            {
                battleTimerJob.KillJob();
                battleTimerJob = null;
            }
            BossId = 0;
        }

        /// <summary>
        /// Preloads three instances of whichever effect PlayDieParticle will take from the pool.
        /// </summary>
        public override void    PreloadAssets()
        {
            base.PreloadAssets();
            // preload the particle
            if (DeathEffect != null)
                ObjectPool.Preload(DeathEffect, 3);
            else
                ObjectPool.Preload("Fx_Skill_siwang", 3);
        }
    }

}
