/*
 * Drives a character's Animator parameters: movement and attack speed rates, triggers, direct
 * states, death, casting, stun, relax and health. The animator is taken lazily from the owning
 * actor's ActorAnimator and dropped whenever ParentChara changes, so the next read looks it up
 * again. Attack speed follows the character's AttackSpeed stat through a change subscription that
 * BindEvents adds and UnbindEvents or Release removes. The setters and play methods do nothing
 * while no animator is found.
 */
using System;
using UnityEngine;

namespace GameSystem
{
    public class AnimationManager
    {
        public static float AddMoveSpeedRate
        {
            get { return _addMoveSpeedRate; }
            set { _addMoveSpeedRate = value; }
        }
        
        /// <summary>
        /// Shared by all instances; scales how far SetMoveSpeed lets the movement animation rate
        /// move away from 1.
        /// </summary>
        private static float _addMoveSpeedRate = 1f;
      
        private Character _parentChara;
        private float _attackSpeedRate = 1f;
        private Animator _animator;
        private AnimationEventHandler _animHandler;

        public Character ParentChara
        {
            get { return _parentChara; }

            // Unbinds from the old character before switching, drops the cached animator so the
            // new owner's is looked up, then binds to the new character's stats.
            set
            {
                if (_parentChara != value)
                {
                    if (_parentChara != null)
                    {
                        UnbindEvents();
                    }

                    _parentChara = value;
                    _animator = null;
                    if (_parentChara != null)
                    {
                        BindEvents();
                    }
                }
            }
        }

        public float AttackSpeedRate
        {
            get { return _attackSpeedRate; }
            set { _attackSpeedRate = value; }
        }

        public Animator animator
        {
            get
            {
                // Resolves only once both the character and its actor exist; until then null is
                // returned and the lookup is retried on each read.
                if (_animator == null && ParentChara != null && ParentChara.OwnerActor != null)
                {
                    _animator = ParentChara.OwnerActor.ActorAnimator;
                }
                return _animator;
            }
        }

        public AnimationEventHandler AnimEventHandler
        {
            get { return _animHandler; }
            set { _animHandler = value; }
        }

        private bool inited = false;

        public virtual void Init()
        {
            // ParentChara must be set before Init, since BindEvents reads its stats.
            if (inited)
                return;

            BindEvents();
            inited = true;
        }

        public void BindEvents()
        {
            ActorAttribute atkSpd = ParentChara.Stats.GetStat<ActorAttribute>(ActorStatType.AttackSpeed);

            if (atkSpd != null)
            {
                // Removing before adding keeps a single subscription even when both Init and the
                // ParentChara setter bind.
                atkSpd.OnValueChange -= OnAttackSpeedChangeCallback;
                atkSpd.OnValueChange += OnAttackSpeedChangeCallback;
            }
        }

        private void OnAttackSpeedChangeCallback(object sender, EventArgs e)
        {
            // Rate is current attack speed over the raw base, or over StatBaseValue when the raw
            // base is zero or less, and never below 1. For example 1.5 over a base of 1 gives 1.5,
            // while 0.8 gives 0.8 and is raised to 1.
            ActorAttribute attackSpeed = ParentChara.Stats.GetStat<ActorAttribute>(ActorStatType.AttackSpeed);

            float speedVal = attackSpeed.StatValue;

            if (attackSpeed.BaseValueRaw > 0)
            {
                AttackSpeedRate = speedVal / attackSpeed.BaseValueRaw;
            }
            else
            {
                AttackSpeedRate = speedVal / attackSpeed.StatBaseValue;
            }

            if (AttackSpeedRate < 1.0f)
            {
                AttackSpeedRate = 1.0f;
            }

            SetAttackSpeed(AttackSpeedRate);
        }

        public virtual void ClearEvents()
        {
        }

        public void UnbindEvents()
        {
            ActorAttribute attackSpeed = ParentChara.Stats.GetStat<ActorAttribute>(ActorStatType.AttackSpeed);

            if (attackSpeed != null)
            {
                attackSpeed.OnValueChange -= OnAttackSpeedChangeCallback;
            }
        }

