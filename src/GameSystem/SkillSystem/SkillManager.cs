/*
 * Keeps all skill collections for one character, one collection per collection type, and builds
 * each collection the first time it is asked for. Server storage updates reach it through
 * NotifyMgr listeners and rebuild the owned skills and the PVE and PVP equipment. Equip events
 * from the PVE and PVP bags are forwarded through a single OnEquipSkill event. Those event
 * bindings follow ParentChara, so the owner should be set before bags are used for equipping.
 * Static helpers create skills, runes and buffs from the databases and prototype configs, and the
 * level-up and unlock queries read quests and rune configs keyed by the skill's current level.
 */
using UnityEngine;
using System.Collections.Generic;
using WelriLix.Util.Notify;

namespace GameSystem.SkillSystem
{
    /// <summary>
    /// 技能管理器
    /// </summary>
    public class SkillManager : IServerNotifyHandler
    {
        /// <summary>
        /// The owning character. Changing it moves the equip-event bindings and is pushed down to
        /// every existing bag.
        /// </summary>
        private Character _parent;

        /// <summary>
        /// 当前平时技能（默认技能）
        /// </summary>
        private Skill _defaultSkill;

        /// <summary>
        /// 技能数据
        /// </summary>
        private Dictionary<SkillCollectionType,SkillCollection> _skillBags;

        /// <summary>
        /// 当前激活技能包
        /// </summary>
        private EquipableSkillBag _activeSkillBag;

        /// <summary>
        /// 装备一个技能事件
        /// </summary>
        public event System.EventHandler<EquipSkillEventArgs> OnEquipSkill;

        /// <summary>
        /// 技能管理器
        /// </summary>
        public SkillManager()
        {
        }

        /// <summary>
        /// Listeners are added by name, so each call must be matched by UnRegisterServerEvents to
        /// avoid double handling.
        /// </summary>
        public void RegisterServerEvents()
        {
            NotifyMgr.AddListener("Storage_my_skill_info_arr", OnServerSkillsUpdate);
            NotifyMgr.AddListener("Storage_my_rune_info_arr", OnServerRunesUpdate);
        }

        public void UnRegisterServerEvents()
        {
            NotifyMgr.RemoveListener("Storage_my_skill_info_arr", OnServerSkillsUpdate);
            NotifyMgr.RemoveListener("Storage_my_rune_info_arr", OnServerRunesUpdate);
        }

        /// <summary>
        /// Rebuilds state from the server list. Both equip bags are cleared and the owned bag is
        /// reset before the loop, so only slots named in this list end up equipped.
        /// </summary>
        public void UpdateByStorage(List<skill_info> skillsInfo)
        {
            GameDebug.BeginSample("ServerSkillManager.UpdateByStorage");

            SkillBag skillBag = GetSkillBag<SkillBag>(SkillCollectionType.SkillBag);
            PVESkillBag bag1 = GetSkillBag<PVESkillBag>(SkillCollectionType.PVESkillBag);
            PVPSkillBag bag2 = GetSkillBag<PVPSkillBag>(SkillCollectionType.PVPSkillBag);
           
            bag1.Clear();
            bag2.Clear();
            skillBag.Reset();

            for (int i = 0; i < skillsInfo.Count; i++)
            {
                skill_info skillStorageInfo = skillsInfo[i];
               
                // A skill the bag already knows is updated in place. Otherwise a new one is
                // created at the stored level. Ids the database cannot create are skipped.
                Skill skill = skillBag.GetSkillById(skillStorageInfo.skill_id);
                if (skill != null)
                {
                    skill.UpdateByStorage(skillStorageInfo);
                }
                else
                {
                    skill = CreateSkill(skillStorageInfo.skill_id);
                    if (skill != null)
                    {
                        skill.Level = skillStorageInfo.skill_level;
                        skillBag.AddSkill(skill);
                    }
                    
                }

                if (skill == null)
                    continue;

                // A slot id of 0 or below means the skill is not equipped in that mode. With
                // slot_id 3 and pvp_slot_id 0, for example, the skill goes into PVE slot 3 with
                // its rune and stays out of PVP.
                if (skillStorageInfo.slot_id > 0)
                {
                    bag1.EquipSkill(skill, skillStorageInfo.slot_id);
                    bag1.EquipRune(skillStorageInfo.slot_id, skillStorageInfo.rune_id);
                }

                if (skillStorageInfo.pvp_slot_id > 0)
                {
                    bag2.EquipSkill(skill, skillStorageInfo.pvp_slot_id);
                    bag2.EquipRune(skillStorageInfo.pvp_slot_id, skillStorageInfo.pvp_rune_id);
                }
            }
            GameDebug.EndSample();
        }

