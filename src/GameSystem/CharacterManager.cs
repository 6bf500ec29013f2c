/*
 * Builds runtime characters from stored data. CreatePlayer assembles a Player from DataStorage
 * character, item, equipment-slot, skill, pet and star-formation data. CreateMonster resolves a
 * template CharacterAsset either from MonsterDatabase or from the monster_config prototypes.
 * CreateBoss builds on CreateMonster, then layers boss level, rewards, stat modifiers and skills
 * on top. CreatePet follows pet config, to monster config, to template. Every factory takes its
 * objects from an ObjectPool and returns null when the id is unknown.
 */
using UnityEngine;
using GameSystem;
using GameSystem.SkillSystem;

namespace GameSystem
{
    public class CharacterManager
    {
        public CharacterManager()
        {}
        /// <summary>
        /// Lazily created singleton; the factory methods below are static and do not use it.
        /// </summary>
        private static CharacterManager _instance;
        public static CharacterManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CharacterManager();
                }
                return _instance;
            }
        }


        /// <summary>
        /// Returns null when DataStorage has no character info for the uid. Otherwise the player's
        /// template is chosen by the stored career value cast to CharacterClassType.
        /// </summary>
        public static Player CreatePlayer(int playerUID)
        {
            if (DataStorage.Instance.dict_character_info.ContainsKey(playerUID))
            {
                var info = DataStorage.Instance.dict_character_info[playerUID];
                var asset = CharacterDatabase.Instance.GetByClass((CharacterClassType)info.career);
                // The pooled Player is set up from the class template, then overwritten with the
                // stored character data.
                var player = ObjectPool<Player>.Instance.GetObjectFromPool(asset);
                player.UpdateByStorageData(info);
                if (DataStorage.Instance.dict_item_info_arr.ContainsKey(playerUID))
                {
                    var itemsInfo = DataStorage.Instance.dict_item_info_arr[playerUID];
                    // The stored item list is used only when the uid has an entry, and for the
                    // local character it is swapped for my_item_info_arr. The local player's own
                    // arrays take precedence over the per-uid dictionaries.
                    if (playerUID == DataManager.my_character_id)
                    {
                        itemsInfo = DataStorage.Instance.my_item_info_arr;
                    }
                    player.InventoryMgr.UpdateItems(itemsInfo);
                }
                if (DataStorage.Instance.dict_equipslot_info_arr.ContainsKey(playerUID))
                {
                    // The same rule applies here: the dictionary key must exist, but the local
                    // character reads my_equipslot_info_arr instead of its dictionary entry.
                    if (playerUID == DataManager.my_character_id)
                    {
                        player.equipmentSlots.UpdateByStorage(DataStorage.Instance.my_equipslot_info_arr);
                    }
                    else
                    {
                        var eqsInfos = DataStorage.Instance.dict_equipslot_info_arr[playerUID];
                        player.equipmentSlots.UpdateByStorage(eqsInfos);
                    }
                }
                // These managers take no argument, so they read their data from storage themselves
                // once the player data above is in place.
                player.SkillMgr.UpdateByStorage();
                player.PetMgr.UpdateByStorage();
                player.StarFormationMgr.UpdateByStorage();
                return player;
            }
            return null;
        }

        /// <summary>
        /// Returns null only for an unknown boss id. If CreateMonster fails it returns that null
        /// monster after closing the profiling sample.
        /// </summary>
        public static Monster CreateBoss(int bossId)
        {
            if (PrototypeStorage.Instance.dict_boss_config.ContainsKey(bossId))
            {
                GameDebug.BeginSample("Create Boss");
                var boss = PrototypeStorage.Instance.dict_boss_config[bossId];
                var monsterId = boss.monster_id;
                // The boss is an ordinary monster built from the config's monster_id, then
                // overridden with boss level, power, reward exp, gold, boss id and name.
                var monster = CharacterManager.CreateMonster(monsterId);
                if (monster != null)
                {
                    monster.Stats.CharacterLevel = boss.level;
                    monster.Power = boss.power;
                    monster.LootExp = boss.exp;
                    monster.LootGold = boss.gold;
                    monster.BossId = boss.id;
                    monster.Level.Level = boss.level;
                    monster.Name = boss.name;
                    //总和增加
                    var addAttribs = DataParserHelper.getIdAndFloatsFromString(boss.add_attrib);
                    
                    // Both attribute strings parse into id/value pairs; each id is cast to
                    // ActorStatType to pick the stat that receives the modifier.
                    var addAttribs2 = DataParserHelper.getIdAndFloatsFromString(boss.mul_attrib);

               

                    // Flat total-add modifiers go on first, then total-percent modifiers; both are
                    // only applied by the UpdateAllStatModifiers call after the loops.
                    ActorStatType attrType = ActorStatType.None;
                    foreach (var idAndFloat in addAttribs)
                    {
                        attrType = (ActorStatType)idAndFloat.id;
                        var attr = monster.Stats.GetStat<ActorAttribute>(attrType);
                        var mod = StatModifier.CreateInstance(StatModifierType.StatModifierTotalAdd);
                        mod.Value = idAndFloat.value;
                        attr.AddModifier(mod);
                        
                    }
                    //总和百分比增加
                    foreach (var idAndFloat in addAttribs2)
                    {
                        attrType = (ActorStatType)idAndFloat.id;
                        var attr = monster.Stats.GetStat<ActorAttribute>(attrType);
                        var mod = StatModifier.CreateInstance(StatModifierType.StatModifierTotalPercent);
                        mod.Value = idAndFloat.value;
                        attr.AddModifier(mod);
                        
                    }
                    // Stats are recomputed before health is filled. Done in the other order,
                    // SetToMax would fill health to the pre-modifier maximum.
                    monster.Stats.UpdateAllStatModifiers();
                    var health = monster.Stats.GetStat<ActorVital>(ActorStatType.Health);
                    health.SetToMax();
                    // The template's skills are cleared so that only the boss's configured skills
                    // remain.
                    monster.SkillMgr.ClearSkills(false);
                    var skills = DataParserHelper.getIntListFromString(boss.skills);

                    // Slot numbers start at 1 and advance only for skills that AddSkill accepted.
                    // For ids 101, 102, 103 where 102 fails, 101 goes to slot 1 and 103 to slot 2.
                    var skillSlot = 1;
                    foreach (var skillId in skills)
                    {
                        var skill = monster.SkillMgr.AddSkill(skillId);
                        if (skill != null)
                        {
                            skill.Level = 1;
                            monster.SkillMgr.EquipSkill(SkillCollectionType.PVESkillBag, skillId, skillSlot++);
                        }
                    }
                }
                GameDebug.EndSample();
                return monster;
            }
            return null;
        }

        /// <summary>
        /// Prefers a MonsterDatabase asset for the id and falls back to the monster_config
        /// prototype. Either way the actual model data comes from the CharacterDatabase template
        /// named by TemplateId or template. Returns null if neither source leads to an existing
        /// template.
        /// </summary>
        public static Monster CreateMonster(int id)
        {
            GameDebug.BeginSample("CharacterManager.CreateMonster");
            Monster monster = null;
            // The prototype config is looked up even when a database asset exists, because its
            // scale is applied below in both cases.
            var asset = MonsterDatabase.Instance.GetById(id);
            monster_config config = null;
            if (PrototypeStorage.Instance.dict_monster_config.ContainsKey(id))
            {
                config = PrototypeStorage.Instance.dict_monster_config[id];
            }
            if (asset != null)
            {
                var template = CharacterDatabase.Instance.GetById(asset.TemplateId);
                if (template != null)
                {
                    monster = ObjectPool<Monster>.GetInstance().GetObjectFromPool(template);
                    monster.MonsterId = asset.Id;
                    monster.Description = asset.Description;
                    monster.Name = asset.Name;

                    monster.IconName = asset.IconName;
                    monster.IconName = asset.IconName;
                }
            }
            else if (config != null)
            {
                // Fallback path: identity, description, name and icon come from the prototype
                // config instead of a database asset.
                var templateId = config.template;
                var createAsset = CharacterDatabase.Instance.GetById(templateId);
                if (createAsset != null)
                {
                    monster = ObjectPool<Monster>.GetInstance().GetObjectFromPool(createAsset);
                    monster.MonsterId = config.id;
                    monster.Description = config.desc;
                    monster.Name = config.name;
                    monster.IconName = config.icon;
                }
            }

            // Scale comes only from the prototype config. A monster built purely from a database
            // asset with no config keeps its pooled default size.
            if (config != null && monster != null)
            {
                monster.ScaleSize = config.scale;
            }

            GameDebug.EndSample();
            return monster;
        }

        /// <summary>
        /// Resolves a pet config id through its model field, which is a monster config id, and then
        /// that config's template. It takes a pooled Pet bound to master. Returns null when any
        /// link in that chain is missing.
        /// </summary>
        public static Pet CreatePet(Character master, int id)
        {
            Pet pet = null;
            if (PrototypeStorage.Instance.dict_pet_config.ContainsKey(id))
            {
                var config = PrototypeStorage.Instance.dict_pet_config[id];
                var monsterId = config.model;
                if (PrototypeStorage.Instance.dict_monster_config.ContainsKey(monsterId))
                {
                    var monstConf = PrototypeStorage.Instance.dict_monster_config[monsterId];
                    var templateId = monstConf.template;
                    var createAsset = CharacterDatabase.Instance.GetById(templateId);
                    if (createAsset != null)
                    {
                        // The master is passed to the pool and also assigned to Master afterwards.
                        pet = ObjectPool<Pet>.GetInstance().GetObjectFromPool(master, createAsset);
                        pet.Master = master;
                        pet.PetId = id;
                        pet.MonsterId = config.model;
                        pet.Description = config.descripition;
                        pet.Name = config.name;
                        pet.IconName = monstConf.icon;
                    }
                }
                // Skills are set from the pet config only after the pet exists, so a broken lookup
                // chain skips this step.
                if (pet != null)
                {
                    pet.UpdateSkills(config);
                }
            }
            return pet;
        }
    }
}
