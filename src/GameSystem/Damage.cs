/*
 * Damage holds one hit's amount, damage type, critical flag and its source skill or buff, and can
 * be pooled. SetupObject fills it in either a three-argument buff form or a four-argument skill
 * form, matching the two constructors. Recycle clears every field and then raises Disposing. After
 * setup, callers can lower the amount against a target's reduction stat with
 * CalculateReduceDamage, vary it slightly with RandomDamage, and pick an on-screen colour from the
 * type with GetHitColor. Normal attacks cast by a Pet are scaled down at creation by
 * PetCalcHandicap.
 */
using GameSystem.SkillSystem;
using System;
using UnityEngine;
using Buff = GameSystem.SkillSystem.Buff;
using GameSystem;

namespace GameSystem
{
	public class Damage : IObjectPoolMethods
	{
        private Skill _srcSkill;
        private Buff _srcBuff;
		
		private SkillDamageType _damageType;
		private bool _isCritical;
		private int _damageValue;

        /// <summary>
        /// Starts with an empty delegate, so Recycle can raise it without a null check.
        /// </summary>
        public event EventHandler Disposing = delegate { };
		
		public Damage()
		{

		}
        /// <summary>
        /// Buff form: the source skill is read from the buff, so buff must not be null, and buff
        /// damage is never critical.
        /// </summary>
        public Damage(Buff buff, SkillDamageType type, int damageValue)
        {
            this.SourceSkill = buff.SrcSkill;
            this.SourceBuff = buff;
            this.DamageType = type;
            this.DamageValue = damageValue;
            this.IsCritical = false;
        }

		public Damage(Skill skill, SkillDamageType type, int damageValue, bool isCritical)
		{
            this.SourceSkill = skill;
			this.DamageType = type;
			this.DamageValue = damageValue;
            // DamageValue is already set at this point, which matters because PetCalcHandicap
            // rescales it in place.
            if (skill.SkillType == SkillType.NormalAttck && skill.Caster is Pet)
            {
                PetCalcHandicap(skill);
            }
			this.IsCritical = isCritical;
		}


        public Skill SourceSkill
        {
            get
            {
                return _srcSkill;
            }
            set
            {
                _srcSkill = value;
            }
        }
        public Buff SourceBuff
        {
            get
            {
                return _srcBuff;
            }
            set
            {
                _srcBuff = value;
            }
        }

		public SkillDamageType DamageType
		{
			get
			{
				return _damageType;
			}
			set
			{
				_damageType = value;
			}
		}

		public bool IsCritical
		{
			get
			{
				return _isCritical;
			}
			set
			{
				_isCritical = value;
			}
		}

		public int DamageValue
		{
			get
			{
				return _damageValue;
			}
			set
			{
				_damageValue = value;
			}
		}

        //宠物攻击惩罚 -> 宠物血瓶伤害
        public void PetCalcHandicap(Skill skill)
        {
            if (skill.SkillType != SkillType.NormalAttck)
            {
                return;
            }
            // Precondition: the caster must be a Pet, otherwise pet is null here; both callers
            // test this before calling.
            Pet pet = skill.Caster as Pet;
            float raterare = 1f;
            pet_config configObj;
            if (PrototypeStorage.Instance.dict_pet_config.ContainsKey(pet.PetId))
            {
                configObj = PrototypeStorage.Instance.dict_pet_config[pet.PetId];
                // Rarity factor: rare 3 gives 0.2 + 0.3 = 0.5. With no config entry for the pet
                // the factor stays 1.
                raterare = 0.2f + configObj.rare * 0.1f;
            }
            //攻速 加速有extra%的惩罚.
            ActorAttribute attribute = pet.Stats.GetStat<ActorAttribute>(ActorStatType.AttackSpeed);
            float extra = attribute.StatBaseValue*(1 + pet.petConfig.AttackSpeedRate);
            // Faster pets deal less per hit. For example, 100 damage with factor 0.5, base speed 1
            // and AttackSpeedRate 0.25 gives extra 1.25, so 100 * 0.5 / 1.25 = 40.
            DamageValue = Mathf.RoundToInt(this.DamageValue * raterare / extra);
        }