        /// <summary>
        /// Applies the storage entry stored under the player's UID to that Player's own SkillMgr.
        /// Nothing happens when the owner is not a Player or has no entry.
        /// </summary>
        public void UpdateByStorage()
        {
            Player player = ParentChara as Player;

            if (player != null && DataStorage.Instance.dict_skill_info_arr.ContainsKey(player.PlayerUID))
            {
                List<skill_info> skillsInfo = DataStorage.Instance.dict_skill_info_arr[player.PlayerUID];
                player.SkillMgr.UpdateByStorage(skillsInfo);
            }
           
        }

        private void OnServerSkillsUpdate()
        {
            List<skill_info> skillsInfo = DataStorage.Instance.my_skill_info_arr;
            UpdateByStorage(skillsInfo);
        }

        /// <summary>
        /// Only runes already in the rune bag are updated. Rune ids from the server that the bag
        /// does not hold are ignored, and no rune is created here.
        /// </summary>
        private void OnServerRunesUpdate()
        {
            SkillRuneBag bag = GetSkillBag<SkillRuneBag>(SkillCollectionType.SkillRuneBag);
            for (int i = 0; i < DataStorage.Instance.my_rune_info_arr.Count; i++)
            {
                rune_info runeStorageInfo = DataStorage.Instance.my_rune_info_arr[i];
                Skill rune = bag.GetSkillById(runeStorageInfo.rune_id);
                if (rune != null)
                    rune.UpdateByStorage(runeStorageInfo);
           
            }
        }