        public void SetMoveSpeed(float speed)
        {
            if (animator == null)
                return;

            if (!animator.isActiveAndEnabled)
                return;

            // The speed argument goes to the "speed" parameter as given, before any stat check.
            animator.SetFloat("speed", speed);
            ActorAttribute attrMoveSpeed = ParentChara.Stats.GetStat<ActorAttribute>(ActorStatType.MoveSpeed);
            float mulVal = 1.0f;

            if (attrMoveSpeed != null && attrMoveSpeed.StatValue > 0f)
            {
                // For non-pets this is the current move speed over its raw base, or over
                // StatBaseValue when the raw base is zero or less.
                float fullSpeedRate = attrMoveSpeed.StatValue / (attrMoveSpeed.BaseValueRaw > 0 ? attrMoveSpeed.BaseValueRaw : attrMoveSpeed.StatBaseValue);

                Pet pet = ParentChara as Pet;

                // For pets with a positive base move speed in their stat asset, the rate becomes
                // the passed speed over that base, and the pet config's animation rate scales it.
                if (pet != null)
                {
                    PetStats stats = pet.Stats as PetStats;
                    if (stats != null)
                    {
                        AttributeAsset attrAsset = stats.BaseStatAsset.StatAsset.GetAttribute(ActorStatType.MoveSpeed);

                        if (attrAsset != null && attrAsset.BaseValue > 0)
                        {
                            fullSpeedRate = speed / attrAsset.BaseValue;
                        }
                    }

                    mulVal = pet.petConfig.MoveAnimationRate;
                }

                // Scales only the part above or below 1. For a non-pet, 6 over a base of 5 gives
                // 1.2, and with mulVal 1 and AddMoveSpeedRate 1 it stays 1.2. For a pet, speed 4
                // over an asset base of 2 gives 2, and with MoveAnimationRate 0.5 that becomes
                // 1.5.
                fullSpeedRate = 1 + (fullSpeedRate -1) * mulVal * AddMoveSpeedRate;

                animator.SetFloat("moveSpeedRate", fullSpeedRate);
            }
            else
            {
                // Without a positive move speed stat the animation plays at its normal rate.
                animator.SetFloat("moveSpeedRate", 1);
            }
        }

        public void SetAttackSpeed(float speed)
        {
            if (animator != null)
            {
                animator.SetFloat("attackSpeed", speed);
            }
        }

        public void PlayAnimation(string animName)
        {
            if (animator == null)
                return;

            // A fresh random value in [0,1) is written before every trigger.
            animator.SetFloat("random", UnityEngine.Random.Range(0f, 1f));
            animator.SetTrigger(animName);
        }

        public void PlayAnimationState(string stateName)
        {
            if (animator == null)
                return;

            animator.Play(stateName, -1, 0);
        }

        public void Die (Damage damage)
        {
            GameDebug.BeginSample("AnimationManager.Die");
            if (animator == null)
                return;
            
            // Rebind returns the animator to its default state before the death flag and zero
            // health are set.
            animator.Rebind();
            animator.SetBool("Die", true);
            animator.SetInteger("health", 0);
            GameDebug.EndSample();
        }

        public void Sing(string animName, bool flag)
        {
            if (animator == null)
                return;

            animator.SetBool(animName, flag);
        }

        public void Stun (bool flag)
        {
            if (animator == null)
                return;

            // Only entering a stun does anything, by jumping to Idle; leaving a stun leaves the
            // current state as it is.
            if (flag == true)
            {
                PlayAnimationState("Idle");
            }
        }

        public void SetRelax (float relax)
        {
            if (animator != null)
            {
                animator.SetFloat("relax", relax);
            }
        }

        public void SetHealth(int hp)
        {
            if (animator != null)
            {
                animator.SetInteger("health", hp);
            }
        }

        public virtual void Release()
        {
            // ParentChara must still be set here because UnbindEvents reads its stats; the event
            // handler is released and dropped afterwards.
            UnbindEvents();
            ClearEvents();
            if (AnimEventHandler != null)
            {
                AnimEventHandler.Release();
                AnimEventHandler = null;
            }
        }
    }
}