        public void CalculateReduceDamage(Character target)
        {
            float reduceDamage = 0;
            // Physical uses DamageReduce. Magical and every other type except Heal use
            // MagicalDamageReduce. Heal keeps a reduction of 0, so heals pass through unchanged.
            switch (DamageType)
            {
                case SkillDamageType.Physical:
                    reduceDamage = target.Stats.CreateOrGetStat(ActorStatType.DamageReduce).StatValue;
                    break;
                case SkillDamageType.Magical:
                    reduceDamage = target.Stats.CreateOrGetStat(ActorStatType.MagicalDamageReduce).StatValue;
                    break;
                case SkillDamageType.Heal:
                    break;
                default:
                    reduceDamage = target.Stats.CreateOrGetStat(ActorStatType.MagicalDamageReduce).StatValue;
                    break;
            }
            //Check too large
            if (reduceDamage > 1)
            {
                // Reduction is capped at 1 (100%), so the result cannot go negative. A negative
                // reduction is not clamped and raises the value.
                reduceDamage = 1;
            }
            // Example: 250 with 0.3 reduction gives 175.
            float calcDamageValue = Mathf.Round(DamageValue * (1.0f - reduceDamage));
            if (calcDamageValue > 0 && calcDamageValue < 1)
            {
                calcDamageValue = 1.0f;
            }

            DamageValue = (int)calcDamageValue;
        }

        public void RandomDamage()
        {
            if (GameDebug.DisableRandomDamage)
            {
                return;
            }
            // Values below 10 stay fixed; at 9, a 5% swing would be under half a point.
            if (DamageValue < 10)
            {
                return;
            }
            float randomRate = UnityEngine.Random.Range(-0.05f, 0.05f);
            // Example: 200 with a rate of -0.03 gives 194. The cast truncates toward zero.
            DamageValue = (int)(DamageValue * (1 + randomRate));
        }

        public Color GetHitColor()
        {
            // Fire, Poison, Magical and any unlisted type show red, Water shows blue and Heal
            // shows white.
            switch (DamageType)
            {
                case SkillDamageType.Fire:
                    return Color.red;
                case SkillDamageType.Water:
                    return Color.blue;
                case SkillDamageType.Poison:
                    return Color.red;
                case SkillDamageType.Heal:
                    return Color.white;
                case SkillDamageType.Magical:
                default:
                    return Color.red;
            }
        }

        public void SetupObject(params object[] setupParameters)
        {
           
			// Three arguments means (Buff, SkillDamageType, int). A first argument that is not a
			// Buff leaves both source references null. Argument counts other than 3 or 4 change
			// nothing.
			if(setupParameters.Length == 3)
			{
                this.SourceBuff = setupParameters[0] as Buff;
                this.SourceSkill = this.SourceBuff != null ? this.SourceBuff.SrcSkill : null;
				this.DamageType = (SkillDamageType)setupParameters[1];
				this.DamageValue = (int)setupParameters[2];
				this.IsCritical = false;
			}
			else if(setupParameters.Length == 4)
			{
                // Four arguments means (Skill, SkillDamageType, int, bool). SourceBuff is not
                // touched here, so it relies on Recycle having cleared it. The casts throw if the
                // boxed types differ.
                this.SourceSkill = setupParameters[0] as Skill;
				this.DamageType = (SkillDamageType)setupParameters[1];
				this.DamageValue = (int)setupParameters[2];
				this.IsCritical = (bool)setupParameters[3];
                //宠物攻击惩罚
                if (this.SourceSkill.Caster is Pet)
                {
                    // Unlike the constructor, this branch does not test the skill type;
                    // PetCalcHandicap returns early for anything but a normal attack.
                    PetCalcHandicap(this.SourceSkill);
                }
			}
        }

        public void Recycle()
        {
            this.SourceBuff = null;
            this.SourceSkill = null;
			this.DamageType = SkillDamageType.None;
			this.IsCritical = false;
			this.DamageValue = 0;
			// Disposing fires after the reset, so handlers see an emptied instance ready for
			// reuse.
			Disposing(this, null); 
        }
    }
}
