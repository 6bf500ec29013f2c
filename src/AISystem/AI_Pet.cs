/*
 * Makes a pet follow its master and fight alongside it. UpdatePatrol is replaced by UpdateFollow.
 * That method walks back toward the master when the pet is more than ReturnDistance away,
 * otherwise patrols in place, and then runs the inherited target and skill search. CanUpdate first
 * refreshes Master from the character's own Master and blocks every update while the master is
 * missing or dead. Chasing and attacking use the AI_Normal logic unchanged, except that crowding
 * is measured only against friendly characters.
 */
using GameSystem;
using UnityEngine;
using System.Collections.Generic;
using GameSystem.SkillSystem;


namespace AISystem
{
    /// <summary>
    /// 宠物的AI逻辑类
    /// </summary>
    public class AI_Pet : AI_Normal
    {
        private Character _master = null;
        /// <summary>
        /// Defaults: once farther than 4 from the master, the pet heads for a random point within
        /// 2.5 of it.
        /// </summary>
        private float _followDistance = 2.5f;
        private float _returnDistance = 4.0f;
        private float _alertRange = 15f;

        public Character Master
        {
            get
            {
                return _master;
            }
            set
            {
                _master = value;
            }
        }

        public float FollowDistance
        {
            get
            {
                return _followDistance;
            }
            set
            {
                _followDistance = value;
            }
        }

        public float ReturnDistance
        {
            get
            {
                return _returnDistance;
            }
            set
            {
                _returnDistance = value;
            }
        }

        public float AlertRange
        {
            get
            {
                return _alertRange;
            }
            set
            {
                _alertRange = value;
            }
        }

        public override void UpdatePatrol()
        {
            UpdateFollow();
        }

        public virtual void UpdateFollow()
        {
            if (CanUpdate() == false)
            {
                return;
            }
            
            float followerDist = Vector3.Distance(ParentChara.OwnerActor.transform.position, Master.OwnerActor.transform.position);

            if (followerDist > ReturnDistance)
            {
                Vector3 goto_pos = new Vector3(0f, 0f, 0f);
                
                // While already moving toward a point within FollowDistance of the master, the pet
                // keeps that path. Example: a pet 6 away (over 4) whose destination is 2 from the
                // master (under 2.5) returns without a new order.
                if (ParentChara.OwnerActor.aiNaviAgent.IsMoving())
                {
                    // 正在移动的检测点需要有一定缓冲
                    goto_pos = ParentChara.OwnerActor.aiNaviAgent.GetDestination();

                    float dist = Vector3.Distance(goto_pos, Master.OwnerActor.transform.position);
                    
                    if (dist < FollowDistance)
                    {
                        return;
                    }
                }
                
                goto_pos = Master.OwnerActor.GetRandomPositionAround(FollowDistance);
                
                ParentChara.OwnerActor.aiNaviAgent.SetTarget(goto_pos, false);
            }
            else
            {
                // Within ReturnDistance the pet uses DoPatrol, which for a character with a Master
                // usually starts a rest.
                DoPatrol();
            }

            // Runs after any follow order, so a pet still looks for targets while it is catching
            // up.
            SearchTargetAndSkill();

            if (SkillToCast != null)
            {
                SeeEnemy = true;
            }
        }
        
        public override bool CanUpdate()
        {
            // Master is re-read on every check, so a change of the character's master is picked up
            // at once.
            Master = ParentChara.Master;
            
            if (Master == null)
            {
                return false;
            }

            if (Master != null && Master.IsDead())
            {
                return false;
            }

            return base.CanUpdate();
        }

        public override void UpdateChase()
        {
            base.UpdateChase();
        }

        public override void UpdateAttack()
        {
            base.UpdateAttack();
        }
        
        public override bool NeedAdjustPosition()
        {
            // Only friendly characters within twice the agent radius count. Unlike the base
            // version, there is no early exit for players or for obstacle mode.
            List<Character> friendList = ActorManager.Instance.CheckSphereCharacter(
                ParentChara, ParentChara.OwnerActor.transform.position, ParentChara.OwnerActor.aiNaviAgent.Radius * 2f, SkillAlignment.Friendly);

            if (friendList.Count > 0)
            {
                return true;
            }
            
            return false;
        }
    }
}
