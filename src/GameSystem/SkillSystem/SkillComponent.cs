/*
 * Base class for the parts that make up a skill. It holds the owning skill, a target rule, a
 * position and a delay, copies these to and from the serialized component asset, and works out
 * which characters a component acts on. Setting ParentSkill moves the component's event bindings
 * from the old skill to the new one. Recycle clears events and jobs and detaches the skill before
 * the base recycle runs.
 */
using System;
using System.Collections.Generic;

namespace GameSystem.SkillSystem
{
	public abstract class SkillComponent : GameComponent
	{
		protected SkillComponent()
		{
		}

        UnityEngine.Transform _parentTransform;

		/// <summary>
		/// Backing field for ParentSkill. Write it through the property so the event bindings stay
		/// in step.
		/// </summary>
		Skill _parentSkill;

        SkillTargetType _targetType;
        /// <summary>
        /// Character id that the Special target type must match.
        /// </summary>
        int _targetSpecialId;

		UnityEngine.Vector3 _position;

		float _timeDelay;

		public bool ActiveInEditor;

		public UnityEngine.Transform ParentTransform
		{
			get
			{
				return _parentTransform;
			}
			set
			{
				_parentTransform = value;
			}
		}
		public UnityEngine.Vector3 Position
		{
			get
			{
				return _position;
			}
			set
			{
				_position = value;
			}
		}

        public int TargetSpecialId
        {
            get
            {
                return _targetSpecialId;
            }
            set
            {
                _targetSpecialId = value;
            }
        }
        public Skill ParentSkill
        {
            get
            {
                return _parentSkill;
            }
            set
            {
                // Unbinds from the previous skill only when it is a different skill. Assigning
                // null just unbinds.
                if (this._parentSkill != value && this._parentSkill != null)
                {
                    this._parentSkill.UnbindEvents(this);
                }
                this._parentSkill = value;
                if (this._parentSkill != null)
                {
                    this._parentSkill.BindEvents(this);
                }
            }
        }

        public SkillTargetType TargetType
        {
            get
            {
                return _targetType;
            }
            set
            {
                _targetType = value;
            }
        }
		public float TimeDelay
		{
			get
			{
				return _timeDelay;
			}
			set
			{
				_timeDelay = value;
			}
		}

        public virtual void CopyFrom(SkillComponent comp)
        {
        }

        /// <summary>
        /// Copies the shared fields from the asset. Name is read here but MakeComponentAsset does
        /// not write it back.
        /// </summary>
        public void InitWithComponentAsset(SkillComponentAsset asset)
        {
            Id = asset.Id;
            Name = asset.Name;
            ParentId = asset.ParentId;
            TargetType = asset.TargetType;
            TargetSpecialId = asset.TargetSpecialId;
            Position = asset.Position;
            TimeDelay = asset.TimeDelay;
        }

        public SkillComponentAsset MakeComponentAsset(SkillComponentAsset asset)
        {
            // A component without a positive id gets one from the owning skill asset before the
            // fields are written.
            if (Id <= 0)
            {
                Id = asset.ParentAsset.CreateComponentID();
            }
            asset.Id = Id;
            asset.ParentId = ParentId;
            asset.TargetType = TargetType;
            asset.TargetSpecialId = TargetSpecialId;
            asset.Position = Position;
            asset.TimeDelay = TimeDelay;

            return asset;
        }

        public virtual void Reset()
        {
        }

