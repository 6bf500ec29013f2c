/*
 * Drives a character's combat AI: finding enemies and friends, choosing a target and a skill,
 * chasing, attacking and idle patrolling. It mirrors its state flags into bool parameters of the
 * inherited animator. UpdatePatrol, UpdateChase and UpdateAttack each first pass CanUpdate, then
 * rescan through SearchTargetAndSkill, and then act on Target and SkillToCast. That rescan calls
 * SearchTarget to rebuild Enemies and Friends, and SelectSkillToCast to set SkillToCast. Setters
 * such as SeeEnemy and EnemyInRange have side effects (cancelling a rest, firing the see-enemy
 * event, stopping navigation), so the order of assignments matters. Run and Stop reset the
 * animator and the flags around a session.
 */
using System;
using UnityEngine;
using GameSystem;
using GameSystem.SkillSystem;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using Utility.JobSystem;


namespace AISystem
{
    /// <summary>
    /// 标准的AI逻辑类
    /// </summary>
    public class AI_Normal : AIBase
    {
        private bool _canMove = false;
        private bool _canAttack = false;
        private bool _isAlive = false;
        private bool _enemyInRange = false;
        private bool _seeEnemy = false;
        /// <summary>
        /// Auto-casting starts on. When it is off, SelectSkillToCast considers only the default
        /// skill.
        /// </summary>
        private bool _autoCastSkill = true;
        /// <summary>
        /// Skill chosen for Target by SelectSkillToCast. UpdateAttack clears it after a cast, and
        /// ResetTarget clears it too. While it is set, IsTargetValid also rejects characters its
        /// alignment check fails.
        /// </summary>
        private Skill _skillToCast = null;
        private List<Character> _enemies = null;
        private List<Character> _friends = null;
        private Vector3 _moveTargetPosition = Vector3.zero;
        /// <summary>
        /// Non-null while a rest started by DoPatrol is pending. RestJob clears it when the wait
        /// ends, and SeeEnemy turning true kills it early.
        /// </summary>
        private Utility.JobSystem.Job restJob = null;
        
        /// <summary>
        /// Created on first read. The setter lets SearchEnemy swap in a copy sorted by distance.
        /// </summary>
        public List<Character> Enemies
        {
            get
            {
                if (_enemies == null)
                {
                    _enemies = new List<Character>();
                }

                return _enemies;
            }
            set
            {
                _enemies = value;
            }
        }

        /// <summary>
        /// Created on first read. SearchTarget refills it on every scan, with this character first.
        /// </summary>
        public List<Character> Friends
        {
            get
            {
                if (_friends == null)
                {
                    _friends = new List<Character>();
                }
                
                return _friends;
            }
            set
            {
                _friends = value;
            }
        }

        public event EventHandler<AutoCastSkillChangeEventArgs> OnAutoCastSkillChange;

        public bool IsAlive
        {
            get
            {
                return _isAlive;
            }
            set
            {
                _isAlive = value;
                
                // Unlike the other flags, this only checks for a non-null animator, not whether it
                // is active and enabled.
                if (animator != null)
                {
                    animator.SetBool("IsAlive", _isAlive);
                }
            }
        }

        public bool IsResting
        {
            get
            {
                if (restJob != null)
                {
                    return true;
                }

                return false;
            }
        }

        public bool CanMove
        {
            get
            {
                return _canMove;
            }
            set
            {
                _canMove = value;
                
                if (animator != null && animator.isActiveAndEnabled)
                {
                    animator.SetBool("CanMove", _canMove);
                }
            }
        }

        public bool CanAttack
        {
            get
            {
                return _canAttack;
            }
            set
            {
                _canAttack = value;
                
                if (animator != null && animator.isActiveAndEnabled)
                {
                    animator.SetBool("CanAttack", _canAttack);
                }
            }
        }

        public bool EnemyInRange
        {
            get
            {
                return _enemyInRange;
            }
            set
            {
                // Acts only on a change. On either transition it also stops the owner's navigation
                // agent, so both entering and leaving attack range halt movement.
                if (_enemyInRange != value)
                {
                    _enemyInRange = value;
                    
                    if (animator != null && animator.isActiveAndEnabled)
                    {
                        animator.SetBool("EnemyInRange", value);
                    }

                    ParentChara.OwnerActor.aiNaviAgent.Stop(null, false);
                }
            }
        }