        /// <summary>
        /// 管理器所属角色
        /// </summary>
        public Character ParentChara
        {
            get {
                return _parent;
            }
            set
            {
                // The old owner's bindings are removed before the field changes, and the new ones
                // are added after it. BindEvents may create the PVE and PVP bags, which then pick
                // up the new owner.
                if(_parent != value)
                {
                    if(_parent != null)
                    {
                        UnbindEvents();
                    }

                    _parent = value;

                    if(_parent != null)
                    {
                        BindEvents();
                        foreach(SkillCollection bag in SkillBags.Values)
                        {
                            bag.ParentChara = _parent;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Always resolves to the local player's manager, not to the manager of whichever character
        /// is in use.
        /// </summary>
        public static SkillManager Instance
        {
            get
            {
                return PlayerManager.Instance.player.SkillMgr;
            }
        }

        /// <summary>
        /// Built on first access, so callers never see a null dictionary.
        /// </summary>
        public Dictionary<SkillCollectionType,SkillCollection> SkillBags
        {
            get
            {
                if(_skillBags == null)
                {
                    _skillBags = new Dictionary<SkillCollectionType, SkillCollection>();
                }
                return _skillBags;
            }
        }

        /// <summary>
        /// 角色默认技能（通常为普通攻击）
        /// </summary>
        public Skill DefaultSkill
        {
            get {
                return _defaultSkill;
            }
            set
            {
                _defaultSkill = value;
            }
        }

        public SkillBag skillBag
        {
            get {
                return GetSkillBag<SkillBag>(SkillCollectionType.SkillBag);
            }
        }

        public SkillRuneBag skillRuneBag
        {
            get {
                return GetSkillBag<SkillRuneBag>(SkillCollectionType.SkillRuneBag);
            }
        }

        public PVESkillBag skillBagPVE
        {
            get {
                return GetSkillBag<PVESkillBag>(SkillCollectionType.PVESkillBag);
            }
        }

        public PVPSkillBag skillBagPVP
        {
            get {
                return GetSkillBag<PVPSkillBag>(SkillCollectionType.PVPSkillBag);
            }
        }

        /// <summary>
        /// Defaults to the PVE bag and activates it the first time it is read. Assigning a
        /// different bag deactivates the previous one before activating the new one, and assigning
        /// the same bag does nothing.
        /// </summary>
        public EquipableSkillBag activeEquipBag
        {
            get {
                if(_activeSkillBag == null)
                {
                    _activeSkillBag = skillBagPVE;
                    _activeSkillBag.Active();
                }
                return _activeSkillBag;
            }
            set {
                if(_activeSkillBag != value)
                {
                    if (_activeSkillBag != null)
                    {
                        _activeSkillBag.Deactive();
                    }
                    _activeSkillBag = value;
                    _activeSkillBag.Active();
                }
            }
        }

        public void SetActiveEquipBag(bool pvp)
        {
            if (pvp)
                activeEquipBag = skillBagPVP;
            else
                activeEquipBag = skillBagPVE;
        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        public void BindEvents()
        {
            skillBagPVE.OnEquipSkill += OnEquipPVESkillCallback;
            skillBagPVP.OnEquipSkill += OnEquipPVPSkillCallback;

        }
       
        /// <summary>
        /// 取消事件绑定
        /// </summary>
        public void UnbindEvents()
        {
            skillBagPVE.OnEquipSkill -= OnEquipPVESkillCallback;
            skillBagPVP.OnEquipSkill -= OnEquipPVPSkillCallback;
        }

        /// <summary>
        /// Both equip callbacks forward the event with the original sender, so listeners can tell
        /// the bags apart by sender.
        /// </summary>
        private void OnEquipPVPSkillCallback(object sender, EquipSkillEventArgs e)
        {
            if (OnEquipSkill != null)
                OnEquipSkill(sender, e);
        }

        private void OnEquipPVESkillCallback(object sender, EquipSkillEventArgs e)
        {
            if (OnEquipSkill != null)
                OnEquipSkill(sender, e);
        }

        /// <summary>
        /// 某种类型的技能包
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public SkillCollection GetSkillBag(SkillCollectionType type)
        {
            if (!SkillBags.ContainsKey(type))
            {
                SkillCollection bag = null;
                switch (type)
                {
                    case SkillCollectionType.PVPSkillBag:
                        bag = new PVPSkillBag();
                        break;
                    case SkillCollectionType.PVESkillBag:
                        bag = new PVESkillBag();
                        break;
                    case SkillCollectionType.SkillBag:
                        bag = new SkillBag();
                        break;
                    case SkillCollectionType.SkillRuneBag:
                        bag = new SkillRuneBag();
                        break;
                }

                if(bag != null)
                {
                    // The bag is registered before InitByPrototype runs, so a lookup of the same
                    // type made during that initialisation returns this bag rather than building a
                    // second one.
                    bag.ParentChara = ParentChara;
                    SkillBags.Add(type, bag);
                    bag.InitByPrototype();
                    return bag;
                }
            }
            return SkillBags[type];
        }

        /// <summary>
        /// The `as` cast returns null when the stored bag is not of type T.
        /// </summary>
        public T GetSkillBag<T>(SkillCollectionType type) where T : SkillCollection
        {
            return GetSkillBag(type) as T;
        }

        /// <summary>
        /// 角色获得一个技能
        /// </summary>
        /// <param name="skillId"></param>
        /// <param name="skillLevel"></param>
        /// <returns></returns>
        public Skill AddSkill(int skillId,int skillLevel = 0)
        {
            Skill skill = CreateSkill(skillId);
            if(skill == null)
            {
                return null;
            }

            if (skillLevel > 0)
            {
                skill.Level = skillLevel;
            }

            if(skill.SkillType == SkillType.NormalAttck)
            {
                DefaultSkill = skill;
            }

            // Runes go to the rune bag and every other base type goes to the owned-skill bag.
            if(skill.BaseType == SkillBaseType.Rune)
            {
                SkillCollection bag = GetSkillBag(SkillCollectionType.SkillRuneBag);
                bag.AddSkill(skill);
            }
            else
            {
                SkillCollection bag = GetSkillBag(SkillCollectionType.SkillBag);
                bag.AddSkill(skill);
            }
            return skill;
        }

        /// <summary>
        /// The skill is looked up in the owned-skill bag first and then in the rune bag. Only a
        /// skill with level above 0 is equipped, into the collection named by type.
        /// </summary>
        public void EquipSkill(SkillCollectionType type,int skillId,int slot)
        {
            SkillCollection bag =  GetSkillBag(SkillCollectionType.SkillBag);
            if(bag == null)
            {
                return;
            }

            GameDebug.BeginSample("SkillManager.EquipSkill");
            Skill skill = bag.GetSkillById(skillId);
            if(skill == null)
            {
                bag = GetSkillBag(SkillCollectionType.SkillRuneBag);
                skill = bag.GetSkillById(skillId);
            }

            if(skill != null && skill.Level > 0)
            {
                EquipableSkillBag equipBag = GetSkillBag(type) as EquipableSkillBag;
                equipBag.EquipSkill(skill, slot);
            }
            GameDebug.EndSample();
        }

        /// <summary>
        /// Returns null when type is not an equipable bag.
        /// </summary>
        public Skill GetEquipedSkill(SkillCollectionType type,int slot)
        {
            EquipableSkillBag bag = GetSkillBag(type) as EquipableSkillBag;
            if(bag != null)
            {
                return bag.GetSkillBySlot(slot);
            }
            return null;
        }

        /// <summary>
        /// Drops every subscriber to OnEquipSkill, including ones added outside this class.
        /// </summary>
        public void ClearEvents()
        {
            OnEquipSkill = null;
        }

        /// <summary>
        /// Replaces this manager's bags with copies of another manager's bags. The events are
        /// unbound first because the handlers are attached to the old bag objects.
        /// </summary>
        public void CopyFrom(SkillManager mgr)
        {
            // Both flags are read before the bags are cleared. _activeSkillBag still refers to the
            // old bag, so SetActiveEquipBag below sees a different object, deactivates the old bag
            // and activates the copy.
            bool hadActive = _activeSkillBag != null;
            bool wasPvp = _activeSkillBag is PVPSkillBag;
            if (_parent != null)
                UnbindEvents();
            SkillBags.Clear();
            foreach (SkillCollectionType type in mgr.SkillBags.Keys)
            {
                SkillCollection bag = mgr.SkillBags[type];
                // Each copy is built from the source bag's runtime type, so every bag class needs
                // a parameterless constructor.
                SkillCollection copy = System.Activator.CreateInstance(bag.GetType()) as SkillCollection;
                copy.CopyFrom(bag);
                copy.ParentChara = ParentChara;
                SkillBags.Add(type, copy);
            }

            if (_parent != null)
                BindEvents();
            if (hadActive)
                SetActiveEquipBag(wasPvp);

            // Takes the first normal attack in the copied skill bag as DefaultSkill. If there is
            // none, the previous DefaultSkill stays.
            foreach (Skill skill in skillBag.Skills)
            {
                if (skill.SkillType == SkillType.NormalAttck)
                {
                    DefaultSkill = skill;
                    break;
                }
            }
        }

        /// <summary>
        /// 创建一个技能
        /// </summary>
        /// <param name="skillId">技能id</param>
        /// <returns></returns>
        public static Skill CreateSkill(int skillId)
        {
            Skill skill = SkillDatabase.Instance.CreateSkillInstance(skillId);
            if(skill == null)
            {
                return null;
            }
            if(skill.Id == 0)
            {
                return null;
            }
            return skill;
        }

        /// <summary>
        /// The buff comes from the pool, initialised from the asset looked up by id.
        /// </summary>
        public static Buff CreateBuff(int buffId)
        {
            BuffAsset asset = BuffDatabase.Instance.GetById(buffId);
            Buff buff = ObjectPool<Buff>.Instance.GetObjectFromPool(asset);
            return buff;
        }

        /// <summary>
        /// The config's name and description override those of the database instance.
        /// </summary>
        public static Skill CreateSkillByPrototype(skill_config config)
        {
            Skill skill = CreateSkill(config.id);
            if (skill == null)
            {
                return null;
            }
            skill.Name = config.name;
            skill.Description = config.descripition;
            return skill;
        }

        /// <summary>
        /// 创建符文
        /// </summary>
        /// <param name="runeId">符文id</param>
        /// <returns></returns>
        public static SkillRune CreateRune(int runeId)
        {
            SkillRune rune = ObjectPool<SkillRune>.GetInstance().GetObjectFromPool(runeId);
            if (rune.Id == 0)
            {
                return null;
            }
            return rune;
        }


        /// <summary>
        /// The rune starts at level 0 and is tagged as a rune, so AddSkill files it in the rune
        /// bag. A param value of 0 leaves that slot alone: with param_value2 = 0, slot 2 keeps the
        /// rune's existing value.
        /// </summary>
        public static SkillRune CreateRuneByPrototype(rune_config config)
        {
            SkillRune rune = CreateRune(config.id);
            if (rune == null)
            {
                return null;
            }
            rune.BaseType = SkillBaseType.Rune;
            rune.Name = config.name;
            rune.Description = config.descripition;
            rune.Level = 0;
            rune.RelatedSkillId = config.skillid;
            if (config.param_value1 != 0)
                rune.SetParam(1, config.param_value1);
            if (config.param_value2 != 0)
                rune.SetParam(2, config.param_value2);
            if (config.param_value3 != 0)
                rune.SetParam(3, config.param_value3);
            if (config.param_value4 != 0)
                rune.SetParam(4, config.param_value4);
            return rune;
        }

        /// <summary>
        /// 获得技能的升级条件
        /// </summary>
        /// <param name="skillId"></param>
        /// <returns></returns>
        public ObjectiveCollection GetSkillLevelupCondition(int skillId)
        { 
            SkillCollection bag = GetSkillBag(SkillCollectionType.SkillBag);
            Skill skill = bag.GetSkillById(skillId);
            

            if(skill == null)
            {
                return null;
            }

            SkillQuests quests =
                QuestManager.Instance.GetQuests<SkillQuests>(QuestType.Skill);
            QuestSkillLevelup quest = quests.GetQuest(skillId, skill.Level,ParentChara.RebirthLevel);
            if(quest != null)
            {
                return quest.Objectives;
            }
            return null;
        }

        /// <summary>
        /// 获得技能升级花费
        /// </summary>
        /// <param name="skillId"></param>
        /// <returns></returns>
        public CostCollection GetSkillLevelupCost(int skillId)
        {
            SkillCollection bag = GetSkillBag(SkillCollectionType.SkillBag);
            Skill skill = bag.GetSkillById(skillId);


            if (skill == null)
            {
                return null;
            }

            SkillQuests quests =
                QuestManager.Instance.GetQuests<SkillQuests>(QuestType.Skill);

            QuestSkillLevelup quest = quests.GetQuest(skillId, skill.Level, ParentChara.RebirthLevel);
            if (quest != null)
            {
                return quest.Costs;
            }
            return null;
        }

        /// <summary>
        /// The cost is parsed from the config's cost string. The result is null when the rune is
        /// not in the bag or has no config.
        /// </summary>
        public CostCollection GetRuneUnlockCost(int runeId)
        {
            SkillRuneBag bag = GetSkillBag<SkillRuneBag>(SkillCollectionType.SkillRuneBag);
            Skill rune = bag.GetSkillById(runeId);


            if (rune == null)
            {
                return null;
            }

            if(PrototypeStorage.Instance.dict_rune_config.ContainsKey(runeId))
            {
                rune_config config = PrototypeStorage.Instance.dict_rune_config[runeId];
                CostCollection cost = GameSystem.ItemSystem.ItemManager.Instance.CreateCostByString(config.cost);
                return cost;
            }
            return null;
        }

        /// <summary>
        /// With clearDefault false, each bag keeps its default skill.
        /// </summary>
        public void ClearSkills(bool clearDefault = false)
        {
            foreach (SkillCollection bag in SkillBags.Values)
            {
                if (bag == null)
                    continue;
                if (clearDefault)
                {
                    bag.Clear();
                }
                else
                {
                    bag.ClearSkillsWithoutDefault();
                }
            }
        }

        /// <summary>
        /// 初始化任务
        /// </summary>
        public void InitQuest()
        {
            SkillQuests skillQuests = (SkillQuests) QuestManager.Instance.GetQuests(QuestType.Skill);
            skillQuests.Clear();
            SkillBag skillBag = GetSkillBag<SkillBag>(SkillCollectionType.SkillBag);
            foreach (skill_unlock_config config in PrototypeStorage.Instance.dict_skill_unlock_config.Values)
            {
                if (config.career != (int)ParentChara.ClassType)
                    continue;

                Skill skill = skillBag.GetSkillById(config.skill_id);
                if (skill == null)
                    continue;
                QuestSkillLevelup quest = skillQuests.AddQuestByPrototype(config);
            }


            RuneQuests runeQuests = (RuneQuests) QuestManager.Instance.GetQuests(QuestType.Rune);
            runeQuests.Clear();
            SkillRuneBag runeBag = GetSkillBag<SkillRuneBag>(SkillCollectionType.SkillRuneBag);
            foreach (rune_config config in PrototypeStorage.Instance.dict_rune_config.Values)
            {
                SkillRune rune = runeBag.GetRuneById(config.id);
                if (rune != null)
                {
                    QuestRune quest = runeQuests.AddQuestByPrototype(config);
                }
            }

            skillQuests.Init();
        }

        private void OnRuneQuestCompleteCallback(object sender, QuestEventArgs e)
        {
        }

        /// <summary>
        /// A level is applied here only when the quest has no costs. The new level comes from the
        /// quest and is then broadcast.
        /// </summary>
        private void OnSkillQuestCompleteCallback(object sender, QuestEventArgs e)
        {
            QuestSkillLevelup quest = (QuestSkillLevelup)e.quest;
            if (quest != null)
            {
                SkillBag bag = GetSkillBag<SkillBag>(SkillCollectionType.SkillBag);
                Skill skill = bag.GetSkillById(quest.SkillId);
                if (quest.Costs.Costs.Count == 0)
                {

                    skill.Level = quest.SkillLevel;
                    NotifyMgr.Broadcast<Skill>("game_skill_levelup", skill);
                }
            }
        }

        /// <summary>
        /// Preloads only the PVE and PVP bags, creating them if needed.
        /// </summary>
        public virtual void PreloadAssets()
        {
            skillBagPVE.PreloadAssets();
            skillBagPVP.PreloadAssets();
        }

        /// <summary>
        /// Unbinds the equip events and releases every bag, but the bags stay in the dictionary.
        /// </summary>
        public void Release()
        {
            UnbindEvents();
            foreach (SkillCollection bag in SkillBags.Values)
            {
                bag.Release();
            }
        }
    }
}