        public virtual List<Character> GetTargets()
        {
            var targets = new List<Character>();
            // With no owning skill, logs an error and returns an empty list.
            if (this.ParentSkill == null)
            {
                UnityEngine.Debug.LogError("Skill lost parent!");
                return targets;
            }

            // The range falls back from CheckRange to CastRange to 5. Example: CheckRange 0 and
            // CastRange 8 give 8; both 0 give 5. Only the sphere-search types use it.
            var range = this.ParentSkill.CheckRange;
            if (range <= 0)
            {
                range = this.ParentSkill.CastRange;
            }

            if (range <= 0)
            {
                range = 5.0f;
            }
            switch (TargetType)
            {
                case SkillTargetType.Single:
                    // Uses the skill's chosen target if there is one; otherwise asks the actor
                    // manager for the closest target.
                    if (this.ParentSkill.CastTarget != null)
                    {
                        targets.Add(this.ParentSkill.CastTarget);
                    }
                    else
                    {
                        var target = GameSystem.ActorManager.Instance.GetClosestTarget(this.ParentSkill.Caster, this.ParentSkill);
                        if (target != null)
                        {
                            targets.Add(target);
                        }
                    }
                    break;
                case SkillTargetType.Self:
                    targets.Add(this.ParentSkill.Caster);
                    break;
                // Collects every target of every recorded skill result, adding each character only
                // once.
                case SkillTargetType.Result:
                    foreach (var result in this.ParentSkill.SkillResults)
                    {
                        foreach (var target in result.Targets)
                        {
                            if (!targets.Contains(target.Target))
                            {
                                targets.Add(target.Target);
                            }
                        }
                    }
                    break;
                // No character is added for this type.
                case SkillTargetType.Position:
                    // 设定坐标点
                    break;
                // Sphere search around the caster. Dead characters and characters whose game
                // object is inactive are skipped.
                case SkillTargetType.Potential:
                    if (range > 0)
                    {
                        var pos = this.ParentSkill.Caster.OwnerActor.transform.position;
                        var chas = GameSystem.ActorManager.Instance.CheckSphereCharacter(this.ParentSkill.Caster, pos, range, this.ParentSkill.SkillAlignment);
                        foreach (var ch in chas)
                        {
                            if (ch.IsDead())
                            {
                                continue;
                            }
                            if (!ch.OwnerActor.gameObject.activeSelf)
                            {
                                continue;
                            }
                            targets.Add(ch);
                        }
                    }
                    break;
                case SkillTargetType.Master:
                    if (this.ParentSkill.Caster.Master != null)
                    {
                        targets.Add(this.ParentSkill.Caster.Master);
                    }
                    break;
                // Same search as Potential, further limited to characters whose Id equals
                // TargetSpecialId.
                case SkillTargetType.Special:
                    if (range > 0)
                    {
                        var pos = this.ParentSkill.Caster.OwnerActor.transform.position;
                        var chas = GameSystem.ActorManager.Instance.CheckSphereCharacter(this.ParentSkill.Caster, pos, range, this.ParentSkill.SkillAlignment);
                        foreach (var ch in chas)
                        {
                            if (ch.IsDead())
                            {
                                continue;
                            }
                            if (!ch.OwnerActor.gameObject.activeSelf)
                            {
                                continue;
                            }

                            if (ch.Id != this.TargetSpecialId)
                            {
                                continue;
                            }

                            targets.Add(ch);
                        }
                    }
                    break;
                // Targets the caster of the last result's source: first the skill, then the buff.
                // It is added only if that caster is alive.
                case SkillTargetType.DamageSource:
                    if (this.ParentSkill.lastSkillResult != null)
                    {
                        if (this.ParentSkill.lastSkillResult.Result.skill != null && !this.ParentSkill.lastSkillResult.Result.skill.Caster.IsDead())
                        {
                            targets.Add(this.ParentSkill.lastSkillResult.Result.skill.Caster);
                        }
                        else if (this.ParentSkill.lastSkillResult.Result.buff != null && !this.ParentSkill.lastSkillResult.Result.buff.Caster.IsDead())
                        {
                            targets.Add(this.ParentSkill.lastSkillResult.Result.buff.Caster);
                        }
                    }
                    break;
                // The last result's target is added without a null or death check.
                case SkillTargetType.DamageTarget:
                    if (this.ParentSkill.lastSkillResult != null)
                    {
                        targets.Add(this.ParentSkill.lastSkillResult.Result.Target);
                    }
                    break;
            }

            return targets;
        }

        public virtual void ClearEvents()
		{
		}

        public virtual void ClearJobs()
        {

        }

        public override void SetupObject(params object[] setupParameters)
        {
            base.SetupObject(setupParameters);
        }

        public override void Recycle()
        {
            // Events and jobs are cleared first. Then detaching the skill unbinds its events, and
            // the id is reset, so a reused instance gets a new id when next saved.
            this.ClearEvents();
            this.ClearJobs();
            this.ParentSkill = null;
            this.Id = 0;
            this.ParentTransform = null;
            base.Recycle();
        }
    }
}