        public bool SeeEnemy
        {
            get
            {
                return _seeEnemy;
            }
            set
            {
                // Acts only on a change. Turning true kills any pending rest, so IsResting turns
                // false at once, and then fires TriggerSeeEnemyEvent. Turning false only updates
                // the animator.
                if (_seeEnemy != value)
                {
                    _seeEnemy = value;
                    
                    if (animator != null && animator.isActiveAndEnabled)
                    {
                        animator.SetBool("SeeEnemy", value);
                    }

                    if (value == true)
                    {
                        if (restJob != null)
                        {
                            restJob.KillJob();
                            restJob = null;
                        }

                        TriggerSeeEnemyEvent();
                    }
                }
            }
        }

        public bool AutoCastSkill
        {
            get
            {
                return _autoCastSkill;
            }
            set
            {
                // Raises OnAutoCastSkillChange only when the value actually changes, passing the
                // new value.
                if (_autoCastSkill != value)
                {
                    _autoCastSkill = value;
                    
                    if (OnAutoCastSkillChange != null)
                    {
                        OnAutoCastSkillChange(this, new AutoCastSkillChangeEventArgs(value));
                    }
                }
            }
        }

        public Skill SkillToCast
        {
            get
            {
                return _skillToCast;
            }
            set
            {
                _skillToCast = value;
            }
        }

        public Vector3 MoveTargetPosition
        {
            get
            {
                return _moveTargetPosition;
            }
            set
            {
                _moveTargetPosition = value;
            }
        }

        /// <summary>
        /// These fields are set directly rather than through their setters, so the animator is not
        /// told until a setter runs.
        /// </summary>
        public AI_Normal()
        {
            _canAttack = true;
            _canMove = true;
            _isAlive = true;
        }

        /// <summary>
        /// Drops every subscriber of OnAutoCastSkillChange at once.
        /// </summary>
        public void ClearCallbacks()
        {
            OnAutoCastSkillChange = null;
        }

        public override void Run()
        {
            base.Run();
            
            // Everything below is skipped until the animator is initialized. Rebind returns the
            // animator to its default state before IsRunning is set and the target and flags are
            // cleared. The flag setters act only on a change, so EnemyInRange going from true to
            // false here also stops the navigation agent.
            if (animator != null && animator.isInitialized)
            {
                animator.enabled = true;
                animator.Rebind();
                animator.SetBool("IsRunning", true);
                Target = null;
                SeeEnemy = false;
                EnemyInRange = false;
            }
        }

        public override void Stop()
        {
            base.Stop();
            
            // Target and the flags are cleared while the animator is still enabled. The flag
            // setters write to the animator only when it is active and enabled, so disabling it
            // first would leave its bools stale.
            if (animator && animator.isInitialized)
            {
                Target = null;
                SeeEnemy = false;
                EnemyInRange = false;
                animator.SetBool("IsRunning", false);
                animator.Stop();
                animator.enabled = false;
            }
        }

        /// <summary>
        /// Sets the animator's IsActing bool, which StopAction clears; neither method touches
        /// Target or SkillToCast.
        /// </summary>
        public override void DoAction()
        {
            if (animator != null && animator.isActiveAndEnabled)
            {
                animator.SetBool("IsActing", true);
            }
        }
        
        public override void StopAction()
        {
            if (animator != null && animator.isActiveAndEnabled)
            {
                animator.SetBool("IsActing", false);
            }
        }

        public override void Reset()
        {
            if (animator != null)
            {
                animator.Rebind();
            }
        }

