/*
 * Moves skill targets toward computed points. DoPerform takes targets either from the parent
 * skill's results or from GetTargets, turns off each one's navigation agent, picks a destination
 * with GetMoveTarget and starts a MovementJob coroutine, with an optional jump started in the same
 * step. The job either teleports to a nearby NavMesh point or steps toward the destination each
 * frame until it arrives, stalls, or runs out of time or distance, and then turns the agent back
 * on. InitWithAsset and MakeAsset use the same int and float slots, so the two must stay in step.
 */
using UnityEngine;
using UnityEngine.AI;
using System;
using System.Collections;
using System.Collections.Generic;
using Utility.JobSystem;
using GameSystem;

namespace GameSystem.SkillSystem
{
	public class MovementBehaviour : SkillBehaviour
	{
		/// <summary>
		/// None leaves the destination at the target's own position, because no case in
		/// GetMoveTarget handles it.
		/// </summary>
		public enum SkillMoveDirectionType
		{
			None,
			Forward,
			Backward,
			Target,
			TargetBack,
		}

		float _moveSpeed;
		float _distance;
		float _duration;
		float _angle;
		float _jumpPower;
		float _gravity;
		bool _isTeleport;
		Vector3 _accelerate;
		SkillMoveDirectionType _moveType;

		public MovementBehaviour()
		{
		}
		[GameParameter]
		public float MoveSpeed
		{
			get { return _moveSpeed; }
			set { _moveSpeed = value; }
		}
		[GameParameter]
		public float Distance
		{
			get { return _distance; }
			set { _distance = value; }
		}
		[GameParameter]
		public float Duration
		{
			get { return _duration; }
			set { _duration = value; }
		}
		[GameParameter]
		public float Angle
		{
			get { return _angle; }
			set { _angle = value; }
		}

		public Vector3 Accelerate
		{
			get { return _accelerate; }
			set { _accelerate = value; }
		}

		[GameParameter]
		public float JumpPower
		{
			get { return _jumpPower; }
			set { _jumpPower = value; }
		}

		[GameParameter]
		public float Gravity
		{
			get { return _gravity; }
			set { _gravity = value; }
		}

		public bool IsTeleport
		{
			get { return _isTeleport; }
			set { _isTeleport = value; }
		}

		public SkillMoveDirectionType MoveType
		{
			get { return _moveType; }
			set { _moveType = value; }
		}

		/// <summary>
		/// Normalizes forward and turns it by Angle around the Y axis before offsetting. For
		/// example, Distance 3, Angle 90 and forward (0,0,1) give a direction of (1,0,0), so
		/// Forward lands 3 units along +x from the target.
		/// </summary>
		Vector3 GetMoveTarget(Character target, Vector3 forward)
		{	
			forward.Normalize();
			Vector3 moveTarget = target.OwnerActor.transform.position;
			forward = Quaternion.Euler(0, Angle, 0)*forward;
			
			// The reference actor for Target and TargetBack is the caster's living AI target, then
			// the closest target from ActorManager, and finally the moving character itself.
			Character aiTarget = null;
			if(ParentSkill.Caster.AI != null && ParentSkill.Caster.AI.Target != null && !ParentSkill.Caster.AI.Target.IsDead())
			{
				aiTarget = ParentSkill.Caster.AI.Target;
			}
			if(aiTarget == null)
			{
				aiTarget = ActorManager.Instance.GetClosestTarget(ParentSkill.Caster, ParentSkill);
			}
			if(aiTarget == null)
			{
				aiTarget = target;
			}
			
			// A zero Distance still moves Forward or Backward by one unit here, while MovementJob
			// reads zero as having no distance limit.
			float moveDistance = Distance;
			if(moveDistance == 0)
			{
				moveDistance = 1;
			}
			switch(MoveType)
			{
				case SkillMoveDirectionType.Forward:
					moveTarget += forward*moveDistance;
					break;
				case SkillMoveDirectionType.Backward:
					moveTarget -= forward*moveDistance;
					break;
				// Stops short of the reference actor by twice its agent radius, measured back
				// along the rotated forward direction.
				case SkillMoveDirectionType.Target:
					moveTarget = aiTarget.OwnerActor.transform.position;
					moveTarget -= forward*aiTarget.OwnerActor.aiNaviAgent.Radius*2;
					break;
				// Uses the reference actor's own facing, so the mover ends up two agent radii
				// behind it.
				case SkillMoveDirectionType.TargetBack:
					forward = aiTarget.OwnerActor.transform.forward;
					moveTarget = aiTarget.OwnerActor.transform.position;
					moveTarget -= forward*aiTarget.OwnerActor.aiNaviAgent.Radius*2;
					break;
			}
			
			return moveTarget;
		}
		
