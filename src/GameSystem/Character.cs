/*
 * Holds one game character's runtime state: stats, skills, cooldowns, buffs, equipment, AI and the
 * scene Actor that shows it. Most subsystems are created lazily on first property access and get a
 * back reference to this character, so any getter may allocate. The usual path is construction or
 * SetupObject, then InitWithAsset to load stats, skills and body parts, and BindEvents to hook the
 * equipment slot events that feed CalculateEquipment and CalculateEquipmentsStats. ApplyDamage
 * moves shield and health and can lead to Die. Recycle releases or clears everything and raises
 * Disposing so the object can go back to a pool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AISystem;
using GameSystem.ItemSystem;
using GameSystem.SkillSystem;
using UnityEngine;
using Utility.JobSystem;
using Utility;
using WelriLix.Util.Notify;

namespace GameSystem
{
    [Serializable]
    public class Character : IStatCharacter, IBuffableCharacter, ISkillCharacter, IAICharacter, ILevelupCharacter, IObjectPoolMethods
    {
        /// <summary>
        /// Counter shared by every Character instance. GetAutoIncreasedID returns the current value
        /// and then increments it, so the first call returns 0.
        /// </summary>
        protected static int _autoIncreaseId;
        protected int _id;
        protected int _uid;
        protected string _name;
        protected string _description;
        protected CharacterClassType _classType;
        protected Profession _profession;
        protected Rebirth _rebirth;

        protected CharacterStats _stats;
        protected SkillManager _skillMgr;
        protected CoolDownCollection _coolDowns;
        protected BuffContainer _buffs;
        protected ConversationManager _conversationMgr;

        [SerializeField]
        protected AIManager _aiMgr;

        protected EvolveManager _evolveMgr;

        protected Alignment _alignment;
        protected Actor _actor;
        protected Actor _uiActor;
        protected Skill _currentSkill;
        protected AnimationManager _animationMgr;
        protected CharacterStateCollection _charaStates;
        protected Combo _combo;
        protected SkillCombo _skillCombo;
        protected AIBase _ai;
        protected AINaviationAgent _aiNaviAgent;
        protected EquipmentSlots _equipmentSlots;
        protected EntityLevel _level;
        protected EquipmentAttacher _equipmentAttacher;
        protected Sprite _icon;
        protected string _iconName;
        protected GameObject _deathEffect;
        protected Damage _lastApplyDamage;

        protected string _prefabName;
        /// <summary>
        /// Starts empty. ChangeModel treats an empty name as "no actor spawned yet" and then skips
        /// reading the old actor's transform.
        /// </summary>
        protected string _currentPrefabName = string.Empty;

        protected string _aiName;
        protected string _defaultSE;
        protected Dictionary<CharacterModelType, GameObject> _prefabs;
        protected Dictionary<CharacterModelType, string> _prefabNames;
        protected Character _master;

        /// <summary>
        /// Multiplies the navigation agent radius in Radius. The default of 1 leaves the radius
        /// unscaled.
        /// </summary>
        protected float _scaleSize = 1.0f;

        protected bool _realDead;
        protected bool _isActive;

        protected float _attackRange;
        protected int _power;
        protected int _rebirthLevel;
        protected int _professionId;

        /// <summary>
        /// Handle to a running RecoverJob coroutine. ApplyDamage and Recycle kill it, so any
        /// incoming damage or heal stops gradual regeneration.
        /// </summary>
        protected Job recoverJob;
        protected bool _deleted;
        public bool Recycling = false;
        /// <summary>
        /// Starts true, and only Init(int) and InitWithAsset set it false. A character built with
        /// the parameterless constructor therefore reports IsDead as true until it is initialised.
        /// </summary>
        protected bool _recycled = true;
        protected bool _isSyncPower = false;
        /// <summary>
        /// When false, CalculateEquipment and CalculateEquipmentsStats return at once and equipment
        /// modifiers are left as they are.
        /// </summary>
        protected bool _calculateStats = true;

        /// <summary>
        /// These three argument objects are reused for every raise of their events, so each raise
        /// overwrites what the last one carried. Handlers must copy any values they need rather
        /// than keep the object.
        /// </summary>
        private SkillCastEventArgs skillCastEvent = new SkillCastEventArgs();
        private DamageEventArgs damageEvent = new DamageEventArgs();
        private CharacterEventArgs charaEvent = new CharacterEventArgs();

        public int Id { get { return _id; } set { _id = value; } }
        public int UID { get { return _uid; } set { _uid = value; } }
        public String Name { get { return _name; } set { _name = value; } }
        public String Description { get { return _description; } set { _description = value; } }
        public string DefaultSE { get { return _defaultSE; } set { _defaultSE = value; } }
        public bool IsDeleted { get { return _deleted; } set { _deleted = value; } }
        public CharacterClassType ClassType { get { return _classType; } set { _classType = value; } }
        public Damage LastApplyDamage { get { return _lastApplyDamage; } set { _lastApplyDamage = value; } }

        /// <summary>
        /// Resolved lazily from EvolveMgr using ProfessionId and RebirthLevel. Both of those
        /// setters reset the cache to null, so the next read looks it up again.
        /// </summary>
        public Profession profession 
        {
            get
            {
                if (_profession == null)
                {
                    _profession = EvolveMgr.GetEvolveProfession(ProfessionId, RebirthLevel);
                }
                return _profession;
            }
            set { _profession = value; }
        }

        /// <summary>
        /// Cached like profession and keyed only by RebirthLevel. The RebirthLevel setter and
        /// Recycle clear it.
        /// </summary>
        public Rebirth rebirth
        {
            get
            {
                if (_rebirth == null)
                {
                    _rebirth = EvolveMgr.GetEvolveRebirth(RebirthLevel);
                }
                return _rebirth;
            }
            set { _rebirth = value; }
        }

        public event EventHandler Disposing;

        /// <summary>
        /// Post-increment: returns the value before the shared counter is bumped. For example, a
        /// counter at 5 returns 5 and becomes 6.
        /// </summary>
        protected static int GetAutoIncreasedID()
        {
            return _autoIncreaseId++;
        }

        /// <summary>
        /// Assigning the skill already current does nothing. Otherwise the old skill gets
        /// OnEndCastSkill, loses its sing handlers and is stopped before the new one raises
        /// OnCastSkill and gets hooked. Assigning null just ends the current cast, which Die relies
        /// on.
        /// </summary>
        public Skill CurrentSkill
        {
            get { return _currentSkill; }
            set
            {
                GameDebug.BeginSample("CurrentSkill.set");
                if (value != _currentSkill)
                {
                    if (_currentSkill != null)
                    {
                        if (OnEndCastSkill != null)
                        {
                            // The shared skillCastEvent carries the old skill here and is then
                            // overwritten with the new skill below. End handlers must read it
                            // immediately.
                            skillCastEvent.skill = _currentSkill;
                            this.OnEndCastSkill(this, skillCastEvent);
                        }
                        this._currentSkill.OnSingBegin -= new EventHandler<SkillBehaviourArgs>(OnSkillSingBeginCallback);
                        this._currentSkill.OnSingEnd -= new EventHandler<SkillBehaviourArgs>(OnSkillSingEndCallback);
                        _currentSkill.StopCast();
                    }
                    if (value != null)
                    {
                        if (OnCastSkill != null)
                        {
                            skillCastEvent.skill = value;
                            this.OnCastSkill(this, skillCastEvent);
                        }
                        value.OnSingBegin += new EventHandler<SkillBehaviourArgs>(OnSkillSingBeginCallback);
                        value.OnSingEnd += new EventHandler<SkillBehaviourArgs>(OnSkillSingEndCallback);
                    }
                    _currentSkill = value;
                }
                GameDebug.EndSample();
            }
        }
        public float ScaleSize { get { return _scaleSize; } set { _scaleSize = value; } }
        /// <summary>
        /// AINaviAgent is null when there is no OwnerActor, so this needs a spawned actor. For
        /// example, an agent radius of 0.5 with ScaleSize 2 gives 1.
        /// </summary>
        public float Radius { get { return AINaviAgent.Radius *  ScaleSize; } }
        public AnimationManager AnimationMgr
        {
            get
            {
                if (_animationMgr == null)
                {
                    _animationMgr = new AnimationManager();
                    _animationMgr.ParentChara = this;
                }
                return _animationMgr;
            }
        }
        public CharacterStateCollection CharaStates
        {
            get
            {
                if (_charaStates == null)
                {
                    _charaStates = new CharacterStateCollection();
                    _charaStates.ParentChara = this;
                }
                return _charaStates;
            }
        }
        public EvolveManager EvolveMgr
        {
            get
            {
                if (_evolveMgr == null)
                {
                    _evolveMgr = new EvolveManager();
                    _evolveMgr.ParentChara = this;
                    _evolveMgr.Init();
                }
                return _evolveMgr;
            }
        }
        public Combo combo
        {
            get
            {
                if (_combo == null)
                {
                    _combo = new Combo();
                }
                return _combo;
            }
        }
        public SkillCombo skillCombo
        {
            get
            {
                if (_skillCombo == null)
                {
                    _skillCombo = new SkillCombo();
                    _skillCombo.ParentChara = this;
                }
                return _skillCombo;
            }
        }
        public ConversationManager ConversationMgr
        {
            get
            {
                if (_conversationMgr == null)
                {
                    _conversationMgr = new ConversationManager();
                    _conversationMgr.ParentChara = this;
                }
                return _conversationMgr;
            }
        }
        /// <summary>
        /// Unlike the other lazy getters, this one restores the parent link on every access
        /// whenever it is null, not only when the container is first created.
        /// </summary>
        public BuffContainer Buffs
        {
            get
            {
                if (_buffs == null)
                    _buffs = new BuffContainer();
                if (_buffs.ParentChara == null)
                    _buffs.ParentChara = this;
                return _buffs;
            }
        }
        /// <summary>
        /// The layer is reapplied only when the value actually changes, and SetLayerByAlignment
        /// does nothing while there is no OwnerActor.
        /// </summary>
        public Alignment ActorAlignment
        {
            get
            {
                return _alignment;
            }
            set
            {
                if (_alignment != value)
                {
                    _alignment = value;
                    SetLayerByAlignment();
                }
            }
        }
        /// <summary>
        /// The default instance comes from the CharacterStats object pool. Replacing it recycles
        /// the previous instance back to the pool, so nobody may keep using the old reference. The
        /// setter does not set Parent on the new value.
        /// </summary>
        public virtual CharacterStats Stats
        {
            get
            {
                if (_stats == null)
                {
                    _stats = ObjectPool<CharacterStats>.Instance.GetObjectFromPool();
                    _stats.Parent = this;
                }
                return _stats;
            }
            set
            {
                if (_stats != value)
                {
                    if (_stats != null)
                    {
                        _stats.Recycle();
                    }
                    _stats = value;
                }
            }
        }
        public SkillManager SkillMgr
        {
            get
            {
                if (_skillMgr == null)
                {
                    _skillMgr = new SkillManager();
                    _skillMgr.ParentChara = this;
                }
                return _skillMgr;
            }
        }
        public AIManager AIMgr
        {
            get
            {
                if (_aiMgr == null)
                {
                    _aiMgr = new AIManager();
                    _aiMgr.ParentChara = this;
                }
                return _aiMgr;
            }
        }
        public CoolDownCollection CoolDowns
        {
            get
            {
                if (_coolDowns == null)
                {
                    _coolDowns = new CoolDownCollection();
                    _coolDowns.ParentChara = this;
                }
                return _coolDowns;
            }
        }

        /// <summary>
        /// Assigning a different non-null AI runs InitConversation, which clears the conversation
        /// manager. Assigning null or the same instance does not.
        /// </summary>
        public AIBase AI 
        { 
            get 
            { 
                return _ai; 
            } 
            set 
            {
                if (_ai != value)
                {
                    _ai = value;
                    if (_ai != null)
                    {
                        InitConversation();
                    }
                }
            } 
        }
        public AINaviationAgent AINaviAgent 
        { 
            get 
            {
                if (OwnerActor == null)
                    return null;

                return OwnerActor.aiNaviAgent; 
            } 
        }
        public Actor OwnerActor
        {
            get
            {
                return _actor;
            }
            set
            {
                _actor = value;
            }
        }
        public Actor UIActor
        {
            get
            {
                return _uiActor;
            }
            set
            {
                _uiActor = value;
            }
        }
        /// <summary>
        /// Slots are initialised once on creation. BindEvents and UnbindEvents go through this
        /// getter, so they also create the slots if needed.
        /// </summary>
        public EquipmentSlots equipmentSlots
        {
            get
            {
                if (_equipmentSlots == null)
                {
                    _equipmentSlots = new EquipmentSlots();
                    _equipmentSlots.ParentChara = this;
                    _equipmentSlots.InitSlots();
                }
                return _equipmentSlots;
            }
        }
        /// <summary>
        /// Falls back to a DefaultLevel bound to this character. The getter is virtual so
        /// subclasses can supply another level type.
        /// </summary>
        public virtual EntityLevel Level
        {
            get
            {
                if (_level == null)
                {
                    _level = new DefaultLevel();
                    _level.ParentChara = this;
                }
                return _level;
            }
        }
        public EquipmentAttacher equipmentAttacher
        {
            get
            {
                if (_equipmentAttacher == null)
                {
                    _equipmentAttacher = new EquipmentAttacher();
                    _equipmentAttacher.ParentChara = this;
                }
                return _equipmentAttacher;
            }
        } 

        public CharacterMovement Movement
        {
            get
            {
                if (OwnerActor != null)
                    return OwnerActor.Movement;
                return null;
            }
        }

        public bool IsActive { get { return _isActive; } set { _isActive = value; } }
        public string IconName { get { return _iconName; } set { _iconName = value; } }
        public bool Recycled { get { return _recycled; } set { _recycled = value; } }
        public bool IsSyncPower { get { return _isSyncPower; } set { _isSyncPower = value; } }
        public bool IsCalculateStats { get { return _calculateStats; } set { _calculateStats = value; } }

        /// <summary>
        /// Recomputed on every read through the Debug, Buff, Dress, Default priority chain in
        /// GetPrefabName(). It is never cached.
        /// </summary>
        public string PrefabName
        {
            get
            {
                return GetPrefabName();
            }
        }

        public string AIName { get { return _aiName; } set { _aiName = value; } }
        
        public string DefaultPrefabName
        {
            get
            {
                return GetPrefabName(CharacterModelType.Default);
            }
        }
        public GameObject DeathEffect
        {
            get
            {
                return _deathEffect;
            }
            set
            {
                _deathEffect = value;
            }
        }
        public string CurrentPrefabName { get { return _currentPrefabName; } set { _currentPrefabName = value; } }

        /// <summary>
        /// A missing icon yields the shared dummy icon from AssetManager without storing it, so the
        /// field stays null.
        /// </summary>
        public  Sprite Icon
        {
            get
            {
                if (_icon == null)
                {
                    return AssetManager.Instance.DummyIcon;
                }
                return _icon;
            }
            set
            {
                _icon = value;
            }
        }

        public bool IsRealDead { get { return _realDead; } set { _realDead = value; } }
        public Dictionary<CharacterModelType, GameObject> Prefabs
        {
            get
            {
                if (_prefabs == null)
                    _prefabs = new Dictionary<CharacterModelType, GameObject>();
                return _prefabs;
            }
        }
        public Dictionary<CharacterModelType, string> PrefabNames
        {
            get
            {
                if (_prefabNames == null)
                    _prefabNames = new Dictionary<CharacterModelType, string>();
                return _prefabNames;
            }
        }
        /// <summary>
        /// A value of 0 means "not yet computed". The range is taken from the default skill's
        /// CastRange on first read. If there is no default skill, or its range is 0, the lookup
        /// repeats on every read.
        /// </summary>
        public float AttackRange
        {
            get
            {
                if (_attackRange == 0)
                {
                    if (SkillMgr.DefaultSkill != null)
                        _attackRange = SkillMgr.DefaultSkill.CastRange;
                }
                return _attackRange;
            }
        }
        /// <summary>
        /// Any stored value of 1 or less triggers UpdatePower on read. UpdatePower only
        /// recalculates for the current player, so for other characters the stored value is
        /// returned unchanged.
        /// </summary>
        public virtual int Power
        {
            get
            {
                if (_power <= 1)
                {
                    UpdatePower();
                }
                return _power;
            }
            set { _power = value; }
        }
        /// <summary>
        /// The order matters: the RebirthLevel stat base is written and the rebirth and profession
        /// caches are cleared before OnCharacterRebirth fires. Handlers therefore see the new
        /// rebirth data, and power is recalculated last.
        /// </summary>
        public int RebirthLevel
        {
            get { return _rebirthLevel; }
            set
            {
                if (_rebirthLevel != value)
                {
                    ActorStat stat = Stats.CreateOrGetStat(ActorStatType.RebirthLevel);
                    stat.BaseValueRaw = value;
                    _rebirthLevel = value;
                    _rebirth = null;
                    _profession = null;

                    if (OnCharacterRebirth != null)
                    {
                        charaEvent.Chara = this;
                        OnCharacterRebirth(this, charaEvent);
                    }
                    UpdatePower();
                }
            }
        }

        /// <summary>
        /// The profession cache is cleared before TriggerProfessionChange, so listeners reading
        /// profession get the entry for the new id. Setting the same id raises nothing.
        /// </summary>
        public int ProfessionId
        {
            get { return _professionId; }
            set 
            {
                if (_professionId != value)
                {
                    _professionId = value;
                    _profession = null;
                    TriggerProfessionChange();
                }
            }
        }

        public Character Master
        {
            get { return _master; }
            set { _master = value; }
        }

        #region events
        public event EventHandler<DamageEventArgs> OnTakeDamage;
        public event EventHandler<DamageEventArgs> OnMadeDamage;
        public event EventHandler<DamageEventArgs> OnTargetDead;
        public event EventHandler<SkillCastEventArgs> OnCastSkill;
        public event EventHandler<SkillCastEventArgs> OnEndCastSkill;
        public event EventHandler<CharacterEventArgs> OnCharacterDie;
        public event EventHandler<EquipmentEventArgs> OnEquip;
        public event EventHandler<EquipmentEventArgs> OnRemoveEquipment;
        public event EventHandler<AIChangeEventArgs> OnAIChange;
        public event EventHandler<CharacterEventArgs> OnCharacterRebirth;
        public event EventHandler OnEquipmentChange;
        public event EventHandler OnPowerChanged;

        #region custom event
        public event EventHandler<SkillCastEventArgs> OnActiveNextSkill;
        public event EventHandler<SkillCastEventArgs> OnDisableNextSkill;
        public event EventHandler<DamageEventArgs> OnKillCharacter;
        public event EventHandler<SkillCastEventArgs> OnSingBegin;
        public event EventHandler<SkillCastEventArgs> OnSingEnd;
        public event EventHandler OnRebirthLevelChange;
        public event EventHandler OnProfessionChange;
        #endregion
        #endregion

        /// <summary>
        /// BindEvents adds handlers without checking for earlier ones. Calling Init on a character
        /// whose constructor already bound events subscribes the equipment callbacks a second time.
        /// </summary>
        public virtual void Init()
        {
            BindEvents();
            EvolveMgr.Init();
            AnimationMgr.Init();
        }

        /// <summary>
        /// Prefabs is cleared before loading, so a Default model from an earlier use of a pooled
        /// object does not survive. The asset is looked up by id in CharacterDatabase.
        /// </summary>
        protected void Init(int charId)
        {
            Recycled = false;
            CharacterAsset asset = CharacterDatabase.Instance.GetById(charId);
            Prefabs.Clear();
            InitWithAsset(asset);
            BindEvents();
        }

        public Character()
        {
        }

        public Character(Character master, int charId)
        {
            Master = master;
            Init(charId);
        }

        public Character(int charId)
        {
            Init(charId);
        }

        /// <summary>
        /// Unlike Init(int), these asset constructors do not clear Prefabs first. InitWithAsset
        /// overwrites only the Default entry.
        /// </summary>
        public Character(Character master, CharacterAsset asset)
        {
            Master = master;
            InitWithAsset(asset);
            BindEvents();
        }

        public Character(CharacterAsset asset)
        {
            InitWithAsset(asset);
            BindEvents();
        }

        

        /// <summary>
        /// Sets identity and models from the asset first, because Stats.ConfigurateStats below
        /// reads the Id just assigned. Skills and body parts are configured afterwards.
        /// </summary>
        public virtual void InitWithAsset(CharacterAsset asset)
        {
            GameDebug.BeginSample("Character.InitWithAsset");
            Recycled = false;
            this.Id = asset.Id;
            this.ClassType = asset.ClassType;
            DeathEffect = asset.DeathEffect;
            // A null model leaves any existing Default prefab in place rather than removing it.
            if (asset.Model != null)
            {
                if (!Prefabs.ContainsKey(CharacterModelType.Default))
                {
                    Prefabs.Add(CharacterModelType.Default, asset.Model);
                }
                else
                {
                    Prefabs[CharacterModelType.Default] = asset.Model;
                }
            }

            Icon = asset.Icon;
            IconName = asset.IconName;

            Stats.ConfigurateStats(Id);

            int i = 0;

            //Configurate skill
            GameDebug.BeginSample("Character.InitWithAsset.AddSkill");
            // Every asset skill is added to SkillMgr. For an exact Pet type only NormalAttck
            // skills are levelled and equipped, and the others stay added but unequipped. The bag
            // index is the asset index, so gaps appear: skills [normal, other, normal] equip at
            // indices 0 and 2.
            for (i = 0; i < asset.Skills.Count; i++)
            {
                var skillId = asset.Skills[i];
                Skill skill = SkillMgr.AddSkill(skillId);
                if (skill != null)
                {
                    // This compares exact types, so a subclass of Pet is not filtered.
                    if (GetType() == typeof(Pet))
                    {
                        if (skill.SkillType != SkillType.NormalAttck)
                            continue;
                    }

                    skill.Level = 1;
                    SkillMgr.EquipSkill(SkillCollectionType.PVESkillBag, skillId, i);
                }
            }
            GameDebug.EndSample();

            //Change body parts
            GameDebug.BeginSample("Character.InitWithAsset.setBodyParts");
            // Each body part sets its slot's default model. The default name is written only for a
            // non-null model, so a null entry keeps whatever name the slot already had.
            for (i = 0; i < asset.BodyParts.Count; i++)
            {
                BodyPartAsset bodyPartAsset = asset.BodyParts[i];
                EquipmentSlot slot = equipmentSlots.GetSlot(bodyPartAsset.Slot);
                slot.DefaultModel = bodyPartAsset.Model;
                if (bodyPartAsset.Model != null)
                    slot.DefaultModelName = bodyPartAsset.Model.name;
            }
            GameDebug.EndSample();
            GameDebug.EndSample();
        }

        /// <summary>
        /// Resolves the active model name by priority: Debug, then Buff, then Dress, then Default.
        /// Within each type an explicit name comes before the prefab's own name. An empty name
        /// counts as absent, and the result is empty when no type has anything.
        /// </summary>
        public string GetPrefabName()
        {
            string name = GetPrefabName(CharacterModelType.Debug);
            GameObject prefab = GetPrefab(CharacterModelType.Debug);
            
            if (name != string.Empty)
                return name;

            if (prefab != null)
                return prefab.name;

            name = GetPrefabName(CharacterModelType.Buff);
            if (name != string.Empty)
                return name;

            prefab = GetPrefab(CharacterModelType.Buff);
            if (prefab != null)
                return prefab.name;

            name = GetPrefabName(CharacterModelType.Dress);
            if (name != string.Empty)
                return name;

            prefab = GetPrefab(CharacterModelType.Dress);
            if (prefab != null)
                return prefab.name;

            name = GetPrefabName(CharacterModelType.Default);
            if (name != string.Empty)
                return name;

            prefab = GetPrefab(CharacterModelType.Default);
            if (prefab != null)
                return prefab.name;

            return name;
        }

        /// <summary>
        /// Uses the same Debug, Buff, Dress, Default priority as GetPrefabName(). Each failed
        /// attempt still overwrites CurrentPrefabName, so it ends up holding the name of the last
        /// type tried.
        /// </summary>
        public GameObject CreatePrefabObject()
        {
            GameObject obj = null;
            obj = CreatePrefabObject(CharacterModelType.Debug);
            if (obj != null)
                return obj;

            obj = CreatePrefabObject(CharacterModelType.Buff);
            if (obj != null)
                return obj;

            obj = CreatePrefabObject(CharacterModelType.Dress);
            if (obj != null)
                return obj;

            obj = CreatePrefabObject(CharacterModelType.Default);
            return obj;

            
        }

        /// <summary>
        /// A stored prefab object is preferred over the name. When neither exists the result is
        /// null, and CurrentPrefabName is still set, to an empty string.
        /// </summary>
        private GameObject CreatePrefabObject(CharacterModelType type)
        {
            GameObject obj = null;
            GameObject prefab = null;
            string prefabName = string.Empty;
            prefab = GetPrefab(type);
            prefabName = GetPrefabName(type);
            if (prefab != null)
            {
                obj = ObjectPool.GetPooledObject(prefab);
            }
            else if (prefabName != string.Empty)
            {
                obj = ObjectPool.GetPooledObject(prefabName);
            }
            CurrentPrefabName = prefabName;
            return obj;
        }

        /// <summary>
        /// Only flags the character and shows the actor. Stats and cooldowns are not touched here.
        /// </summary>
        public virtual void Active()
        {
            IsActive = true;
            if (OwnerActor != null)
            {
                OwnerActor.gameObject.SetActive(true);
            }
            
        }

        /// <summary>
        /// Battle cooldowns and skill buffs are cleared before the actor is hidden, so a
        /// deactivated character comes back without leftover combat state.
        /// </summary>
        public virtual void Deactive()
        {
            CoolDowns.ClearBattleCoolDown();
            Buffs.ClearSkillBuffs();
            IsActive = false;
            if (OwnerActor != null)
            {
                OwnerActor.gameObject.SetActive(false);
            }
            
        }

        /// <summary>
        /// Reloads stats and clears the real-death flag so the character can take part in fights
        /// again.
        /// </summary>
        public virtual void ConfigurateCharacter()
        {
            Stats.ConfigurateStats();
            IsRealDead = false;
        }

        /// <summary>
        /// Rebinding the animator resets the actor's animation state before the skill bag and
        /// battle cooldowns are reset.
        /// </summary>
        public virtual void Reset()
        {
            if (OwnerActor != null)
            {
                OwnerActor.ActorAnimator.Rebind();
            }
            IsRealDead = false;
            ResetSkills();
        }
        
        /// <summary>
        /// Recycled makes a second call a no-op. Recycling is true during teardown, so IsDead
        /// reports true while components are being released. Scalars are reset directly, bypassing
        /// the setters so no rebirth or profession events fire. Some subsystems are only released
        /// and kept for reuse, while stats, animation manager, AI and the prefab dictionary are
        /// dropped.
        /// </summary>
        public virtual void Recycle()
        {
            if (Recycled)
                return;
            Recycling = true;
            if (OwnerActor != null)
            {
                // The actor goes back to the object pool instead of being destroyed, after Release
                // has been called on it.
                OwnerActor.Release();
                ObjectPool.ReturnObjectToPool(OwnerActor.gameObject);
                OwnerActor = null;
            }

            // Outside subscribers are removed before this character unhooks its own equipment slot
            // handlers. Disposing is not part of ClearEvents, so its subscribers survive and are
            // told below.
            ClearEvents();
            UnbindEvents();

            _professionId = 0;
            _rebirthLevel = 0;
            _power = 0;
            _rebirth = null;
            _profession = null;

            if (_currentSkill != null)
            {
                _currentSkill.Recycle();
                _currentSkill = null;
            }

            if (_coolDowns != null)
            {
                _coolDowns.Release();
            }

            if (_skillMgr != null)
            {
                _skillMgr.Release();
            }

            if (_buffs != null)
            {
                _buffs.Release();
            }
            if (_evolveMgr != null)
            {
                _evolveMgr.Release();
            }
            if (_conversationMgr != null)
            {
                _conversationMgr.Release();
            }
            

            if (_animationMgr != null)
            {
                _animationMgr.Release();
                _animationMgr = null;
            }

            //clear for pooling
            if (_stats != null)
            {
                _stats.Recycle();
                _stats = null;
            }

            if (_equipmentSlots != null)
            {
                _equipmentSlots.Recycle();
            }

            if (_combo != null)
            {
                _combo.Release();
            }
            if (_equipmentAttacher != null)
            {
                _equipmentAttacher.Release();
            }
            if (_aiMgr != null)
            {
                _aiMgr.Recycle();
            }

            if (recoverJob != null)
            {
                recoverJob.KillJob();
                recoverJob = null;
            }

            if (_ai != null)
            {
                _ai.Release();
                _ai = null;
            }

            CurrentPrefabName = string.Empty;
            if (_prefabNames != null)
            {
                _prefabNames.Clear();
            }
            if (_prefabs != null)
            {
                _prefabs.Clear();
                _prefabs = null;
            }
            
            IsDeleted = false;
            IsRealDead = false;
            Recycled = true;
            Recycling = false;

            // Raised last, after Recycled is true, so listeners see a fully reset character. The
            // event arguments are null.
            if (Disposing != null)
            {
                this.Disposing(this, null);
            } 
        }

        /// <summary>
        /// Goes through the RebirthLevel and ProfessionId setters, so their events and the power
        /// update fire. Stats are reconfigured from the copied Id before the character level is
        /// applied, so the level is not overwritten by the reconfiguration.
        /// </summary>
        public virtual void CopyFrom(Character chara)
        {
            Id = chara.Id;
            RebirthLevel = chara.RebirthLevel;
            ProfessionId = chara.ProfessionId;
            Stats.ConfigurateStats(Id);
            Stats.CharacterLevel = chara.Stats.CharacterLevel;
            Level.CopyFrom(chara.Level);
            SkillMgr.CopyFrom(chara.SkillMgr);
            equipmentSlots.CopyFrom(chara.equipmentSlots);
        }

        /// <summary>
        /// Unlike CopyFrom, this keeps the current rebirth and profession. It adds or overwrites
        /// prefabs per source key, leaving keys the source lacks, then rebuilds the model if the
        /// resolved prefab name changed.
        /// </summary>
        public virtual void UpdateFrom(Character chara)
        {
            Id = chara.Id;
            Stats.ConfigurateStats(Id);
            Stats.CharacterLevel = chara.Stats.CharacterLevel;
            Level.CopyFrom(chara.Level);
            SkillMgr.CopyFrom(chara.SkillMgr);
            foreach (CharacterModelType type in chara.Prefabs.Keys)
            {
                this.Prefabs[type] = chara.Prefabs[type];
            }
            equipmentSlots.UpdateFrom(chara.equipmentSlots);
            ChangeModel();            
        }

        /// <summary>
        /// Counts as dead while recycled or recycling, when there is no Health stat, or when
        /// current health is 0 or less.
        /// </summary>
        public bool IsDead()
        {
            if (Recycled || Recycling)
                return true;

            ActorVital stat = Stats.GetStat<ActorVital>(ActorStatType.Health);
            if (stat == null)
                return true;

            if (stat.CurrentValue <= 0)
                return true;

            return false;
        }
        /// <summary>
        /// None is never a valid key and always yields null.
        /// </summary>
        public GameObject GetPrefab(CharacterModelType type)
        {
            if (type == CharacterModelType.None)
                return null;
            if (Prefabs.ContainsKey(type))
            {
                return Prefabs[type];
            }
            return null;
        }
        /// <summary>
        /// Adds or replaces the prefab for the type. None is ignored.
        /// </summary>
        public void SetPrefab(CharacterModelType type, GameObject prefab)
        {
            if (type == CharacterModelType.None)
                return;
            if (!Prefabs.ContainsKey(type))
            {
                Prefabs.Add(type, prefab);
            }
            else
            {
                Prefabs[type] = prefab;
            }
        }
        /// <summary>
        /// Adds or replaces the explicit name for the type. This name wins over the prefab's own
        /// name in GetPrefabName(type).
        /// </summary>
        public void SetPrefabName(CharacterModelType type, string prefabName)
        {
            if (type == CharacterModelType.None)
                return;
            if (!PrefabNames.ContainsKey(type))
            {
                PrefabNames.Add(type, prefabName);
            }
            else
            {
                PrefabNames[type] = prefabName;
            }
        }
        /// <summary>
        /// An explicit name wins over the stored prefab's name. None, or a type with neither entry,
        /// gives an empty string.
        /// </summary>
        public string GetPrefabName(CharacterModelType type)
        {
            if (type == CharacterModelType.None)
                return string.Empty;
            if (PrefabNames.ContainsKey(type))
            {
                return PrefabNames[type];
            }
            if (Prefabs.ContainsKey(type))
            {
                return Prefabs[type].name;
            }
            return string.Empty;
        }

        /// <summary>
        /// Only Monster and Player map to named layers. Any other alignment, or a missing actor,
        /// leaves the layer unchanged.
        /// </summary>
        public virtual void SetLayerByAlignment()
        {
            if (OwnerActor != null)
            {
                switch (_alignment)
                {
                    case Alignment.Monster:
                        OwnerActor.gameObject.layer = LayerMask.NameToLayer("Monster");
                        break;
                    case Alignment.Player:
                        OwnerActor.gameObject.layer = LayerMask.NameToLayer("Player");
                        break;
                }
            }
        }
        /// <summary>
        /// Any hit, healing included, kills a running recovery job first. isAlive is taken before
        /// the value is applied, so damage and healing to a dead character, and negative values,
        /// are ignored, and only the hit that crosses to zero triggers death.
        /// </summary>
        public virtual void ApplyDamage(Damage dmg)
        {
            GameDebug.BeginSample("ApplyDamage");
            LastApplyDamage = dmg;
            if (recoverJob != null)
            {
                recoverJob.KillJob();
                recoverJob = null;
            }

            // The shield attribute is created on demand, while Health must already exist because
            // its current value is read directly.
            ActorVital shieldStat = (ActorVital)Stats.CreateOrGetAttribute(ActorStatType.Shield);
            ActorVital hp = Stats.GetStat<ActorVital>(ActorStatType.Health);
            bool isAlive = hp.CurrentValue > 0;
            if (isAlive && dmg.DamageValue >= 0)
            {
                if (dmg.DamageType == SkillDamageType.Heal)
                {
                    hp.CurrentValue += dmg.DamageValue;
                }
                else
                {
                    // The shield absorbs first and the leftover hits health. Damage 30 against
                    // shield 10 gives leftover 20, shield 0 and health -20. Damage 5 against
                    // shield 10 gives leftover 0 and shield 5, with health untouched.
                    // dmg.DamageValue is overwritten, so callers see the value after the shield.
                    if (shieldStat.CurrentValue > 0)
                    {
                        int reducedDamageValue = dmg.DamageValue - (int)shieldStat.CurrentValue;
                        shieldStat.CurrentValue -= dmg.DamageValue;
                        if (shieldStat.CurrentValue < 0)
                        {
                            shieldStat.CurrentValue = 0;
                        }
                        if (reducedDamageValue < 0)
                        {
                            reducedDamageValue = 0;
                        }
                        dmg.DamageValue = reducedDamageValue;
                    }

                    if (dmg.DamageValue != 0)
                    {
                        hp.CurrentValue -= dmg.DamageValue;
                    }
                }

                // Health is pushed to the animation manager, and the health bar is shown and
                // updated through global notifications.
                if (OwnerActor != null)
                {
                    OwnerActor.Chara.AnimationMgr.SetHealth((int)hp.CurrentValue);
                    OwnerActor.HealthBar.gameObject.SetActive(true);
                    NotifyMgr.Broadcast<Actor, bool>("game_actor_hp_showorhide", OwnerActor, true);
                    NotifyMgr.Broadcast<Actor, int>("game_actor_hp_update", OwnerActor, (int)hp.CurrentValue);
                }
                // The shared damageEvent is filled for this character's listeners and then reused
                // for OnTargetDead below.
                damageEvent.damage = dmg;
                damageEvent.DamageTarget = this;
                TriggerTakeDamageEvent(damageEvent);
                
                //hp == 0 is death
                if (isAlive && IsDead())
                {
                    if (dmg.SourceSkill != null)
                    {
                        dmg.SourceSkill.Caster.TriggerKillCharacter(dmg, this);

                    }
                    else if (dmg.SourceBuff != null)
                    {
                        dmg.SourceBuff.Caster.TriggerKillCharacter(dmg, this);
                    }
                    TriggerTargetDeadEvent(damageEvent);
                    Die(dmg, false);
                }
            }
            GameDebug.EndSample();
        }

        /// <summary>
        /// The profiler sample is named after the delegate's method; for a multicast delegate that
        /// is the last subscriber's method.
        /// </summary>
        private void TriggerTakeDamageEvent(DamageEventArgs arg)
        {
            if (OnTakeDamage != null)
            {
                GameDebug.BeginSample("TriggerTakeDamageEvent " + OnTakeDamage.Method.Name);
                this.OnTakeDamage(this, arg);
                GameDebug.EndSample();
            }
        }

        private void TriggerTargetDeadEvent(DamageEventArgs arg)
        {
            if (OnTargetDead != null)
            {
                GameDebug.BeginSample("TriggerTargetDeadEvent " + OnTargetDead.Method.Name);
                this.OnTargetDead(this, arg);
                GameDebug.EndSample();
            }
        }

        #region New Character state flow method
        /// <summary>
        /// The cast is stopped on every call, but the rest runs once per death thanks to the
        /// IsRealDead guard. Buff, state and cooldown clearing is deferred to DieJob on the next
        /// frame. Health is forced to 0 so IsDead agrees even when death did not come through
        /// ApplyDamage. IsRealDead is set last.
        /// </summary>
        public virtual void Die(Damage damage, bool instantRemove)
        {
            CurrentSkill = null;
            if (IsRealDead)
                return;

            GameDebug.BeginSample("Die");
            TriggerCharacterDie();
            Job.Make(DieJob());
            if (OwnerActor != null)
            {
                OwnerActor.HealthBar.Detach();
                OwnerActor.HealthBar = null;
                NotifyMgr.Broadcast<Actor, bool>("game_actor_hp_showorhide", OwnerActor, false);
            }
            ActorVital hp = Stats.GetStat<ActorVital>(ActorStatType.Health);
            if (hp != null)
                hp.CurrentValue = 0;

            if (AI != null)
            {
                AI.Die();
                ConversationMgr.Stop();
            }

            if (OwnerActor != null)
            {
                // Navigation is stopped and released before the death animation is played with the
                // killing damage.
                OwnerActor.aiNaviAgent.Stop();
                OwnerActor.aiNaviAgent.Release();
                AnimationMgr.Die(damage);
            }

            IsRealDead = true;
            GameDebug.EndSample();
        }

        /// <summary>
        /// Waits one frame, then clears casting, every buff, character states and all cooldowns.
        /// </summary>
        IEnumerator DieJob()
        {
            yield return null;
            CurrentSkill = null;
            Buffs.ClearAllBuff(true);
            CharaStates.Clear();
            CoolDowns.Clear();
        }
        
        /// <summary>
        /// A positive time regenerates gradually through a job stored in recoverJob. Zero or less
        /// refills health to max at once.
        /// </summary>
        public virtual void Recover(float time = 0)
        {
            if (time > 0)
            {
                recoverJob = Job.Make(RecoverJob(time));
            }
            else
            {
                ActorVital hp = Stats.GetStat<ActorVital>(ActorStatType.Health);
                hp.SetToMax();
            }
        }

        /// <summary>
        /// The rate is max health divided by the duration. For example, 1000 max over 4 seconds
        /// adds 250 per second, about 4.17 per frame at 60 fps. When the accumulated frame time
        /// reaches the duration, health is set to max to cover rounding and the handle is cleared.
        /// </summary>
        IEnumerator RecoverJob(float time)
        {
            yield return null;
            float passedTime = 0;
            float recoverInSeconds = time;
            
            ActorVital hp = Stats.GetStat<ActorVital>(ActorStatType.Health);
            float recoverRate = hp.StatValue / recoverInSeconds;

            while (passedTime < recoverInSeconds)
            {
                passedTime += Time.deltaTime;
                hp.CurrentValue += recoverRate * Time.deltaTime;
                yield return null;
            }
            hp.SetToMax();
            recoverJob = null;
        }

        public virtual void TeleportIn()
        {
            Active();
        }

        /// <summary>
        /// Only detaches and hides the health bar. The actor stays active, while TeleportIn
        /// reactivates it.
        /// </summary>
        public virtual void TeleportOut()
        {
            if (OwnerActor != null)
            {
                OwnerActor.HealthBar.Detach();
                OwnerActor.HealthBar = null;
                NotifyMgr.Broadcast<Actor, bool>("game_actor_hp_showorhide", OwnerActor, false);
            }
        }
        #endregion

        /// <summary>
        /// A null or empty name does nothing. If the current AI's class already has this name, it
        /// is reset instead of recreated. Otherwise the animator controller named after the AI is
        /// applied, and the class is created by reflection as AISystem.&lt;name&gt;. If no such
        /// type exists, AI is kept but AIName still changes.
        /// </summary>
        public void SetAI(string aiName)
        {
            if (aiName == null || aiName == string.Empty)
            {
                return;
            }
            if (AI != null && AI.GetType().Name == aiName)
            {
                AI.Reset();
                return;
            }
            RuntimeAnimatorController clip = AIManager.GetAIController(aiName);
            if (OwnerActor != null)
            {
                if (clip != null)
                {
                    OwnerActor.aiAnimator.aiAnimator.runtimeAnimatorController = clip;
                }
            }
            Type aiType = Type.GetType("AISystem." + aiName);
            if (aiType != null)
            {
                // Assigning through the AI setter clears conversations before the animator and
                // parent character are attached.
                AI = Activator.CreateInstance(aiType) as AIBase;
                if (OwnerActor != null)
                {
                    AI.animator = OwnerActor.aiAnimator.aiAnimator;
                }
                AI.ParentChara = this;
                if (OnAIChange != null)
                {
                    OnAIChange(this, new AIChangeEventArgs(aiName));
                }
            }

            AIName = aiName;
        }

        /// <summary>
        /// None and empty slots return null. After removal the attacher is run on the slot again so
        /// the visual model matches the now empty slot. The removed equipment is returned to the
        /// caller.
        /// </summary>
        public Equipment UnEquip(EquipmentSlotType slotType)
        {
            if (slotType == EquipmentSlotType.None)
            {
                return null;
            }
            EquipmentSlot slot = equipmentSlots.GetSlot(slotType);
            if (equipmentSlots.GetSlot(slotType).equipment != null)
            {
                Equipment deactiveEquipment = equipmentSlots.Remove(slotType);
                equipmentAttacher.Equip(slot);
                return deactiveEquipment;
            }
            return null;
        }

        /// <summary>
        /// Whatever was in the target slot is removed first, and that removed item is discarded.
        /// </summary>
        public void Equip(Equipment equipment)
        {
            UnEquip(equipment.Slot);
            EquipmentSlot slot = equipmentSlots.GetSlot(equipment.Slot);
            equipmentSlots.Equip(equipment);
            //Equip after slot changed
            equipmentAttacher.Equip(slot);
        }

        /// <summary>
        /// The Shifting slot swaps the whole body model. The prefab loaded by name goes into the
        /// Dress type, which outranks Default in GetPrefabName(), and the model is rebuilt only
        /// when an actor exists. Other slots attach like normal equipment but without unequipping
        /// first.
        /// </summary>
        public void Equip(Dress dress)
        {
            if (dress.Slot == EquipmentSlotType.Shifting)
            {
                GameObject dressMesh = Resources.Load(dress.PrefabName) as GameObject;
                this.SetPrefab(CharacterModelType.Dress, dressMesh);
                equipmentSlots.Equip(dress);
                if (OwnerActor != null)
                {
                    ChangeModel();
                }
            }
            else
            {
                EquipmentSlot slot = equipmentSlots.GetSlot(dress.Slot);
                equipmentSlots.Equip(dress);
                equipmentAttacher.Equip(slot);
            }
        }

        /// <summary>
        /// Rebuilds only when the current name is null, or when the resolved prefab name is
        /// non-empty and differs from it. Position, rotation, scale and tag, held in layer, are
        /// carried over from the old actor, which is destroyed rather than pooled. With an empty
        /// current name the new object spawns at the origin. Equipment and the weapon trail are
        /// refreshed even when no rebuild happens, and the result is null then.
        /// </summary>
        public virtual GameObject ChangeModel()
        {
            GameObject obj = null;
            if (CurrentPrefabName == null || (GetPrefabName() != string.Empty && (CurrentPrefabName != PrefabName)))
            {
                Vector3 actorPos = Vector3.zero;
                Quaternion actorRot = Quaternion.identity;
                Vector3 actorScale = Vector3.one;
                string layer = "Untagged";
                bool hasMovementAccess = false;
                if (OwnerActor != null && OwnerActor.Movement != null)
                    hasMovementAccess = OwnerActor.Movement.enableControll;
                // An empty current name means no actor was spawned through this path, so the old
                // transform is not read.
                if (CurrentPrefabName != string.Empty)
                {
                    actorPos = OwnerActor.transform.position;
                    actorRot = OwnerActor.transform.rotation;
                    actorScale = OwnerActor.transform.localScale;
                    layer = OwnerActor.gameObject.tag;
                    OwnerActor.Release();
                    MonoBehaviour.Destroy(OwnerActor.gameObject);
                }
                obj = MonoBehaviour.Instantiate(Resources.Load(PrefabName) as GameObject);
                if (obj != null)
                {
                    obj.tag = layer;
                    obj.transform.position = actorPos;
                    obj.transform.rotation = actorRot;
                    obj.transform.localScale = actorScale;
                    Actor actor = obj.GetComponent<Actor>();
                    if (actor == null)
                    {
                        actor = obj.AddComponent<Actor>();
                    }
                    // The new actor is linked both ways before its movement is initialised and
                    // control is restored to its previous state.
                    OwnerActor = actor;
                    actor.Chara = this;
                    actor.Movement.Init();
                    actor.Movement.enableControll = hasMovementAccess;
                    // Clearing AI first means SetAI cannot take its "same class, just reset"
                    // branch, so a fresh AI is bound to the new actor's animator.
                    AI = null;
                    if (AIName != null)
                    {
                        SetAI(AIName);
                    }
                    // Makes sure the animator object carries an AnimationEventHandler and hands it
                    // to the animation manager so animation events reach this character.
                    if (actor.ActorAnimator != null)
                    {
                        GameObject animManager = actor.ActorAnimator.gameObject;
                        AnimationEventHandler animHandler = animManager.GetComponent<AnimationEventHandler>();
                        if(animHandler == null)
                        {
                            animHandler = animManager.AddComponent<AnimationEventHandler>();
                        }
                        AnimationMgr.AnimEventHandler = animHandler;
                    }
                }
                // Updated even if instantiation returned null, so the same name is not retried on
                // the next call.
                CurrentPrefabName = PrefabName;
            }
            equipmentAttacher.UpdateEquipments();
            InitWeaponTrail();
            return obj;
        }

        public void InitWeaponTrail()
        {
            if (OwnerActor != null)
            {
                equipmentAttacher.ActiveTrails(EquipmentSlotType.Weapon);
            }
        }

        public void RemoveWeaponTrail()
        {
            if (OwnerActor != null)
            {
                equipmentAttacher.RemoveTrials(EquipmentSlotType.Weapon);
            }
        }

        /// <summary>
        /// Strips equipment, slot and jewel modifiers from every stat, treating each entry as an
        /// ActorAttribute. The index advances only when nothing was removed, so a removal that
        /// shortens StatMods does not skip the next modifier.
        /// </summary>
        private void RemoveEquipmentsStats()
        {
            foreach (ActorStatType statType in Stats.Stats.Keys)
            {
                ActorAttribute attr = (ActorAttribute)Stats.Stats[statType];
                int iStatModProp = 0;
                while (iStatModProp < attr.StatMods.Count)
                {
                    StatModifier statMod = attr.StatMods[iStatModProp];
                    if (statMod.Source == StatModifierSource.EquipmentSlot ||
                        statMod.Source == StatModifierSource.Equipment ||
                        statMod.Source == StatModifierSource.Jewel)
                    {
                        attr.RemoveModifier(statMod);
                        continue;
                    }
                    iStatModProp++;
                }
            }
        }

        /// <summary>
        /// Rebuilds the modifiers that come from the equipped items themselves. Old
        /// Equipment-source modifiers are cleared, then each equipped item's modifiers are copied
        /// in, so the item's own instances are never shared with the character. Recalculation runs
        /// only when update is true, which lets callers batch changes.
        /// </summary>
        public void CalculateEquipment(bool update)
        {
            if (!IsCalculateStats)
                return;
            Stats.ClearAllModifiersBySource(StatModifierSource.Equipment, false);
            foreach (EquipmentSlotType slotType in Enum.GetValues(typeof(EquipmentSlotType)))
            {
                if (slotType == EquipmentSlotType.None)
                    continue;
                EquipmentSlot slot = equipmentSlots.GetSlot(slotType);
                if (slot.equipment != null)
                {
                    // A main attribute whose StatValue is 0 adds nothing. Its copies are tagged as
                    // Equipment-source.
                    if (slot.equipment.MainAttribute.StatValue != 0)
                    {
                        foreach (var mod in slot.equipment.MainAttribute.StatMods)
                        {
                            var attr = Stats.CreateOrGetAttribute(slot.equipment.MainAttribute.StatType);
                            var modCopy = StatModifier.CreateInstance(mod.ModType);
                            modCopy.CopyFrom(mod);
                            modCopy.Source = StatModifierSource.Equipment;
                            attr.AddModifier(modCopy);
                        }
                    }
                    // Per the existing note, each modifier is copied as is instead of merging
                    // values, so rate modifiers keep their type when the stats are recalculated.
                    foreach (var entry in slot.equipment.Stats.Stats.Values)
                    {
                        var srcAttr = entry as ActorAttribute;
                        var destAttr = Stats.CreateOrGetAttribute(entry.StatType);
                        //For correctly calcualte rate modifier
                        foreach (var mod in srcAttr.StatMods)
                        {
                            var newMod = StatModifier.CreateInstance(mod.ModType);
                            newMod.CopyFrom(mod);
                            destAttr.AddModifier(newMod);
                        }
                    }
                }
            }
            if (update)
            {
                Stats.UpdateAllStatModifiers();
            }
        }
        /// <summary>
        /// Rebuilds the modifiers that come from slots, jewels and equipment sets, kept apart from
        /// the item modifiers handled by CalculateEquipment. The three sources are cleared first,
        /// and only non-zero modifiers with a matching source are copied, so a stale entry of
        /// another source in a slot is ignored. It always ends with a full recalculation.
        /// </summary>
        private void CalculateEquipmentsStats()
        {
            if (!IsCalculateStats)
                return;
            GameDebug.BeginSample("CalculateEquipmentsStats");
            Stats.ClearAllModifiersBySource(StatModifierSource.EquipmentSlot, false);
            Stats.ClearAllModifiersBySource(StatModifierSource.EquipmentSet, false);
            Stats.ClearAllModifiersBySource(StatModifierSource.Jewel, false);
            foreach (EquipmentSlotType slotType in Enum.GetValues(typeof(EquipmentSlotType)))
            {
                if (slotType == EquipmentSlotType.None)
                    continue;
                EquipmentSlot slot = equipmentSlots.GetSlot(slotType);
                foreach (ActorStatType statType in slot.Stats.Stats.Keys)
                {
                    ActorAttribute attr = (ActorAttribute)slot.Stats.Stats[statType];
                    for (int i = 0; i < attr.StatMods.Count; i++)
                    {
                        StatModifier statMod = attr.StatMods[i];
                        if (statMod.Value != 0)
                        {
                            if (statMod.Source == StatModifierSource.EquipmentSlot ||
                                statMod.Source == StatModifierSource.Jewel)
                            {
                                StatModifier statModCopy = StatModifier.CreateInstance(statMod.ModType);
                                statModCopy.CopyFrom(statMod);
                                ActorAttribute destAttr = Stats.CreateOrGetAttribute(attr.StatType);
                                destAttr.AddModifier(statModCopy);
                            }
                        }
                    }
                }
            }
            // Set bonuses come from equipmentSlots.Sets. Only EquipmentSet-source modifiers are
            // copied, and a set without stats is skipped.
            foreach (var setCollection in equipmentSlots.Sets)
            {
                if (setCollection.Stats != null)
                {
                    foreach (ActorStatType statType in setCollection.Stats.Stats.Keys)
                    {
                        ActorAttribute attr = (ActorAttribute)setCollection.Stats.Stats[statType];
                        for (int i = 0; i < attr.StatMods.Count; i++)
                        {
                            StatModifier statMod = attr.StatMods[i];
                            if (statMod.Value != 0)
                            {
                                if (statMod.Source == StatModifierSource.EquipmentSet)
                                {
                                    ActorAttribute destAttr = Stats.CreateOrGetAttribute(attr.StatType);
                                    StatModifier statModCopy = StatModifier.CreateInstance(statMod.ModType);
                                    statModCopy.CopyFrom(statMod);
                                    destAttr.AddModifier(statModCopy);
                                }
                            }
                        }
                    }
                }
            }
            Stats.UpdateAllStatModifiers();
            GameDebug.EndSample();
        }

        /// <summary>
        /// Uses the setters, so the rebirth and profession events and power updates fire. Reading
        /// Power recalculates it for the player first, and the stored battle power is used only if
        /// that result is still 0.
        /// </summary>
        public virtual void UpdateByStorageData(character_info info)
        {
            Name = info.name;
            

            RebirthLevel = info.reborn;
            ProfessionId = info.profession;
            //Get from storage or recalc by equipment
            if (Power == 0)
                Power = info.battle_power;
            Level.Level = info.level;
            // Experience above int.MaxValue is clamped. For example, 3,000,000,000 becomes
            // 2,147,483,647.
            if (info.exp > int.MaxValue)
            {
                Level.ExpCurrent = int.MaxValue;
            }
            else
            {
                Level.ExpCurrent = info.exp;
            }
            Stats.CharacterLevel = info.level;
        }

        /// <summary>
        /// Runs the slot and set recalculation before telling listeners, so handlers of
        /// OnEquipmentChange see updated stats. The event arguments are null.
        /// </summary>
        public void UpdateEquipments()
        {
            CalculateEquipmentsStats();
            if (OnEquipmentChange != null)
            {
                OnEquipmentChange(this, null);
            }
        }

        public virtual void TriggerPowerChangeEvent()
        {
            if (OnPowerChanged != null)
            {
                OnPowerChanged(this, null);
            }
        }

        /// <summary>
        /// Shares skillCastEvent with the CurrentSkill setter, so the skill it carries is
        /// overwritten by the next skill event.
        /// </summary>
        public void TriggerActiveNextSkillEvent(Skill skill)
        {
            if (OnActiveNextSkill != null)
            {
                skillCastEvent.skill = skill;
                OnActiveNextSkill(this, skillCastEvent);
            }
        }

        public void TriggerDisableNextSkillEvent(Skill skill)
        {
            if (OnDisableNextSkill != null)
            {
                skillCastEvent.skill = skill;
                OnDisableNextSkill(this, skillCastEvent);
            }
        }

        /// <summary>
        /// The global broadcast goes out before this character's own OnCharacterDie listeners run.
        /// Both receive the shared charaEvent.
        /// </summary>
        public void TriggerCharacterDie()
        {
            charaEvent.Chara = this;
            NotifyMgr.Broadcast<CharacterEventArgs>("game_character_die", charaEvent);
            if(OnCharacterDie!=null)
            {
                GameDebug.BeginSample("TriggerCharacterDie " + OnCharacterDie.Method.Name);
                this.OnCharacterDie(this, charaEvent);
                GameDebug.EndSample();
            }
        }

        /// <summary>
        /// Called on the killer by the victim's ApplyDamage, and fills the killer's own shared
        /// damageEvent with the damage and the victim.
        /// </summary>
        public void TriggerKillCharacter(Damage damage, Character target)
        {
            if (OnKillCharacter != null)
            {
                GameDebug.BeginSample("TriggerKillCharacter");
                this.damageEvent.damage = damage;
                this.damageEvent.DamageTarget = target;
                this.OnKillCharacter(this, this.damageEvent);
                GameDebug.EndSample();
            }
        }

        /// <summary>
        /// Only recalculates for the current player; anyone else keeps the stored value. A pooled
        /// copy of the stats without Buff modifiers is scored, so temporary buffs never count
        /// toward power. Power is the rounded sum of each stat's PropertyValue times the asset's
        /// PowerRatio. For example, attack 100 with ratio 2 plus health 1000 with ratio 0.1 gives
        /// 300.
        /// </summary>
        public void UpdatePower()
        {
            if ( PlayerManager.Instance == null || this != PlayerManager.Instance.player)
                return;
            int originalPower = _power;
            float power = 0;
            CharacterStats finalStats = ObjectPool<CharacterStats>.Instance.GetObjectFromPool();
            finalStats.CopyFrom(Stats);
            finalStats.ClearAllModifiersBySource(StatModifierSource.Buff, true);
            CharacterAsset asset = CharacterDatabase.Instance.GetById(Stats.Id);
            foreach (ActorStatType statType in finalStats.Stats.Keys)
            {
                ActorAttribute attribute = finalStats.GetStat<ActorAttribute>(statType);
                if (attribute != null)
                {
                    AttributeAsset attributeAsset = asset.StatAsset.GetAttribute(statType);
                    if (attributeAsset != null)
                    {
                        power += attribute.PropertyValue * attributeAsset.PowerRatio;
                    }
                }
            }
            _power = Mathf.RoundToInt(power);
            // Listeners hear about the change only when the value changed, an actor exists and
            // IsSyncPower is on.
            if (OwnerActor != null && originalPower != _power && IsSyncPower)
            {
                TriggerPowerChangeEvent();
            }
            // The temporary stats go back to the pool after use.
            finalStats.Recycle();
        }

        /// <summary>
        /// Resets the active skill bag and clears only battle cooldowns, leaving other cooldowns in
        /// place.
        /// </summary>
        public void ResetSkills()
        {
            SkillMgr.activeEquipBag.Reset();
            CoolDowns.ClearBattleCoolDown();
        }

        /// <summary>
        /// Character attack using default skill if skill is not casting
        /// </summary>
        public void Attack()
        {
            if (!IsActive)
                return;
            // The default skill is cloned so casting never changes the shared instance. The
            // closest target is chosen for the clone, and a clone that fails its conditions is
            // recycled instead of cast.
            if (CurrentSkill == null)
            {
                if (SkillMgr.DefaultSkill == null)
                    return;
                Skill skill = SkillMgr.DefaultSkill.Clone();
                if (skill != null)
                {
                    skill.Caster = this;
                    skill.CastTarget = ActorManager.Instance.GetClosestTarget(this, skill);
                    if (skill.CheckConditions())
                    {
                        skill.Cast(this, skill.CastTarget);
                    }
                    else
                        skill.Recycle();
                }
            }
        }

        /// <summary>
        /// Called by the AI setter whenever a new AI is assigned, so a fresh AI starts with an
        /// empty conversation manager.
        /// </summary>
        public virtual void InitConversation()
        {
            ConversationMgr.Clear();
        }

        /// <summary>
        /// Preloads one pooled instance of the body prefab and of the death effect, then the
        /// skills' assets, so the first spawn or cast does not load them.
        /// </summary>
        public virtual void PreloadAssets()
        {
            if (PrefabName != string.Empty)
            {
                ObjectPool.Preload(PrefabName, 1);
            }
            if (DeathEffect != null)
            {
                ObjectPool.Preload(DeathEffect, 1);
            }
            SkillMgr.PreloadAssets();
        }

        /// <summary>
        /// Uses the first parameter as character asset if there is one, then initializes the character
        /// </summary>
        /// <param name="setupParameters"></param>
        public virtual void SetupObject(params object[] setupParameters)
        {

            if (setupParameters.Length > 0)
            {
                CharacterAsset asset = setupParameters[0] as CharacterAsset;
                if (asset != null)
                {
                    InitWithAsset(asset);
                }
            }
            // Init runs whether or not an asset was given, and it also calls BindEvents.
            Init();
        }

        public virtual void UpdateByCharacterInfo(int charUID)
        {
            if (!DataStorage.Instance.dict_character_info.ContainsKey(charUID))
                return;
            character_info info = DataStorage.Instance.dict_character_info[charUID];
            int career = info.career;
        }

        /// <summary>
        /// Drops every outside subscriber except Disposing, which Recycle raises after calling
        /// this.
        /// </summary>
        public virtual void ClearEvents()
        {
            OnTakeDamage = null;
            OnMadeDamage = null;
            OnTargetDead = null;
            OnCastSkill = null;
            OnEndCastSkill = null;
            OnCharacterDie = null;
            OnEquip = null;
            OnRemoveEquipment = null;
            OnAIChange = null;
            OnCharacterRebirth = null;
            OnEquipmentChange = null;
            OnPowerChanged = null;
            OnActiveNextSkill = null;
            OnDisableNextSkill = null;
            OnKillCharacter = null;
            OnSingBegin = null;
            OnSingEnd = null;
            OnRebirthLevelChange = null;
            OnProfessionChange = null;
        }

        #region event callback method

        /// <summary>
        /// Links equipment slot changes to this character's callbacks. Each call adds handlers
        /// again, so it must be balanced by UnbindEvents, as Recycle does.
        /// </summary>
        public void BindEvents()
        {
            equipmentSlots.OnEquip += this.OnEquipCallback;
            equipmentSlots.OnRemoveEquipment += this.OnRemoveEquipmentCallback;
            equipmentSlots.OnEquipmentSlotUpdate += this.OnEquipmentSlotUpdateCallback;
            equipmentSlots.OnEquipmentChange += this.OnEquipmentChangeCallback;
        }

        public virtual void UnbindEvents()
        {
            equipmentSlots.OnEquip -= this.OnEquipCallback;
            equipmentSlots.OnRemoveEquipment -= this.OnRemoveEquipmentCallback;
            equipmentSlots.OnEquipmentSlotUpdate -= this.OnEquipmentSlotUpdateCallback;
            equipmentSlots.OnEquipmentChange -= this.OnEquipmentChangeCallback;
        }

        /// <summary>
        /// Changes to equipped items rebuild item modifiers and recalculate at once. Slot updates
        /// go through UpdateEquipments instead.
        /// </summary>
        private void OnEquipmentChangeCallback(object sender, EquipmentSlotArgs e)
        {
            CalculateEquipment(true);
        }

        public void OnAttack(Skill skill, Character target)
        {
        }

        public void OnMiss(Skill skill, Character target)
        {
        }

        public void OnParry(Skill skill)
        {
        }

        public void OnDodge(Skill skill)
        {
        }

        public void OnResist(Skill skill)
        {
        }

        /// <summary>
        /// The event is re-raised with this character as sender and a new argument object each
        /// time, unlike the reused fields.
        /// </summary>
        public void OnEquipCallback(object sender, EquipmentEventArgs args)
        {
            if (OnEquip != null)
            {
                OnEquip(this, new EquipmentEventArgs(args.equipment));
            }
        }

        public void OnRemoveEquipmentCallback(object sender, EquipmentEventArgs args)
        {
            if (OnRemoveEquipment != null)
            {
                OnRemoveEquipment(this, new EquipmentEventArgs(args.equipment));
            }
        }

        /// <summary>
        /// Slot updates rebuild slot, jewel and set modifiers, then raise OnEquipmentChange.
        /// </summary>
        private void OnEquipmentSlotUpdateCallback(object sender, EquipmentSlotUpdateArgs e)
        {
            UpdateEquipments();
        }

        public void TriggerMadeDamageEvent(Damage dmg, Character target)
        {
            if (OnMadeDamage != null)
            {
                OnMadeDamage(this, new DamageEventArgs(dmg, target));
            }
        }

        public void TriggerSingBeginEvent(Skill skill)
        {
            if (OnSingBegin != null)
            {
                OnSingBegin(this, new SkillCastEventArgs(skill));
            }
        }

        public void TriggerSingEndEvent(Skill skill)
        {
            if (OnSingEnd != null)
            {
                OnSingEnd(this, new SkillCastEventArgs(skill));
            }
        }

        /// <summary>
        /// Hooked onto the current skill by the CurrentSkill setter, and forwards the skill's sing
        /// phases as this character's OnSingBegin and OnSingEnd.
        /// </summary>
        private void OnSkillSingBeginCallback(object sender, SkillBehaviourArgs e)
        {
            TriggerSingBeginEvent(e.skillBehaviour.ParentSkill);
        }

        private void OnSkillSingEndCallback(object sender, SkillBehaviourArgs e)
        {
            TriggerSingEndEvent(e.skillBehaviour.ParentSkill);
        }

        /// <summary>
        /// Always re-raises with this character as sender, whatever sender it was given.
        /// </summary>
        public void TriggerRebirthLevelChange(object sender, EventArgs args)
        {
            if (OnRebirthLevelChange != null)
            {
                OnRebirthLevelChange(this, args);
            }
        }

        /// <summary>
        /// The global notification is broadcast even when no local listener exists.
        /// </summary>
        public void TriggerProfessionChange()
        {
            if (OnProfessionChange != null)
            {
                OnProfessionChange(this, null);
            }
            NotifyMgr.Broadcast("game_player_profession_update");
        }
        #endregion
    }
}
