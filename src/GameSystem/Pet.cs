/*
 * Defines a pet character and its tuning block, and builds each Pet from three sources.
 * InitWithAsset applies the asset's PetConfig to attack speed. UpdateByPrototype(pet_config) sets
 * PetId, battle buffs and up to three skills from prototype tables. UpdateByStorage applies the
 * server's level, experience, star level and owner. Every star change reruns UpdateSkillsByLevel,
 * which sets and equips skills from PetStarDatabase. Stats come from an object pool and are linked
 * to the master's stats, and the aura effect is pooled and returned on Recycle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameSystem.SkillSystem;
using Utility.JobSystem;

[System.Serializable]
public class PetConfig
{
    /// <summary>
    /// Copied onto a Pet in InitWithAsset, where only a non-zero AttackSpeedRate changes its stats.
    /// </summary>
    public float MoveAnimationRate = 1.0f;
    public float AttackSpeedRate = 0;                                       //宠物攻击速度加成

    public PetConfig()
    {

    }

    public void CopyFrom(PetConfig config)
    {
        MoveAnimationRate = config.MoveAnimationRate;
        AttackSpeedRate = config.AttackSpeedRate;
    }
}

namespace GameSystem
{
    public class Pet : Character
    {
        /// <summary>
        /// Set in UpdateByStorage from friend_id when that is positive, and from character_id
        /// otherwise.
        /// </summary>
        private int _ownerUID;
        private int _starLevel;

        private int _monsterId;
        /// <summary>
        /// Key for the prototype lookups in UpdateLevel, InitConversation and PetCollection. It is
        /// set only by UpdateByPrototype(pet_config) or the PetId setter.
        /// </summary>
        private int _petId;
        private List<Buff> _battleBuffs = null;
        private ActorAttribute _mainAttribute = null;
        private PetConfig _petConfig = null;

        private GameObject _petAura = null;

        public Pet()
            : base()
        {
            UID = GetAutoIncreasedID();
        }

        public Pet(Character master, int petId)
            : base(master, petId)
        {
            this.UID = Character.GetAutoIncreasedID();
        }

        public Pet(Character master, CharacterAsset asset)
            : base(master, asset)
        {
            this.UID = Character.GetAutoIncreasedID();
        }

        #region 属性

        public int OwnerUID
        {
            get { return _ownerUID; }
            set { _ownerUID = value; }
        }

        public int StarLevel
        {
            get
            {
                return _starLevel;
            }
            set
            {
                // The change check keeps repeated storage updates with the same star from clearing
                // and re-equipping skills.
                if (_starLevel != value)
                {
                    _starLevel = @value;
                    UpdateSkillsByLevel();
                }
            }
        }

        public int MonsterId
        {
            get { return _monsterId; }
            set { _monsterId = value; }
        }

        public int PetId
        {
            get { return _petId; }
            set { _petId = value; }
        }

        public List<Buff> BattleBuffs
        {
            get
            {
                if (_battleBuffs == null)
                {
                    _battleBuffs = new List<Buff>();
                }
                return _battleBuffs;
            }
        }

        public ActorAttribute MainAttribute
        {
            get
            {
                if (_mainAttribute == null)
                {
                    _mainAttribute = new ActorAttribute();
                }
                return _mainAttribute;
            }
        }

        public GameObject PetAura
        {
            get
            {
                return _petAura;
            }
            set
            {
                _petAura = value;
            }
        }

        public PetConfig petConfig
        {
            get
            {
                return _petConfig;
            }
            set
            {
                _petConfig = value;
            }
        }

        public override CharacterStats Stats
        {
            get
            {
                // Taken from the PetStats pool on first read. When the pooled object is a PetStats
                // it is linked to the master's stats, so Master must be set before that first
                // read.
                if (_stats == null)
                {
                    _stats = ObjectPool<PetStats>.Instance.GetObjectFromPool();
                    PetStats petStats = _stats as PetStats;
                    if (petStats != null)
                    {
                        petStats.MasterStat = Master.Stats;
                    }
                    _stats.Parent = this;
                }
                return _stats;
            }
            set
            {
                _stats = value;
            }
        }

        #endregion

        public override void InitWithAsset(CharacterAsset asset)
        {
            base.InitWithAsset(asset);

            petConfig = asset.petConfig;

            ActorAttribute attackSpeed = Stats.GetStat<ActorAttribute>(ActorStatType.AttackSpeed);
            // A rate of 0 adds no modifier. Any other rate is added as a total-percent modifier
            // and the stat is recomputed at once. The asset must carry a PetConfig, since
            // petConfig is read unconditionally.
            if (petConfig.AttackSpeedRate != 0)
            {
                StatModifier mod = StatModifier.CreateInstance(StatModifierType.StatModifierTotalPercent);
                mod.Value = petConfig.AttackSpeedRate;
                attackSpeed.AddModifier(mod);
                attackSpeed.UpdateModifiers();
            }
        }

        public override void SetLayerByAlignment()
        {
            if (OwnerActor != null)
            {
                // Player-side pets go on the Pet layer and hostile ones on Monster; any other
                // alignment keeps the current layer.
                switch (_alignment)
                {
                    case Alignment.Monster:
                        OwnerActor.gameObject.layer = LayerMask.NameToLayer("Monster");
                        break;
                    case Alignment.Player:
                        OwnerActor.gameObject.layer = LayerMask.NameToLayer("Pet");
                        break;
                }

            }
        }

        public void UpdateByPrototype(int petId)
        {
            // An id missing from dict_pet_config leaves the pet unchanged.
            if (PrototypeStorage.Instance.dict_pet_config.ContainsKey(petId))
            {
                pet_config petConfig = PrototypeStorage.Instance.dict_pet_config[petId];
                UpdateByPrototype(petConfig);
            }
        }

        public void UpdateByPrototype(pet_config config)
        {

            // PetId must be set before UpdateLevel runs, because that method looks the config up
            // again by PetId.
            PetId = config.id;

            pet_attrib_config attribConfig = null;
            foreach (pet_attrib_config element in PrototypeStorage.Instance.dict_pet_attrib_config.Values)
            {
                if (element.level == Level.Level && element.attrib_type == config.attrib_id)
                {
                    attribConfig = element;
                    break;
                }
            }

            // At level 0 the main attribute is left alone.
            if (Level.Level > 0)
            {
                UpdateLevel();
            }

            // Buffs are rebuilt from scratch. Each special row whose skill_id equals the config's
            // special_id adds one buff tagged PetBuff, and a zero parameter keeps the buff's own
            // default.
            BattleBuffs.Clear();
            foreach (pet_special_config special in PrototypeStorage.Instance.dict_pet_special_config.Values)
            {
                if (special.skill_id == config.special_id)
                {
                    var buff = GameSystem.SkillSystem.SkillManager.CreateBuff(special.buff_id);
                    if (buff == null) continue;
                    buff.SourceType = BuffSourceType.PetBuff;
                    if (special.param_value1 != 0)
                    {
                        buff.SetParam(1, special.param_value1);
                    }
                    if (special.param_value2 != 0)
                    {
                        buff.SetParam(2, special.param_value2);
                    }
                    if (special.param_value3 != 0)
                    {
                        buff.SetParam(3, special.param_value3);
                    }

                    if (buff != null)
                    {
                        BattleBuffs.Add(buff);
                    }
                }
            }

            UpdateSkills(config);
        }

        public void UpdateByStorage(pet_info info)
        {
            // The main attribute is recomputed only when the level actually changes; experience
            // and the stats level are written every time.
            if (Level.Level != info.level)
            {
                Level.Level = info.level;
                UpdateLevel();
            }
            Level.ExpCurrent = info.exp;
            Stats.CharacterLevel = info.level;

            // Goes through the StarLevel setter, so a new star reruns UpdateSkillsByLevel.
            StarLevel = info.star;

            if(info.friend_id>0)
            {
                OwnerUID = info.friend_id;
            }
            else
            {
                OwnerUID = info.character_id;
            }

        }

        public void UpdateLevel()
        {
            pet_config petConfig = null;
            pet_attrib_config attribConfig = null;

            // The pet's config and a level row matching its attrib_id must both exist; otherwise
            // the main attribute keeps its value.
            if (PrototypeStorage.Instance.dict_pet_config.ContainsKey(PetId))
            {
                petConfig = PrototypeStorage.Instance.dict_pet_config[PetId];

                foreach (pet_attrib_config element in PrototypeStorage.Instance.dict_pet_attrib_config.Values)
                {
                    if (element.level == Level.Level && element.attrib_type == petConfig.attrib_id)
                    {
                        attribConfig = element;
                        break;
                    }
                }
            }

            if (attribConfig != null)
            {
                MainAttribute.StatType = (ActorStatType)attribConfig.attrib_type;
                float rate = 1.0f;
                // The rarity picks a multiplier from the rate settings, and any other rarity keeps
                // 1.0. With base_value 100 and a Blue pet whose pet_attrib_rate_2 is 1.5, the base
                // value becomes 150.
                switch ((GameSystem.ItemSystem.ItemQualityType)petConfig.rare)
                {
                    case ItemSystem.ItemQualityType.Green:
                        rate = PrototypeStorage.Instance.s_pet_attrib_rate_setting.pet_attrib_rate_1;
                        break;
                    case ItemSystem.ItemQualityType.Blue:
                        rate = PrototypeStorage.Instance.s_pet_attrib_rate_setting.pet_attrib_rate_2;
                        break;
                    case ItemSystem.ItemQualityType.Purple:
                        rate = PrototypeStorage.Instance.s_pet_attrib_rate_setting.pet_attrib_rate_3;
                        break;
                    case ItemSystem.ItemQualityType.Orange:
                        rate = PrototypeStorage.Instance.s_pet_attrib_rate_setting.pet_attrib_rate_4;
                        break;
                }
                MainAttribute.SetBaseValue(attribConfig.base_value * rate);
            }
        }

        /// <summary>
        /// 从prototype reload时
        /// </summary>
        public void UpdateSkills(pet_config config)
        {
            // All skills are dropped first, so a reload replaces the old set. Ids of 0 or less are
            // skipped, and each added skill starts at level 1.
            SkillMgr.ClearSkills(true);

            //主动技能
            if (config.skill_1_id > 0)
            {
                SkillMgr.AddSkill(config.skill_1_id, 1);
            }

            // 攻击技能
            if (config.skill_2_id > 0)
            {
                SkillMgr.AddSkill(config.skill_2_id, 1);
            }

            // 攻击技能3
            if (config.skill_3_id > 0)
            {
                SkillMgr.AddSkill(config.skill_3_id, 1);
            }

            // Skill levels and equipped slots then follow the current star.
            UpdateSkillsByLevel();
        }

        public void UpdateSkillsByLevel()
        {
            //清除旧技能加成
            SkillMgr.skillBagPVE.Clear();
            // Both bags are emptied before re-equipping, so star 0, or a star missing from
            // PetStarDatabase, leaves nothing equipped.
            SkillMgr.skillBagPVP.Clear();

            if (StarLevel == 0)
            {
                return;
            }
            PetStarData data = PetStarDatabase.Instance.GetById(StarLevel);
            if (data != null)
            {
                // Entry i of SkillLevels sets the level of the pet's i-th skill and equips it in
                // slot i of both bags, and the loop stops at the shorter list. With SkillLevels
                // [2, 1] and three skills, skills 0 and 1 get levels 2 and 1 and the third stays
                // unequipped.
                for (int i = 0; i < data.SkillLevels.Count; i++)
                {
                    if (i >= SkillMgr.skillBag.Skills.Count)
                    {
                        break;
                    }

                    var skill = SkillMgr.skillBag.Skills[i];

                    SetPetBattleSkillParams(skill, data.SkillLevels[i]);

                    SkillMgr.EquipSkill(SkillCollectionType.PVESkillBag, skill.Id, i);
                    SkillMgr.EquipSkill(SkillCollectionType.PVPSkillBag, skill.Id, i);
                }
            }
        }

        public void SetPetBattleSkillParams(Skill skill, int level)
        {
            skill.Level = level;
            // Every row matching both the skill id and the level applies, in table order, so later
            // rows overwrite earlier ones; zero parameters keep the current value.
            foreach (pet_battle_skill_config element in PrototypeStorage.Instance.dict_pet_battle_skill_config.Values)
            {
                if (element.skill_id == skill.Id && element.skill_level == level)
                {
                    if (element.param_value1 != 0)
                    {
                        skill.SetParam(1, element.param_value1);
                    }
                    if (element.param_value2 != 0)
                    {
                        skill.SetParam(2, element.param_value2);
                    }
                    if (element.param_value3 != 0)
                    {
                        skill.SetParam(3, element.param_value3);
                    }

                    if (element.effect_value != null && element.effect_value!=string.Empty)
                    {
                        // effect_value holds extra id/value pairs, and each pair is written as the
                        // parameter with that id.
                        List<id_and_float> idFloats = DataParserHelper.getIdAndFloatsFromString(element.effect_value);
                        if (idFloats != null)
                        {
                            foreach (id_and_float id in idFloats)
                            {
                                skill.SetParam(id.id, id.value);
                            }
                        }
                    }

                }
            }
        }

        public override void Active()
        {
            base.Active();
        }

        public override void InitConversation()
        {
            base.InitConversation();

            foreach (var item in PrototypeStorage.Instance.dict_balloon_config.Values)
            {
                // Only balloon rows of caster type 2 are read. A caster_id of 0 matches every pet;
                // any other caster_id must equal PetId.
                if (item.caster_type == 2)
                {
                    if(item.caster_id==PetId ||  item.caster_id == 0)
                    {
                        ConversationMgr.AddConversationByPrototype(item);
                    }
                }
            }
        }

        public void ActivePetAura()
        {
            // The aura is fetched from the pool once and kept until Recycle. It is parented to the
            // owning actor and given a ShadowOnGround if it lacks one.
            if (PetAura == null)
            {
                PetAura = ObjectPool.GetPooledObject("Fx_PetAura");
                if (PetAura != null)
                {
                    PetAura.transform.SetParent(OwnerActor.transform);
                    if (PetAura.GetComponent<ShadowOnGround>() == null)
                    {
                        PetAura.AddComponent<ShadowOnGround>();
                    }
                }
            }

            if (OwnerActor != null)
            {
                // The actor's own shadow is hidden while the aura is shown.
                if (OwnerActor.Shadow != null)
                {
                    OwnerActor.Shadow.gameObject.SetActive(false);
                }
            }
        }

        public override void Recycle()
        {
            if (PetAura != null)
            {
                // The aura goes back to the pool before base recycling. Clearing the reference
                // lets the next ActivePetAura fetch a new one.
                ObjectPool.ReturnObjectToPool(PetAura);
                PetAura = null;
            }

            base.Recycle();
        }

        public override void TeleportIn()
        {
            base.TeleportIn();

            // A pooled effect plays at the actor's position; when the pool yields none, the
            // teleport runs without it.
            GameObject fx = ObjectPool.GetPooledObject("Fx_Skill_worg_shunyi_01");
            if (fx != null)
            {
                fx.transform.position = OwnerActor.transform.position;
                ParticleHandler.Play(fx, true);
            }
        }

        public override void ApplyDamage(Damage dmg)
        {
        }

        public override void Die(Damage damage, bool instantRemove)
        {
            base.Die(damage, instantRemove);

            //模拟客户的一次自动销毁
            if (instantRemove)
            {
                // An instant removal marks the pet deleted at once; otherwise RemoveJob does it
                // after 0.1 seconds.
                IsDeleted = true;
            }
            else
            {
                Job.Make(RemoveJob());
            }
        }

        IEnumerator RemoveJob()
        {
            yield return new WaitForSeconds(0.1f);
            IsDeleted = true;
        }

        public override void SetupObject(params object[] setupParameters)
        {
            // Two parameters mean a master and an asset, and an asset that is not a CharacterAsset
            // skips InitWithAsset. Any other count goes to the base setup, and Init runs in both
            // cases.
            if (setupParameters.Length == 2)
            {
                this.Master = setupParameters[0] as Character;
                CharacterAsset asset = setupParameters[1] as CharacterAsset;
                if (asset != null)
                {
                    InitWithAsset(asset);
                }
            }
            else
            {
                base.SetupObject(setupParameters);
            }

            Init();
        }
    }


}