	    public override void DoPerform ()
		{
		    // In result mode, each hit target moves relative to the point its hit came from.
		    if (TargetType == SkillTargetType.Result)
		    {
		        foreach (var behaviourResult in ParentSkill.SkillResults)
		        {
                    foreach (var result in behaviourResult.Targets)
                    {
                        // Other targets that are immune to control or invincible are skipped. The
                        // caster is always moved.
                        if (result.Target != ParentSkill.Caster
                            && (result.Target.CharaStates.HasState(CharacterStateType.ImmuneControl)
                                || result.Target.CharaStates.HasState(CharacterStateType.Invincible)))
                        { // bypass this behaviour
                            continue;
                        }

                        Vector3 moveTarget = result.Target.OwnerActor.transform.position;
                        Vector3 forward = result.Target.OwnerActor.transform.forward;
						if(result.Target != ParentSkill.Caster)
						{
                            // For non-caster targets, forward points from the target toward the
                            // hit source, so Backward pushes them away from it and Forward pulls
                            // them in.
                            forward = result.SourcePoint - result.Target.OwnerActor.transform.position;
						}
						
                        // The agent is disabled before the job writes the transform directly.
                        // MovementJob turns it back on when it ends.
                        result.Target.OwnerActor.aiNaviAgent.Disable();

                        moveTarget = GetMoveTarget(result.Target, forward);

                        var tJob = Job.Make(MovementJob(result.Target.OwnerActor, moveTarget, result.SourcePoint));
						// Gravity is overwritten only when a positive value is set; otherwise the
						// actor's current gravity is kept for the jump.
						if (JumpPower > 0)
						{
						    if (Gravity > 0)
						    {
						        result.Target.OwnerActor.Movement.gravity = Gravity;
						    }
						    result.Target.OwnerActor.Movement.Jump(JumpPower);
						}
                    }
                }
            }
            else
            {

                // For other targets, forward points toward the caster. Vector3.zero as the source
                // point tells MovementJob to keep the destination computed here.
                var targets = GetTargets();
                foreach (var target in targets)
                {
                    Vector3 moveTarget = target.OwnerActor.transform.position;
                    Vector3 forward = target.OwnerActor.transform.forward;
                    if (target != ParentSkill.Caster)
                    {
                        forward = ParentSkill.Caster.OwnerActor.transform.position - target.OwnerActor.transform.position;
                    }

                    target.OwnerActor.aiNaviAgent.Disable();

                    moveTarget = GetMoveTarget(target, forward);

                    var tJob = Job.Make(MovementJob(target.OwnerActor, moveTarget, Vector3.zero));
                    if (JumpPower > 0)
                    {
                        if (Gravity > 0)
                        {
                            target.OwnerActor.Movement.gravity = Gravity;
                        }
                        target.OwnerActor.Movement.Jump(JumpPower);
                    }
                }
            }
		}