        /// <summary>
        /// 检查是否能Update
        /// </summary>
        /// <returns></returns>
        public virtual bool CanUpdate()
        {
            if (animator.enabled == false)
            {
                return false;
            }

            if (GameRoot.Instance.CurrentGameMode != null && GameRoot.Instance.CurrentGameMode.GamePaused == true)
            {
                return false;
            }

            if (ParentChara.IsDead())
            {
                return false;
            }
            
            if (ParentChara.CurrentSkill != null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 每轮固定调用
        /// </summary>
        public virtual void UpdatePatrol()
        {
            if (CanUpdate() == false)
            {
                return;
            }
            
            // Friends always contains this character, so SkillToCast can be set by a skill usable
            // on itself even when no enemy is near. That also leads into the branch below.
            SearchTargetAndSkill();
            
            // A chosen skill ends patrolling and sets SeeEnemy; otherwise only non-player
            // characters keep patrolling.
            if (SkillToCast != null)
            {
                ParentChara.AINaviAgent.StopPatrol();
                SeeEnemy = true;
            }
            else if (!(ParentChara is Player))
            {
                DoPatrol();
            }
        }

        public virtual void UpdateChase()
        {
            if (CanUpdate() == false)
            {
                return;
            }
            
            SearchTargetAndSkill();
            
            if (IsTargetValid(Target) == true)
            {
                // Movement decisions are skipped while the agent is missing or is already moving
                // around the target (gotoAround).
                if (ParentChara.AINaviAgent != null && ParentChara.AINaviAgent.gotoAround == false)
                {
                    // In range: if nearby characters crowd this one, it tries to reposition around
                    // the target. EnemyInRange is set only when no repositioning starts, either
                    // because none is needed or because SetTargetAround returned false.
                    if (IsTargetInAttackRange(Target))
                    {
                        if (NeedAdjustPosition())
                        {
                            if (ParentChara.AINaviAgent.SetTargetAround(Target.OwnerActor) == false)
                            {
                                EnemyInRange = true;
                            }
                        }
                        else
                        {
                            EnemyInRange = true;
                        }
                    }
                    else
                    {
                        // Out of range: PickTarget runs first. A move order is then re-issued only
                        // when Target differs from before that call or the agent has reached its
                        // destination, so an ongoing path is not restarted on every update.
                        Character prevTarget = Target;
                        PickTarget();
                        
                        if (Target != null)
                        {
                            if (prevTarget != Target || ParentChara.AINaviAgent.HasReachedDestination())
                            {
                                // This is an exact type test: only a Pet itself, not a subclass,
                                // uses SetTargetBack, and every other character moves with
                                // SetTarget.
                                if (ParentChara.GetType().Equals(typeof(Pet)))
                                {
                                    ParentChara.AINaviAgent.SetTargetBack(Target.OwnerActor.transform);
                                }
                                else
                                {
                                    ParentChara.AINaviAgent.SetTarget(Target.OwnerActor.transform);
                                }
                            }
                        }
                        else
                        {
                            Target = null;
                            SeeEnemy = false;
                        }
                        
                    }
                }
                
                // An agent that has left the nav mesh is restarted.
                if (IsSelfValid() == false)
                {
                    ParentChara.AINaviAgent.ResetAndStart();
                }
            }
            else
            {
                Target = null;
                SeeEnemy = false;
            }
        }

        public virtual void UpdateAttack()
        {
            if (CanUpdate() == false)
            {
                return;
            }
            
            // Off the nav mesh, the AI drops out of attacking by clearing SeeEnemy.
            if (IsSelfValid() == false)
            {
                SeeEnemy = false;
                return;
            }
            
            // A lost target triggers a full rescan. If that finds nothing, the AI leaves the
            // seeing-enemy state.
            if (IsTargetValid(Target) == false)
            {
                Target = null;
                
                SearchTargetAndSkill();

                if (Target == null)
                {
                    SeeEnemy = false;
                    return;
                }
            }

            // With no skill, or only the default one, the scan is repeated with the current Target
            // as the preferred target, so a non-default skill usable on it gets picked. This call
            // can also change Target.
            if (SkillToCast == null || SkillToCast == ParentChara.SkillMgr.DefaultSkill)
            {
                SearchTargetAndSkill(Target);
            }

            if (IsTargetInAttackRange(Target))
            {
                InBattle = true;
                
                // Casts only when no skill is in progress and the stored skill passes alignment,
                // conditions, AI and cast-range checks. The cast uses a Clone given this caster
                // and target, and SkillToCast is cleared so the next pass chooses again.
                if (ParentChara.CurrentSkill == null && SkillToCast != null)
                {
                    SkillToCast.CastTarget = Target;
                    
                    if (SkillToCast.CheckAlignment(Target) &&
                        SkillToCast.CheckConditions() &&
                        SkillToCast.CheckAI() &&
                        SkillToCast.CheckCastRange())
                    {
                        Skill skill = SkillToCast.Clone();
                        
                        skill.Caster = ParentChara;
                        skill.CastTarget = Target;
                        skill.Cast(ParentChara, Target);

                        SkillToCast = null;
                    }
                }
            }
            else
            {
                // Leaving range also stops the navigation agent through the EnemyInRange setter.
                EnemyInRange = false;
            }
        }

        /// <summary>
        /// Adds clearing of SkillToCast and both flags to the base reset. The flag setters fire
        /// their side effects only if the values were true.
        /// </summary>
        public override void ResetTarget()
        {
            base.ResetTarget();

            SkillToCast = null;
            EnemyInRange = false;
            SeeEnemy = false;
        }

        /// <summary>
        /// Asks ActorManager for the closest target for the current skill. When both the target and
        /// the skill exist, it updates only SkillToCast.CastTarget; Target itself is not assigned
        /// here.
        /// </summary>
        public virtual void PickTarget()
        {
            Character target = ActorManager.Instance.GetClosestTarget(ParentChara, SkillToCast);

            if (target != null && SkillToCast != null)
            {
                SkillToCast.CastTarget = target;
            }
        }

        public virtual void DoPatrol()
        {
            if (ParentChara.IsDead())
            {
                return;
            }
            
            // Patrols only when no enemy is seen, an agent exists and the agent is standing still.
            if (!SeeEnemy && ParentChara.OwnerActor.aiNaviAgent != null)
            {
                // Drawn on every call, but used only for characters with a Master.
                float p = UnityEngine.Random.Range(0f, 1f);

                if (!ParentChara.OwnerActor.aiNaviAgent.IsMoving())
                {
                    float dist = ParentChara.OwnerActor.GetDistanceFromSource();

                    if (IsResting == true)
                    {
                        return;
                    }

                    // A character with a Master rests 3 seconds with probability 0.8 per idle
                    // check and otherwise advances the patrol. A character without a Master always
                    // advances. For example, p = 0.5 with a Master starts a rest, and IsResting
                    // then blocks patrol until RestJob ends.
                    if (ParentChara.Master != null &&
                        p < 0.8f)
                    {
                        restJob = Job.Make(RestJob(3f));
                    }
                    else
                    {
                        ParentChara.OwnerActor.aiNaviAgent.UpdatePatrol();
                    }
                }
            }
        }

        /// <summary>
        /// 根据对象选择最合适的技能
        /// </summary>
        /// <param name="target"></param>
        public bool SelectSkillToCast(Character target)
        {
            // The two early returns leave SkillToCast as it was; from here on it is cleared and
            // rebuilt.
            if (target == null)
            {
                return false;
            }

            if (ParentChara.CurrentSkill != null)
            {
                return false;
            }

            SkillToCast = null;

            if (AutoCastSkill)
            {
                EquipableSkillBag activeBag = ParentChara.SkillMgr.activeEquipBag;
                
                // Slots are numbered from 1, so index i asks for slot i + 1. The first skill that
                // passes wins, so slot order sets the priority.
                for (int i = 0; i < activeBag.SkillMax; i++)
                {
                    Skill skill = activeBag.GetSkillBySlot(i + 1);
                    
                    if (skill == null)
                    {
                        continue;
                    }
                    // The default skill is skipped here and only tried as the fallback below;
                    // skills without behaviours are skipped too.
                    if (ParentChara.SkillMgr.DefaultSkill != null && skill.Id == ParentChara.SkillMgr.DefaultSkill.Id)
                    {
                        continue;
                    }
                    if (skill.SkillBehaviours.Count == 0)
                    {
                        continue;
                    }

                    // skillClone refers to the bag's own Skill, or its RuneSkill when one is set,
                    // so Caster and CastTarget are written onto that object itself.
                    Skill skillClone = skill;
                    
                    if (skillClone.RuneSkill != null)
                    {
                        skillClone = skillClone.RuneSkill;
                    }
                    
                    skillClone.Caster = ParentChara;
                    skillClone.CastTarget = target;

                    if (skillClone.CheckAlignment(target) &&
                        skillClone.CheckConditions() &&
                        skillClone.CheckAI())
                    {
                        SkillToCast = skillClone;
                        return true;
                    }
                    else
                    {
                        SkillToCast = null;
                    }
                }
            }

            // Fallback: the default skill is accepted with only alignment and conditions checked,
            // not CheckAI. Cast range is not checked in this method; UpdateAttack checks it before
            // casting.
            if (SkillToCast == null)
            {
                Skill skillClone = ParentChara.SkillMgr.DefaultSkill;

                if (skillClone == null)
                {
                    return false;
                }
                
                skillClone.Caster = ParentChara;
                skillClone.CastTarget = target;
                
                if (skillClone.CheckAlignment(target) && skillClone.CheckConditions())
                {
                    SkillToCast = skillClone;
                }
                else
                {
                    SkillToCast = null;
                }
            }

            if (SkillToCast != null)
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Clearing restJob when the wait ends is what makes IsResting false again.
        /// </summary>
        private IEnumerator RestJob(float time)
        {
            yield return new WaitForSeconds(time);

            restJob = null;
        }

        /// <summary>
        /// 根据AI配置选择对弈目标及要施放的技能
        /// </summary>
        /// <param name="preferTarget">优先目标</param>
        public virtual void SearchTargetAndSkill(Character preferTarget = null)
        {
            // 先检测最大范围内对于自己的目标
            SearchTarget();

            // A valid taunt source overrides any other choice of Target, and SkillToCast is left
            // as it was.
            TauntState taunt = ParentChara.CharaStates.GetState(CharacterStateType.Taunt) as TauntState;
            
            if (taunt != null && IsTargetValid(taunt.SourceChara))
            {
                Target = taunt.SourceChara;
            }
            else
            {
                // Friends are tried first and include this character, so a skill usable on itself
                // or an ally takes priority over attacking. The first friend in list order with a
                // usable skill becomes Target.
                if (Friends.Count > 0)
                {
                    foreach (var character in Friends)
                    {
                        if (SelectSkillToCast(character))
                        {
                            Target = character;
                            return;
                        }
                    }
                }
                
                if (Enemies.Count > 0)
                {
                    // A preferred target with a usable skill is taken without comparing distances.
                    // Passing null simply returns false.
                    if (SelectSkillToCast(preferTarget))
                    {
                        Target = preferTarget;
                    }
                    else
                    {
                        // 先找最近的位置
                        float closestDist = 99999f;
                        float distance = 0f;

                        // Each SelectSkillToCast call overwrites SkillToCast, so after the loop it
                        // holds the last enemy's result, not the closest one's. Example: A at 5 m
                        // is usable and B at 3 m is not, in that order. Target becomes A,
                        // SkillToCast ends null from B, and the call below reselects for A.
                        foreach (var character in Enemies)
                        {
                            if (character == preferTarget)
                            {
                                continue;
                            }
                            //检查是否选出了技能
                            if (SelectSkillToCast(character))
                            {
                                //计算目标距离
                                distance = Vector3.Distance(character.OwnerActor.transform.position,
                                    ParentChara.OwnerActor.transform.position);

                                if (distance < closestDist)
                                {
                                    //重新设置距离以及目标
                                    closestDist = distance;
                                    Target = character;
                                }
                            }
                        }

                        // True only if some enemy got a skill; otherwise Target is left unchanged.
                        if (closestDist < 99999f)
                        {
                            SelectSkillToCast(Target);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 检测追击范围内的目标
        /// </summary>
        public virtual void SearchTarget()
        {
            // Falls back to 10000 when the character has no SightRange stat.
            float chaseRange = 10000;
            
            ActorStat sightRange = ParentChara.Stats.GetStat<ActorStat>(ActorStatType.SightRange);
            
            if (sightRange != null)
            {
                chaseRange = sightRange.StatValue;
            }

            List<Character> characters =
                ActorManager.Instance.CheckSphereCharacter(ParentChara,
                    ParentChara.OwnerActor.transform.position,
                    chaseRange);

            // Both lists are rebuilt on every scan, and Friends always starts with this character.
            // Characters rejected by IsTargetValid end up in neither list, and that check also
            // depends on the current SkillToCast's alignment.
            Enemies.Clear();
            Friends.Clear();
            Friends.Add(ParentChara);
            
            foreach (var character in characters)
            {
                if (IsTargetValid(character) == false)
                {
                    continue;
                }
                
                // A character with the same alignment counts as a friend; any other alignment
                // counts as an enemy.
                if (character.ActorAlignment == ParentChara.ActorAlignment)
                {
                    Friends.Add(character);
                }
                else
                {
                    Enemies.Add(character);
                }
            }
        }

        /// <summary>
        /// 检测目标范围内的目标
        /// </summary>
        public virtual void SearchEnemy(float searchRange = 0f)
        {
            float chaseRange = 10000;
            ActorStat sightRange = ParentChara.Stats.GetStat<ActorStat>(ActorStatType.SightRange);

            if (sightRange != null)
            {
                chaseRange = sightRange.StatValue;
            }

            // A searchRange above 0.1 replaces the sight range. For example, 0 keeps the
            // SightRange value, while 5 searches 5 units.
            if (searchRange > 0.1f)
            {
                chaseRange = searchRange;
            }
            
            List<Character> characters =
                ActorManager.Instance.CheckSphereCharacter(ParentChara,
                    ParentChara.OwnerActor.transform.position,
                    chaseRange);

            Enemies.Clear();
            
            foreach (var character in characters)
            {
                if (character == ParentChara)
                {
                    continue;
                }
                if (character.ActorAlignment == ParentChara.ActorAlignment)
                {
                    continue;
                }
                if (IsTargetValid(character) == false)
                {
                    continue;
                }
                
                Enemies.Add(character);
            }

            // Enemies is replaced by a copy sorted by distance, nearest first, so Target becomes
            // the closest enemy, and seeing one also stops patrol. When none is found, Target
            // keeps its previous value.
            if (Enemies.Count > 0)
            {
                if (Enemies.Count > 1)
                {
                    Enemies = Enemies.OrderBy(x =>
                            Vector3.Distance(ParentChara.OwnerActor.transform.position,
                                x.OwnerActor.transform.position))
                        .ToList();
                }

                Target = Enemies[0];
                SeeEnemy = true;
                
                ParentChara.OwnerActor.aiNaviAgent.StopPatrol();
            }
            else
            {
                SeeEnemy = false;
            }
        }

        /// <summary>
        /// 验证目标是否有效，即是否可以成为攻击的目标
        /// </summary>
        /// <param name="target"></param>
        private bool IsTargetValid(Character target)
        {
            if (target == null)
            {
                return false;
            }

            if (target.OwnerActor == null)
            {
                return false;
            }
            
            if (target.OwnerActor.gameObject.activeSelf == false)
            {
                return false;
            }
            
            if (target.IsDead())
            {
                return false;
            }

            // While a skill is chosen, characters that fail its alignment check are invalid.
            if (SkillToCast != null && SkillToCast.CheckAlignment(target) == false)
            {
                return false;
            }
            
            // Pets are never valid, so they enter neither Enemies nor Friends.
            if (target is Pet)
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// 自己是否存在问题
        /// </summary>
        private bool IsSelfValid()
        {
            // Reports only whether the navigation agent is on the nav mesh.
            if (ParentChara.OwnerActor.aiNaviAgent.IsOnNavMesh() == false)
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// 对象是否在技能攻击射程范围内
        /// </summary>
        /// <param name="target"></param>
        private bool IsTargetInAttackRange(Character target)
        {
            // The range starts from AttackRange, is replaced by the skill's CastRange when a skill
            // is chosen, and becomes Skill.MeleeRange for values of 0 or below. Both radii are
            // then added. Example: range 2 and radii of 0.5 each put the target in range while the
            // centre distance is under 3.
            float attackRange = ParentChara.AttackRange;

            if (SkillToCast != null)
            {
                attackRange = SkillToCast.CastRange;
            }
            if (attackRange <= 0f)
            {
                attackRange = Skill.MeleeRange;
            }

            float distance = Vector3.Distance(target.OwnerActor.transform.position,
                    ParentChara.OwnerActor.transform.position);

            if (distance < (attackRange + ParentChara.Radius + target.Radius))
            {
                return true;
            }

            return false;
        }

        public virtual bool NeedAdjustPosition()
        {
            // No adjustment is attempted when the navigation agent is unused and obstacle
            // generation is on. Players never adjust.
            if (!AINaviationAgent.useNavMeshAgent &&
                AINaviationAgent.generateObstacle)
            {
                return false;
            }
            
            if (ParentChara.GetType().Equals(typeof(Player)))
            {
                return false;
            }
            
            bool needAdjustment = false;
            
            //检测自己的位置是否太近，需要微调
            List<Character> friendList = ActorManager.Instance.CheckSphereCharacter(
                ParentChara, ParentChara.OwnerActor.transform.position, ParentChara.OwnerActor.aiNaviAgent.Radius * 2f);

            // Any character returned within twice the agent radius counts as crowding; this query
            // has no alignment filter, unlike the pet version.
            if (friendList.Count > 0)
            {
                needAdjustment = true;
            }

            return needAdjustment;
        }
        
        /// <summary>
        /// Stop runs after the base release, clearing the target and flags and disabling the
        /// animator.
        /// </summary>
        public override void Release()
        {
            base.Release();
            Stop();
        }
    }
}