        /// <summary>
        /// Samples the NavMesh within 1 unit of the destination. On a miss, the point is pulled
        /// back toward the actor by 1 unit per try. For example, from 5 units away it tries 5, then
        /// 4, 3, 2 and 1.
        /// </summary>
        private void DoTeleport(Actor actor, Vector3 moveTarget)
	    {

	        Vector3 movePosition = moveTarget;
	        float distance = Vector3.Distance(moveTarget, actor.transform.position);
	        float delta = 1;
	        NavMeshHit hit;
	        while ((!NavMesh.SamplePosition(movePosition, out hit, 1, -1)) && distance > delta)
	        {
	            distance -= delta;
	            movePosition = Vector3.MoveTowards(actor.transform.position,
	                                               moveTarget,
	                                               distance);
	        }
	        movePosition = hit.position;
	        // The actor moves only if the remaining distance is still above 1 unit, so
	        // destinations within one unit never cause a teleport.
	        if (distance > delta)
	        {
	            actor.transform.position = movePosition;
	        }
	    }
		/// <summary>
        /// 点目标移动方式
        /// </summary>
		private IEnumerator MovementJob(Actor actor, Vector3 moveTarget, Vector3 sourcePt)
		{
			float elapserTime = 0;
			actor.aiNaviAgent.Disable();
			float elapserDistance = 0;

		    // When a hit source was given, the destination is recomputed from the actor's position
		    // at the moment the job starts.
		    if (sourcePt != Vector3.zero && actor.Chara != ParentSkill.Caster)
		    {
                Vector3 forward = sourcePt - actor.transform.position;
		        moveTarget = GetMoveTarget(actor.Chara,forward);
		    }

		    // With a Duration, speed is raised so the trip fits within it. For example, 6 units, a
		    // Duration of 0.5 and a MoveSpeed of 5 give max(5, 12) = 12.
		    float dist = Vector3.Distance(moveTarget, actor.transform.position);
		    float speed = MoveSpeed;
		    if (Duration > 0)
		    {
		        speed = Mathf.Max(MoveSpeed, dist/Duration);
		    }
		    
			while (true)
			{
				if (IsTeleport)
				{
				    DoTeleport(actor, moveTarget);
				    break;
				}

                Vector3 sourcePosition = actor.transform.position;
                float sourceY = actor.transform.position.y;
                Vector3 lastPosition = actor.transform.position;
                // The step is taken at height 1 and snapped to the NavMesh within 10 units. The
                // original Y is then restored, leaving vertical motion such as a jump to Movement.
                sourcePosition.y = 1;

                Vector3 movePosition = Vector3.MoveTowards(sourcePosition, moveTarget, speed*Time.deltaTime);
                NavMeshHit hit;
                if (NavMesh.SamplePosition(movePosition, out hit, 10, -1))
                {
                    movePosition = hit.position;
                    movePosition.y = sourceY;
                    elapserDistance += Vector3.Distance(movePosition, actor.transform.position);
                    actor.transform.position = movePosition;
                }

                // Arrival is checked in 3D within 0.1 units. A failed NavMesh sample leaves the
                // actor in place, which the stall check below then ends.
                if (Vector3.Distance(moveTarget, actor.transform.position) < 0.1f)
                {
                    break;
                }

                // No progress in a frame where time moved means the target cannot be reached.
                if (Time.deltaTime > 0 && actor.transform.position == lastPosition)
                {
                    break;
                }

                elapserTime += Time.deltaTime;

                // A zero Duration or a zero Distance turns off the matching limit.
                if (Duration > 0 && elapserTime > Duration)
                {
                    break;
                }

                if (Distance > 0 && elapserDistance > Distance)
                {
                    break;
                }

                yield return null;
            }

            // Reached on every exit, teleport included, so the agent is always turned back on.
            actor.aiNaviAgent.Enable();
		}
		
		public override void InitWithAsset(SkillBehaviourAsset asset)
		{
			base.InitWithAsset(asset);

			MoveType = (SkillMoveDirectionType)asset.GetParamInt(0);
			IsTeleport = asset.GetParamInt(1) != 0;
			MoveSpeed = asset.GetParamFloat(0);
			Distance = asset.GetParamFloat(1);
			Duration = asset.GetParamFloat(2);
			Angle = asset.GetParamFloat(3);
			JumpPower = asset.GetParamFloat(4);
			Gravity = asset.GetParamFloat(5);
		}

		public override SkillBehaviourAsset MakeAsset(SkillBehaviourAsset asset)
		{
			base.MakeAsset(asset);

			asset.SetParamInt(0, (int)MoveType);
			asset.SetParamInt(1, IsTeleport? 1 : 0);
			asset.SetParamFloat(0, MoveSpeed);
			asset.SetParamFloat(1, Distance);
			asset.SetParamFloat(2, Duration);
			asset.SetParamFloat(3, Angle);
			asset.SetParamFloat(4, JumpPower);
			asset.SetParamFloat(5, Gravity);

			return asset;
		}
	}
}
