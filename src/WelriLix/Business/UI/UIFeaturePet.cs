/*
 * Static pet helpers for the UI with no state of their own: each call reads the player's pets and
 * items from DataStorage and the config tables from PrototypeStorage, so results follow whatever
 * those singletons hold at that moment. The player's own pets are told apart from friend pets by
 * friend_id being 0, and the methods that pick pets out of my_pet_info_arr test that field. Growth
 * queries (level cap, feeding experience, star-up pieces and gold, skills by star) get their
 * numbers from the star upgrade, experience and awaken tables. CheckCanUpStar, DoPetUpStar and
 * DoPetWakeUp combine these, and the Do methods end by sending a request through
 * Protocol_character. The adventure part centres on GetPetAdventureEffect, which scores up to
 * three free pets against a stage; GetBestPetForAdventure ranks single pets with it,
 * GetSuitablePetForAdventure picks a team from that ranking, and the award helpers turn loot
 * strings and the resulting rates into PetAdventure_Award lists.
 */
using System;
using System.Collections.Generic;
using WelriLix.Util;
using WelriLix.Module.UI;
using WelriLix.Module.Data;
using System.Linq;
using GameSystem;
using GameSystem.ItemSystem;
using UnityEngine;

namespace WelriLix.Business.UI
{
    /// <summary>
    /// 宠物相关的一些功能函数
    /// </summary>
    public static class UIFeaturePet
    {
        #region CommonBusinessFunction
        /// <summary>
        /// 检查出战位置（阵型）是否存在宠物
        /// </summary>
        /// <param name="SlotIndex"></param>
        public static pet_info CheckSlotHavePet(int SlotIndex)
        {
            // Starts from a throwaway pet_info that is replaced by the first own pet whose slot
            // equals SlotIndex; with no match it is set to null, so callers get null rather than
            // an empty instance. Friend pets placed in the same slot are passed over, even when
            // one of them comes first in the list.
            pet_info pet = new pet_info ();
            bool ExistPet = false;
            foreach(pet_info mypet in DataStorage.Instance.my_pet_info_arr )
            {
                if(mypet.slot == SlotIndex && mypet.friend_id == 0)//排除那些在此阵型中的好友宠物
                {
                    pet = mypet;
                    ExistPet =true;
                    break;
                }
            }
            if(!ExistPet)
            {
                pet = null;
            }
            return pet;
        }

        /// <summary>
        /// 获取所有出战宠物的战斗天赋
        /// </summary>
        public static List<pet_special_config> GetMyAllPetsFightSpecials()
        {
            // Walks the own pets with a nonzero slot and keeps each one's fight special from
            // GetPetFightSpecial. A pet whose config has no special row at its current star gives
            // null and is left out, so the list can be shorter than the number of slotted pets;
            // with no slotted pets it is empty.
            List<pet_special_config> specials = new List<pet_special_config>();
            foreach(pet_info pet in DataStorage.Instance.my_pet_info_arr)
            {
                if(pet.slot  != 0 && pet.friend_id == 0)//排除那些在备战队列中的宠物
                {
                    pet_special_config special = GetPetFightSpecial(pet);
                    if(special!=null)
                    {
                        specials.Add(special);
                    }
                }
            }
            return specials;
        }
        /// <summary>
        /// 根据宠物id获取宠物info
        /// </summary>
        /// <param name="petId"></param>
        /// <returns></returns>
        public static pet_info GetPetInfoByPetId(int petId)
        {
            // The fresh pet_info is returned unchanged when no own pet has petId, so this method
            // hands back an empty instance instead of null, and callers such as
            // GetPetAdventureSkills and CheckCurrentPetHaveUpToMaxLevel read its fields directly.
            // Only the first matching own pet is used.
            pet_info info = new pet_info();
            foreach (pet_info pet in DataStorage.Instance.my_pet_info_arr)
            {
                if (pet.pet_id  == petId && pet.friend_id == 0)//排除所有的好友宠物
                {
                    info = pet;
                    break;
                }
            }
            return info;
        }

        /// <summary>
        /// 根据宠物id 获取宠物config
        /// </summary>
        public static pet_config GetPetConfigByPetId(int petId)
        {
            // Reads the config straight from dict_pet_config by pet id; the id has to be a key of
            // that dictionary.
            pet_config config =  PrototypeStorage.Instance.dict_pet_config[petId];
            if(config != null)
            {
                return config;
            }
            return null;
        }

        /// <summary>
        /// 通过探索属性Id 获取探索config
        /// </summary>
        public static pet_adventure_attrib_config GetAdventureAttribConfigByAttrId(int id)
        {
            // The same keyed lookup, here in the adventure attribute table, which is keyed by
            // attribute id.
            pet_adventure_attrib_config config = PrototypeStorage.Instance.dict_pet_adventure_attrib_config[id];
            if(config != null)
            {
                return config;
            }
            return null;
        }

		/// <summary>
		/// 通过探索属性类型 获取探索config
		/// </summary>
        public static pet_adventure_attrib_config GetAdventureAttribConfigByAttrType(int type)
        {
            // Unlike the keyed lookup above, this scans the adventure attribute table for a config
            // whose type matches. When several configs share a type, the one the dictionary
            // enumerates first is returned; null when none match.
            foreach(pet_adventure_attrib_config config in PrototypeStorage.Instance.dict_pet_adventure_attrib_config.Values)
            {
                if(config.type == type)
                {
                    return config;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取宠物的战斗天赋
        /// </summary>
        public static pet_special_config GetPetFightSpecial(pet_info petinfo)
        {
            // The special is matched on two keys: the special_id named by the pet's config and the
            // pet's star, which serves as the special's skill_level. Example: a pet at star 3
            // whose config names special 40 gets the row with skill_id 40 and skill_level 3; null
            // when no such row exists or the config is null.
            pet_config pet_config = PrototypeStorage.Instance.dict_pet_config[petinfo.pet_id];
            if (pet_config != null)
            {
                foreach(pet_special_config special_config in PrototypeStorage.Instance.dict_pet_special_config.Values)
                {
                    if(special_config.skill_id == pet_config.special_id && special_config.skill_level  == petinfo.star )
                    {
                        return special_config;
                    }
                }
            }
            return null;
        }
		
		/// <summary>
        /// 获取所有出战宠物的战斗属性 名子 + “+” +值
		/// 例如 力量+5
        /// </summary>
        public static List<string> GetAllMyPetsFightAttr()
        {
            // Sums the fight attribute of each own slotted pet per stat display name and formats
            // one "name+value" string per name. Example: two slotted pets whose attribute rows map
            // to the same display name and give 5 and 3 after GetPetAttrValue yield a single entry
            // ending in "+8". Stats that share a display name are merged, since the display name,
            // not the stat type, is the dictionary key.
            List<string> Attr = new List<string> ();
            List<pet_attrib_config> attrconfigs = new List<pet_attrib_config>();
            Dictionary<string, float> dict_attr_value = new Dictionary<string, float>();
            foreach (pet_info pet in DataStorage.Instance.my_pet_info_arr)
            {
				//排除非出战宠物，排除去好友帮
                if (pet.slot != 0  && pet.friend_id == 0) 
                {
                    pet_attrib_config config = GetPetFightAttr(pet);
                    if (attrconfigs != null && config !=null)
                    {
                        // The first pet for a display name seeds its entry and later pets add to
                        // it; GetPetAttrValue has already rounded each value, so the sum stays a
                        // whole number.
                        if(dict_attr_value.ContainsKey(ActorStatTypeDatabase.Instance.GetStatDisplayName((ActorStatType)config.attrib_type)))
                        {
                            dict_attr_value[ActorStatTypeDatabase.Instance.GetStatDisplayName((ActorStatType)config.attrib_type)] += GetPetAttrValue(config, pet.rare);
                        }
                        else
                        {
                            dict_attr_value[ActorStatTypeDatabase.Instance.GetStatDisplayName((ActorStatType)config.attrib_type)] = GetPetAttrValue(config, pet.rare);
                        }
                    }
                }
            }
            // Entries are formatted in the dictionary's enumeration order, and a name no slotted
            // pet contributes to never appears.
            foreach(var pair in dict_attr_value)
            {
                Attr.Add(pair.Key + "+" + pair.Value.ToString());
            }
            return Attr;
        }
		
		/// <summary>
        /// 获取宠物在战斗中提供的属性
        /// </summary>
		 public static pet_attrib_config GetPetFightAttr(pet_info petinfo)
        {
            // The attribute row is found by two keys: attrib_type equal to the pet config's
            // attrib_id, and level equal to the pet's own level, so the bonus follows the pet's
            // level rather than its star. Returns null when the table has no row for that pair.
            pet_config pet_config = PrototypeStorage.Instance.dict_pet_config[petinfo.pet_id];
            if (pet_config != null)
            {
                foreach (pet_attrib_config config in PrototypeStorage.Instance.dict_pet_attrib_config.Values)
                {
                    if (config.attrib_type == pet_config.attrib_id && config.level == petinfo.level )
                    {
                        return config;
                    }
                }
            }
            return null;
        }
		
		/// <summary>
        /// 计算该宠物的属性加值
        /// </summary>
		public static float GetPetAttrValue(pet_attrib_config petAttrConfig, int rare)
        {
            // Rarity picks the multiplier: rare 1 uses base_value as it is, and rarities 2 to 5
            // multiply by pet_attrib_rate_1 to pet_attrib_rate_4, one index below the rarity.
            // Example: base_value 10 at rare 3 with pet_attrib_rate_2 of 1.5 gives Mathf.Round(15)
            // = 15. A rarity outside 1 to 5 leaves the result at 0.
            float result = 0.0f;
            switch(rare)
            {
                case 1:
                    result = Mathf.Round(petAttrConfig.base_value );
                    break;
                case 2:
                    result = Mathf.Round(petAttrConfig.base_value * PrototypeStorage.Instance.s_pet_attrib_rate_setting.pet_attrib_rate_1);
                    break;
                case 3:
                    result = Mathf.Round(petAttrConfig.base_value * PrototypeStorage.Instance.s_pet_attrib_rate_setting.pet_attrib_rate_2);
                    break;
                case 4:
                    result = Mathf.Round(petAttrConfig.base_value * PrototypeStorage.Instance.s_pet_attrib_rate_setting.pet_attrib_rate_3);
                    break;
                case 5:
                    result = Mathf.Round(petAttrConfig.base_value * PrototypeStorage.Instance.s_pet_attrib_rate_setting.pet_attrib_rate_4);
                    break;
            }
            return result;
        }

        /// <summary>
        /// 获取当前星数可升级的最大等级 - 上限
        /// </summary>
        public static int GetCurrentPetStarMaxLevel(int StarLevel)
        {
            // The cap for a star is the level_limit stored on the next star's row, that row
            // holding the level a pet needs before moving on. Example: star 2 with rows 1 to 5
            // reads row 3. At the highest star there is no next row, so the current row's limit is
            // used, which requires StarLevel itself to be a key.
            int result = 0;
            if(PrototypeStorage.Instance.dict_pet_star_upgrade_config.ContainsKey(StarLevel + 1))
            {
                result = PrototypeStorage.Instance.dict_pet_star_upgrade_config[StarLevel+1].level_limit;
            }
            else//宠物已经最大星级
            {
                result = PrototypeStorage.Instance.dict_pet_star_upgrade_config[StarLevel].level_limit;
            }

            return result;
        }

        /// <summary>
        /// 检查当前宠物经验是否满到了宠物可升级的最大经验值
        /// 主要用于点击宠物界面升级按钮后，调用此函数用于判断是弹出经验满上限提示还是直接进入升级界面
        /// 0:默认，未满 
        /// 1:满上限 提示升星
        /// 2:满等级 提示诅咒
        /// </summary>
        /// <param name="pet_id"></param>
        public static int CheckCurrentPetHaveUpToMaxLevel(int pet_id)
        {

            // Returns 0 when the pet can still level, 1 when it has reached the player's level
            // without rebirth and already holds the experience for that level, and 2 when it sits
            // at its own cap from GetNaxLevel.
            int Result = 0;
            pet_info pet = GetPetInfoByPetId(pet_id);
            int petnowmaxlevel = GetNaxLevel(pet); //获取当前宠物等级上限

			//因为玩家人物等级会大于宠物等级上限，这种情况应该以宠物等级为上限
            int maxlevel = petnowmaxlevel;
            // Without rebirth the effective cap is the lower of the pet's cap and the player's
            // level; after rebirth the player's level no longer limits the pet. Example: pet cap
            // 60 and player level 40 without rebirth give 40.
            if (DataStorage.Instance.my_character_info.reborn == 0)
            {  
                 maxlevel = petnowmaxlevel <= DataStorage.Instance.my_character_info.level ? petnowmaxlevel : DataStorage.Instance.my_character_info.level;
            }
            else
            {
                 maxlevel = petnowmaxlevel;
            }
            // A pet below the effective cap keeps the result 0, so no prompt is raised.
            if (pet.level >= maxlevel)
            {
                if (pet.level >= petnowmaxlevel) //宠物等级 >= 宠物当前等级上限
                {
                    Result = 2;//此时宠物已经升满级
                }
                else if (pet.level >= DataStorage.Instance.my_character_info.level && DataStorage.Instance.my_character_info.reborn == 0)//宠物等级 >= 玩家等级 并且 未转生
                {
                    // Example: pet and player both at level 40, no rebirth, pet cap 60: the result
                    // is 1 when the pet's exp already covers the cost of level 40, otherwise 0.
                    if (pet.exp >= GetPetLevelUpExpByLevel(DataStorage.Instance.my_character_info.level))
                    {
                        Result = 1;//此时宠物升到了宠物等级上限，需要先升级，继续
                    }
                    else
                    {
                        Result = 0;//大等级未升到当前宠物等级上限，不提示
                    }
                }
                else//宠物达到等级上限 或者 宠物达到当前最大等级（宠物未转生并且宠物等级小于玩家等级）
                {
                    Result = 2;
                }
            }
            return Result;
        }

        /// <summary>
        /// //检查当前的喂养物品是否满足宠物升级
        /// </summary>
        /// <returns>The pet up to level by feed food.</returns>
        /// <param name="Foodexp">Foodexp.</param>
        public static Pair<int, int> CheckPetUpToLevelByFeedFood(int pet_id, int Foodexp)
        {
            // Simulates feeding without changing the pet: the pair's first value is the level
            // reached and the second the experience left over after paying each level's cost in
            // turn.
            pet_info pet =GetPetInfoByPetId(pet_id);
            int nowlevel =0;
            Pair<int, int> result = new Pair<int, int>(0, 0);
            if(pet != null)
            {
                int currentExp = pet.exp + Foodexp;
                nowlevel = pet.level;
                // Levels are consumed while the total experience covers the next cost. Example:
                // level 3 with 50 exp plus 200 food, at costs of 100 and 120, reaches level 5 with
                // 30 left. A level whose cost is missing reads as 0, and the loop stops there.
                for(; GetPetLevelUpExpByLevel(nowlevel) > 0 && currentExp >= GetPetLevelUpExpByLevel(nowlevel); currentExp -= GetPetLevelUpExpByLevel(nowlevel), nowlevel++)
                {
                }
                result.first = nowlevel;
                result.second = currentExp;
            }
            return result;
        }
		
		 /// <summary>
        /// 获取宠物等级上限
        /// </summary>
        /// <param name="pet"> </param>
       public static int GetNaxLevel(pet_info pet)
        {
            // The cap depends only on the awaken flag: a pet with awaken 0 is held to level_limit
            // and an awakened one to level_max, both read from the single awaken setting.
            int naxLevel = 0;
            if(pet.awaken == 0)
            {
                naxLevel = PrototypeStorage.Instance.s_pet_awaken_setting.level_limit;
            }
            else
            {
                naxLevel = PrototypeStorage.Instance.s_pet_awaken_setting.level_max;
            }
            return naxLevel;
        }
		
		/// <summary>
        /// 获取宠物当前最大等级还需要的全部经验
        /// </summary>
        /// <param name="pet"></param>
        /// <returns></returns>
        public static int getAllExpUpToMaxLevel(pet_info pet)
        {
            // Adds the cost of each level from the pet's current level up to one below its cap.
            // Example: level 58 with cap 60 and costs 500 and 600 gives 1100. The pet's stored exp
            // is not part of the sum, and a pet at or above its cap gives 0.
            int allexp = 0;
            int maxlevel = GetNaxLevel(pet);
            for (int currentlevel = pet.level; currentlevel < maxlevel; currentlevel++)
            {
                allexp += GetPetLevelUpExpByLevel(currentlevel);
            }
            return allexp;
        }
		
		 /// <summary>
        /// 获取宠物星级升级需要碎片的数量
        /// </summary>
        /// <param name="pet"> </param>
        /// <returns></returns>
        public static int GetPetStarUpNeedPieceCount(pet_info pet)
        {
            // The piece count comes from the next star's row, taking the segment_need column for
            // the pet's rarity. Example: a rare 2 pet at star 3 reads segment_need_rare_2 from row
            // 4. At the highest star, or for a rarity outside 1 to 5, the result is 0.
            int result = 0;
            if (PrototypeStorage.Instance.dict_pet_star_upgrade_config.ContainsKey(pet.star + 1))
            {
                switch(pet.rare)
                {
                    case 1:
                        result = PrototypeStorage.Instance.dict_pet_star_upgrade_config[pet.star + 1].segment_need_rare_1;
                        break;
                    case 2:
                        result = PrototypeStorage.Instance.dict_pet_star_upgrade_config[pet.star + 1].segment_need_rare_2;
                        break;
                    case 3:
                        result = PrototypeStorage.Instance.dict_pet_star_upgrade_config[pet.star + 1].segment_need_rare_3;
                        break;
                    case 4:
                        result = PrototypeStorage.Instance.dict_pet_star_upgrade_config[pet.star + 1].segment_need_rare_4;
                        break;
                    case 5:
                        result = PrototypeStorage.Instance.dict_pet_star_upgrade_config[pet.star + 1].segment_need_rare_5;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取宠物星级升级需要的金币数量
        /// </summary>
        /// 
        public static int GetPetStarUpNeedGoldCount(pet_info pet)
        {
            // The next star's cost field is split on commas into a kind and an amount, and the
            // amount is returned when the kind parses to 1. Example: "1,500" gives 500 and "3,500"
            // gives 0. A non-numeric field makes int.Parse throw, and a kind 1 cost with no comma
            // fails when the second field is read. At the highest star the result is 0.
            int result = 0;
            if (PrototypeStorage.Instance.dict_pet_star_upgrade_config.ContainsKey(pet.star + 1))
            {
                string[] pay_method = PrototypeStorage.Instance.dict_pet_star_upgrade_config[pet.star + 1].cost.Split(new char[]{ ',' });
                if(int.Parse(pay_method[0]) == 1)//非绑定钻石	
                {
                    result = int.Parse(pay_method[1]);
                }
            }
            return result;
        }
		
		/// <summary>
        /// 获取宠物对应的碎片Id
        /// </summary>
        public static int GetPetPieceId(int petId)
        {
            // Scans the piece table for the first row tied to this pet and returns that row's own
            // id; 0 when the pet has no piece row.
            int result = 0;
            foreach( pet_piece_config config in PrototypeStorage.Instance.dict_pet_piece_config.Values)
            {
                if(config.pet_id == petId)
                {
                    result = config.id;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 根据宠物的 Rare 和pet_star_upgrade_config可以换星需要的碎片数量
        /// </summary>
        /// <param name="PetId"></param>
        /// <param name="rare"></param>
        /// <returns></returns>
         public  static int GetPetPieceCombineCount(int PetId , int rare)
        {
            // The count to assemble a pet from pieces is read from the star 1 row, by the same
            // rarity columns GetPetStarUpNeedPieceCount uses for later stars. Without a star 1
            // row, or with a rarity outside 1 to 5, the result is 0, which any held count
            // satisfies in the collection lists below.
            int result = 0;
             if (PrototypeStorage.Instance.dict_pet_star_upgrade_config.ContainsKey(1))
            {
                switch(rare)
                {
                    case 1:
                        result = PrototypeStorage.Instance.dict_pet_star_upgrade_config[1].segment_need_rare_1;
                        break;
                    case 2:
                        result = PrototypeStorage.Instance.dict_pet_star_upgrade_config[1].segment_need_rare_2;
                        break;
                    case 3:
                        result = PrototypeStorage.Instance.dict_pet_star_upgrade_config[1].segment_need_rare_3;
                        break;
                    case 4:
                        result = PrototypeStorage.Instance.dict_pet_star_upgrade_config[1].segment_need_rare_4;
                        break;
                    case 5:
                        result = PrototypeStorage.Instance.dict_pet_star_upgrade_config[1].segment_need_rare_5;
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取宠物碎片的数量
        /// </summary>
        public static int GetPetPieceCount(int PieceId)
        {
            // GetConditionValue can return -1; it is turned into 0 here so piece counts can be
            // added and compared directly, as CheckCanUpStar and the collection lists do.
            int result = DataGetHelper.GetConditionValue(PieceId);
            if(result == -1)
            {
                result = 0;
            }
            return result;
		}
		
		 /// <summary>
        /// 获取所有宠物食物（已排序 蓝 》 紫 ）
        /// </summary>
        /// <returns></returns>
        public static List<item_info> GetMyPetFood()
        {
            // Keeps items in bag 6 with a positive amount, then orders them by item quality,
            // highest first. Each comparison builds both items through ItemManager.CreateItem, so
            // n foods cause n(n-1) creations, and a pair where either item comes back null keeps
            // its current order.
            List<item_info> petfoods = new List<item_info>();
            foreach (item_info item in DataStorage.Instance.my_item_info_arr)
            {
                if(item.bag == 6 && item.amount > 0)
                {
                    petfoods.Add(item);
                }
            }
            if(petfoods.Count > 1)
            {
                for(int i = 0; i < petfoods.Count - 1; i++)
                {
                    for( int j = i + 1; j < petfoods.Count; j++)
                    {
                        Item item1 = ItemManager.Instance.CreateItem(petfoods[i].item_id);
                        Item item2 = ItemManager.Instance.CreateItem(petfoods[j].item_id); 
                        if (item1 !=null && item2 !=null)
                        {
                            // Swapping whenever the later item has higher quality leaves the best
                            // remaining item at index i after each pass; this exchange sort does
                            // not keep the original order among equal qualities.
                            if(item1.Quality.QualityType < item2.Quality.QualityType)
                            {
                                item_info tempitem;
                                tempitem = petfoods[i];
                                petfoods[i] = petfoods[j];
                                petfoods[j] = tempitem;
                            }
                        }
                    }
                }
            }
            return petfoods;
        }

        /// <summary>
        /// 获取宠物食物经验通过id
        /// </summary>
        /// <param name="Id"></param>
        public static int GetFoodExpByFoodId(int Id)
        {
            // Linear scan for the food row with this id; 0 when the id has no row, so an unknown
            // food adds no experience.
            int exp = 0;
            foreach(pet_food_config config in PrototypeStorage.Instance.dict_pet_food_config.Values)
            {
                if(config.id == Id )
                {
                    exp = config.exp;
                    break;
                }
            }
            return exp;
        }

        //根据宠物id 获取宠物的icon
        public static string GetPetIcon(int PetId)
        {
            // A pet id missing from the config table is logged as an error and yields an empty
            // string rather than an exception.
            if( PrototypeStorage.Instance.dict_pet_config.ContainsKey(PetId))
            {
                pet_config configs = PrototypeStorage.Instance.dict_pet_config[PetId];
                if(configs != null)
                {
                    return configs.icon;
                }
            }
            else
            {
                Debug.LogError("pet not exist,petId =" + PetId);
            }
            return string.Empty;
        }

        //根据宠物id获取宠物转生时的道具icon
        public static string getPetItemIcon(int pet_id)
        {
            // The item id is the pet id offset by 510000, e.g. pet 12 reads item 510012; an empty
            // string when that item has no config.
            if (PrototypeStorage.Instance.dict_item_config.ContainsKey(510000 + pet_id))
            {
                return PrototypeStorage.Instance.dict_item_config[510000 + pet_id].icon;
            }
            return string.Empty;
        }
		
		  /// <summary>
        /// 获取宠物战斗技能解锁星级
        /// </summary>
        /// <param name="num"> 主动 1 被动 2 指挥技能 3 </param>
        /// <returns></returns>
		public static int GetPetFightSkillsUnLockStar(int num)
        {
            // Returns the first star key whose row grants battle skill num, taking the
            // dictionary's enumeration order as star order. Example: if rows 2 and 5 both grant
            // skill 1 and row 2 is enumerated first, 2 is returned. With no granting row the
            // result stays 1.
            int result = 1;
            foreach(KeyValuePair<int, pet_star_upgrade_config> pair in PrototypeStorage.Instance.dict_pet_star_upgrade_config)
            {
                if(pair.Value.add_battle_skill == num)
                {
                    result = pair.Key;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取宠物技能配置
        /// </summary>
        /// <returns></returns>
        public static List<pet_battle_skill_config> GetPetSkills(pet_info pet)
        {
            // Counts how many star rows up to the pet's star grant each of the three battle
            // skills, and uses each count as that skill's level. Example: rows 1 to 5 granting
            // skills 1, 2, 1, 3, 1 and a pet at star 4 give main level 2, passive level 1 and
            // command level 1.
            int skill_1_level = 0;//等级也是技能数（主）
            int skill_2_open_index = 0;//已经开启的技能（被动）
            int skill_3_open_level = 0;//等级也是技能数（指挥）
            foreach(KeyValuePair<int, pet_star_upgrade_config> pair in PrototypeStorage.Instance.dict_pet_star_upgrade_config)
            {
                if(pair.Key <= pet.star)
                {
                    if(pair.Value.add_battle_skill == 1)
                    {
                        skill_1_level ++;
                    }
                    if(pair.Value.add_battle_skill  == 2)
                    {
                        skill_2_open_index ++;
                    }
                    if(pair.Value.add_battle_skill == 3)
                    {
                        skill_3_open_level ++;
                    }
                }
            }
            //宠物总是同时拥有3个技能，只是某些技能未开放
            List<pet_battle_skill_config> result = new List<pet_battle_skill_config>();
            pet_config conf = PrototypeStorage.Instance.dict_pet_config[pet.pet_id];
			if (conf != null)
            {
                // A skill whose count is 0 is left out, and so is one whose counted level has no
                // row, so the list holds zero to three entries in main, passive, command order.
                if(skill_1_level >0)//主技能>0的时候取具有相同技能id并且技能等级等于skill_1_level
                {
                    foreach (pet_battle_skill_config skill in PrototypeStorage.Instance.dict_pet_battle_skill_config.Values)
                    {
                        if (skill.skill_id == conf.skill_1_id && skill.skill_level == skill_1_level)
                        {
                            result.Add(skill);
                            break;
                        }
                    }
                }

                if(skill_2_open_index >0)//被动技能>0的时候取具有相同技能id并且技能等级等于skill_2_level
                {
                    foreach (pet_battle_skill_config skill in PrototypeStorage.Instance.dict_pet_battle_skill_config.Values)
                    {
                        if (skill.skill_id == conf.skill_2_id && skill.skill_level == skill_2_open_index)
                        {
                            result.Add(skill);
                            break;
                        }
                    }
                }

                if(skill_3_open_level >0)//指挥技能>0的时候取具有相同技能id并且技能等级等于skill_3_level
                {
                    foreach (pet_battle_skill_config skill in PrototypeStorage.Instance.dict_pet_battle_skill_config.Values)
                    {
                        if (skill.skill_id == conf.skill_3_id && skill.skill_level == skill_3_open_level)
                        {
                            result.Add(skill);
                            break;
                        }
                    }
                }
            }
            return result;
        }
		
		 /// <summary>
        /// 获取宠物技能配置
        /// </summary>
        /// <returns></returns>
        public static List<FightSkillLearn_result> GetPetAllSkills(pet_info pet)
        {
            // Uses the same star counting as GetPetSkills, but each of the three skills with a
            // matching row is returned: granted ones at their counted level with learned true, the
            // others at level 1 with learned false. Each entry's unLockstar is the first star that
            // grants that skill type.
            int skill_1_level = 0;//等级也是技能数（主）
            int skill_2_open_index = 0;//已经开启的技能（被动）
            int skill_3_open_level = 0;//等级也是技能数（指挥）
            foreach (KeyValuePair<int, pet_star_upgrade_config> pair in PrototypeStorage.Instance.dict_pet_star_upgrade_config)
            {
                if (pair.Key <= pet.star)
                {
                    if (pair.Value.add_battle_skill == 1)
                    {
                        skill_1_level++;
                    }
                    if (pair.Value.add_battle_skill == 2)
                    {
                        skill_2_open_index++;
                    }
                    if (pair.Value.add_battle_skill == 3)
                    {
                        skill_3_open_level++;
                    }
                }
            }

            //宠物总是同时拥有3个技能，只是某些技能未开放
            List<FightSkillLearn_result> result = new List<FightSkillLearn_result>();
            pet_config conf = PrototypeStorage.Instance.dict_pet_config[pet.pet_id];
            if (conf != null)
            {
                //主技能
                if (skill_1_level > 0)//主技能>0的时候取具有相同技能id并且技能等级等于skill_1_level
                {
                    foreach (pet_battle_skill_config skill in PrototypeStorage.Instance.dict_pet_battle_skill_config.Values)
                    {
                        if (skill.skill_id == conf.skill_1_id && skill.skill_level == skill_1_level)
                        {
                            FightSkillLearn_result fightskill = new FightSkillLearn_result();
                            fightskill.learned = true;
                            fightskill.unLockstar = GetPetFightSkillsUnLockStar(1);
                            fightskill.skillConfig = skill;
                            result.Add(fightskill);
                            break;
                        }
                    }
                }
                else//如果没学习，获取默认配置
                {
                    // The level 1 row stands for a skill the star has not granted yet; when that
                    // row is missing the skill is absent from the list.
                    foreach (pet_battle_skill_config skill in PrototypeStorage.Instance.dict_pet_battle_skill_config.Values)
                    {
                        if (skill.skill_id == conf.skill_1_id && skill.skill_level == 1)
                        {
                            FightSkillLearn_result fightskill = new FightSkillLearn_result();
                            fightskill.learned = false;
                            fightskill.unLockstar = GetPetFightSkillsUnLockStar(1);
                            fightskill.skillConfig = skill;
                            result.Add(fightskill);
                            break;
                        }
                    }
                }

                //被动技能
                if (skill_2_open_index > 0)//被动技能>0的时候取具有相同技能id并且技能等级等于skill_2_level
                {
                    foreach (pet_battle_skill_config skill in PrototypeStorage.Instance.dict_pet_battle_skill_config.Values)
                    {
                        if (skill.skill_id == conf.skill_2_id && skill.skill_level == skill_2_open_index)
                        {
                            FightSkillLearn_result fightskill = new FightSkillLearn_result();
                            fightskill.learned = true;
                            fightskill.unLockstar = GetPetFightSkillsUnLockStar(2);
                            fightskill.skillConfig = skill;
                            result.Add(fightskill);
                            break;
                        }
                    }
                }
                else//如果没学习，获取默认配置
                {
                    foreach (pet_battle_skill_config skill in PrototypeStorage.Instance.dict_pet_battle_skill_config.Values)
                    {
                        if (skill.skill_id == conf.skill_2_id && skill.skill_level == 1)
                        {
                            FightSkillLearn_result fightskill = new FightSkillLearn_result();
                            fightskill.learned = false;
                            fightskill.unLockstar = GetPetFightSkillsUnLockStar(2);
                            fightskill.skillConfig = skill;
                            result.Add(fightskill);
                            break;
                        }
                    }
                }

                //指挥技能
                if (skill_3_open_level > 0)//指挥技能>0的时候取具有相同技能id并且技能等级等于skill_3_level
                {
                    foreach (pet_battle_skill_config skill in PrototypeStorage.Instance.dict_pet_battle_skill_config.Values)
                    {
                        if (skill.skill_id == conf.skill_3_id && skill.skill_level == skill_3_open_level)
                        {
                            FightSkillLearn_result fightskill = new FightSkillLearn_result();
                            fightskill.learned = true;
                            fightskill.unLockstar = GetPetFightSkillsUnLockStar(3);
                            fightskill.skillConfig = skill;
                            result.Add(fightskill);
                            break;
                        }
                    }
                }
                else//如果没学习，获取默认配置
                {
                    foreach (pet_battle_skill_config skill in PrototypeStorage.Instance.dict_pet_battle_skill_config.Values)
                    {
                        if (skill.skill_id == conf.skill_3_id && skill.skill_level == 1)
                        {
                            FightSkillLearn_result fightskill = new FightSkillLearn_result();
                            fightskill.learned = false;
                            fightskill.unLockstar = GetPetFightSkillsUnLockStar(3);
                            fightskill.skillConfig = skill;
                            result.Add(fightskill);
                            break;
                        }

                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 获取宠物技能总数(战斗)
        /// </summary>
        public static int GetPetAllFightSkillCount(pet_info pet)
        {
            // Counts how many of the config's three battle skill ids have at least one row in the
            // battle skill table, so the result ranges from 0 to 3; the flags keep a skill with
            // several level rows from being counted more than once.
            int result = 0;
            pet_config conf = PrototypeStorage.Instance.dict_pet_config[pet.pet_id];
            bool find1 = false;
            bool find2 = false;
            bool find3 = false;
            foreach(pet_battle_skill_config config in PrototypeStorage.Instance.dict_pet_battle_skill_config.Values)
            {
                if(config.skill_id == conf.skill_1_id && !find1 )
                {
                    result++;
                    find1 = true;
                }
                if(config.skill_id == conf.skill_2_id && !find2)
                {
                    result++;
                    find2 = true;
                }
                if(config.skill_id == conf.skill_3_id && !find3)
                {
                    result++;
                    find3 = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取"Slot非0  并且 不是 好友"的宠物实例
        /// </summary>
        /// <returns></returns>
        public static List<pet_info> GetAllMyPetsInSlots()
        {
            // Own pets with a nonzero slot, in the order they are stored.
            List<pet_info> result = new List<pet_info>();
            foreach(pet_info pet in DataStorage.Instance.my_pet_info_arr)
            {
                if(pet.slot != 0 && pet.friend_id == 0)//排除那些备战的宠物
                {
                    result.Add(pet);
                }
            }
            return result;
        }

        /// <summary>
        /// 获取"slot为0 并且 不是 好友"的宠物实例
        /// </summary>
        /// <returns></returns>
        public static List<pet_info> GetAllMyPetsNotInSlots()
        {
            // Own pets with slot 0, sorted by level then rarity; SortPetLstByLevel works on this
            // new list, so the stored pet list keeps its order.
            List<pet_info> result = new List<pet_info>();
            foreach(pet_info pet in DataStorage.Instance.my_pet_info_arr)
            {
                if(pet.slot  == 0 && pet.friend_id == 0 )
                {
                    result.Add(pet);
                }
            }
            return SortPetLstByLevel(result);
        }

	    /// <summary>
		/// 获取"slot为非0 但是 不是 战斗位 也不是 好友"的宠物实例
		/// </summary>
		/// <returns></returns>
        public static List<pet_info> GetAllMyPetsInSlotsButNotInFightSlot()
        {
            // Like GetAllMyPetsInSlots, but pets in slot 3 are left out as well.
            List<pet_info> result = new List<pet_info>();
            foreach(pet_info pet in DataStorage.Instance.my_pet_info_arr)
            {
                if(pet.slot  != 0 && pet.slot  != 3 && pet.friend_id  == 0)
                {
                    result.Add(pet);
                }
            }
            return result;
        }

		
		 /// <summary>
        /// 获取没有上阵的宠物
        /// = (out of fite slot) + (not in slot)
        /// ＝（not in fight  slot)
        /// </summary>
        public static List<pet_info> GetAllMyPetsNotInFightSlot()
        {
            // Both helper lists are built fresh, so appending the unslotted pets to the first one
            // and sorting the result leaves the stored pet list untouched.
            List<pet_info> result_1 = UIFeaturePet.GetAllMyPetsInSlotsButNotInFightSlot();
            List<pet_info> result_2 = UIFeaturePet.GetAllMyPetsNotInSlots();
            for(int i=0;i<result_2.Count;i++)
            {
                result_1.Add(result_2[i]);
            }
            return SortPetLstByLevel(result_1);
        }

        /// <summary>
        /// 宠物列表以等级，品质（从高到低）
        /// </summary>
        public static List<pet_info> SortPetLstByLevel(List<pet_info> pets)
        {
            // Sorts in place by level, then rarity, both highest first, and returns the same list
            // object, so callers that pass DataStorage.Instance.my_pet_info_arr reorder the stored
            // list. Example: (level 10, rare 2), (level 12, rare 1), (level 10, rare 4) becomes
            // level 12, then level 10 rare 4, then level 10 rare 2.
            if(pets.Count > 1)
            {
                for(int i = 0; i<pets.Count - 1; i ++)
                {
                    for(int j = i+1; j<pets.Count; j++)
                    {
                        if(pets[i].level < pets[j].level  )
                        {
                            pet_info temppet;
                            temppet = pets[i];
                            pets[i] = pets[j];
                            pets[j] = temppet;
                        }
                        else if(pets[i].level == pets[j].level && pets[i].rare < pets[j].rare  )
                        {
                            pet_info temppet;
                            temppet = pets[i];
                            pets[i] = pets[j];
                            pets[j] = temppet;
                        }
                    }
                }
            }
            return pets;
        }

        /// <summary>
        /// 获取探索技能
        /// </summary>
        /// <returns></returns>
        public static List<pet_adventure_skill_config> GetPetAdventureSkills(pet_info pet)
        {
            // The pet passed in is used only for its id; the skills are read from the stored own
            // pet with that id. Skill ids of 0 or less mark an empty slot and are skipped, so the
            // list holds zero to two configs.
            pet_info myPet = GetPetInfoByPetId(pet.pet_id);
            List<pet_adventure_skill_config> skills = new List<pet_adventure_skill_config>();
            //默认已经学习了两个技能
            if(myPet.adventure_skill_1 >0)
            {
                pet_adventure_skill_config config = PrototypeStorage.Instance.dict_pet_adventure_skill_config[myPet.adventure_skill_1];
                if(config != null)
                {
                    skills.Add(config);
                }
            }

            if( myPet.adventure_skill_2 >0)
            {
                pet_adventure_skill_config config = PrototypeStorage.Instance.dict_pet_adventure_skill_config[myPet.adventure_skill_2];
                if(config != null)
                {
                    skills.Add(config);
                }
            }

            return skills;
        }

        /// <summary>
        /// 获取探索技能解锁星级
        /// </summary>
        public static int GetPetAdventureSkillUnLockStar(int num)
        {
            // The same search as GetPetFightSkillsUnLockStar, over add_adventure_skill instead; 1
            // when no row grants num.
            int result = 1;
            foreach(KeyValuePair<int, pet_star_upgrade_config> pair in PrototypeStorage.Instance.dict_pet_star_upgrade_config)
            {
                if(pair.Value.add_adventure_skill == num)
                {
                    result = pair.Key;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取探索属性加成解锁星级
        /// </summary>
        public static int GetPetAdventureAttrUnLockStar(int num)
        {
            // The same search over add_adventure_attrib; 1 when no row grants num.
            int result = 1;
            foreach(KeyValuePair<int, pet_star_upgrade_config> pair in PrototypeStorage.Instance.dict_pet_star_upgrade_config)
            {
                if(pair.Value.add_adventure_attrib == num)
                {
                    result = pair.Key;
                    break;
                }
            }
            return result;
        }

         /// <summary>
        /// 获取探索属性加成
        /// </summary>
        public static List<pet_adventure_attrib_config> GetPetAdventureAttrs(pet_info pet)
        {
            // As in GetPetAdventureSkills, the stored own pet with the same id is read, and its
            // three attribute slots become configs in slot order, skipping slots of 0 or less.
            pet_info myPet = GetPetInfoByPetId(pet.pet_id);
            List<pet_adventure_attrib_config> attributes = new List<pet_adventure_attrib_config>();
            if(myPet.adventure_attrib_1 > 0)
            {
                pet_adventure_attrib_config config = PrototypeStorage.Instance.dict_pet_adventure_attrib_config[myPet.adventure_attrib_1];
                if(config != null)
                {
                   attributes.Add(config); 
                }
            }
            if(myPet.adventure_attrib_2 > 0)
            {
                pet_adventure_attrib_config config = PrototypeStorage.Instance.dict_pet_adventure_attrib_config[myPet.adventure_attrib_2];
                if(config != null)
                {
                    attributes.Add(config);
                }
            }

            if(myPet.adventure_attrib_3 > 0)
            {
                pet_adventure_attrib_config config = PrototypeStorage.Instance.dict_pet_adventure_attrib_config[myPet.adventure_attrib_3];
                if(config != null)
                {
                    attributes.Add(config);
                }
            }
            return attributes;
        }

        /// <summary>
        /// 获取当前装备里的宠物碎片
        /// </summary>
        /// <returns></returns>
        public static int GetPetWakeUpFragMentCurrentCount()
        {
            // Reads the held amount of the fragment item named by the awaken setting through
            // GetConditionValue.
            return DataGetHelper.GetConditionValue(PrototypeStorage.Instance.s_pet_awaken_setting.fragment_item_id);
        }

		 /// <summary>
        /// 检查宠物是否可以升星
        /// </summary>
        /// <param name="pet"></param>
        /// <returns></returns>
        public static bool CheckCanUpStar(pet_info pet)
        {
            // Star-up needs a next star row, a pet level of at least that row's level_limit, and
            // enough pieces, where the pet's own pieces and those under the id 391000 + rare are
            // added together. Example: 30 needed with 20 own pieces and 12 of the other gives 32,
            // which passes. Gold is not checked here; DoPetUpStar checks it before sending the
            // request.
            bool result = false;
            int needcount = GetPetStarUpNeedPieceCount(pet);
            int pieceid = GetPetPieceId(pet.pet_id);
            int petpiececount = GetPetPieceCount(pieceid);
            int productcount = GetPetPieceCount(391000 + pet.rare);
            // At max star there is no next star's row, so the result stays false.
            if ( PrototypeStorage.Instance.dict_pet_star_upgrade_config.ContainsKey(pet.star + 1) && pet.level >= PrototypeStorage.Instance.dict_pet_star_upgrade_config[pet.star + 1].level_limit &&  petpiececount + productcount >= needcount)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 检查宠物是否可以转生
        /// </summary>
        /// <param name="pet"></param>
        /// <returns></returns>
        public static bool CheckCanWakeUp(pet_info pet)
        {
            // Returns false when PlayerManager has no instance, since the player's rebirth level
            // is read from it. Otherwise the rebirth level, pet level, pet star and held fragments
            // must each reach the awaken setting's threshold; needcount holds the held fragment
            // count, compared with fragment_cost.
            if (PlayerManager.Instance == null)
            {
                return false;
            }
            bool result = false;
            int needcount = GetPetWakeUpFragMentCurrentCount();
            if (PlayerManager.Instance.player.RebirthLevel  >= PrototypeStorage.Instance.s_pet_awaken_setting.reborn_limit && pet.level >= PrototypeStorage.Instance.s_pet_awaken_setting.level_limit && pet.star >= PrototypeStorage.Instance.s_pet_awaken_setting.star_limit && needcount >= PrototypeStorage.Instance.s_pet_awaken_setting.fragment_cost)
            {
                result = true;
            }
            return result;
        }
		
		 /// <summary>
        /// 获取当前宠物的fight技
        /// </summary>
        /// <param name="pet"> </param>
        /// <returns></returns>
        public static pet_master_skill_config GetPetMasterSkill(pet_info pet)
        {
            // Scans the master skill table for the id named by the pet's config; null when no row
            // has it or the config is null.
            pet_config conf = PrototypeStorage.Instance.dict_pet_config[pet.pet_id];
            if(conf != null )
            {
                foreach(pet_master_skill_config config in PrototypeStorage.Instance.dict_pet_master_skill_config.Values)
                {
                    if(config.id == conf.master_skill_id )
                    {
                        return config;
                    }
                }
            }
            return null;

        }
		
		
		 /// <summary>
        ///  获取两个宠物对比新增的属性项 升星的时候
        /// </summary>
        /// <param name="petold"> </param>
        /// <param name="petnew"> </param>
        /// <returns></returns>
        public static List<string> GetPetAbilityChangeStarUped(pet_info petold, pet_info petnew)
        {
            // Builds the lines shown after a star-up as "icon|text" strings by comparing the pet
            // before and after. The first line is the fight special at petold's star + 1; the
            // others depend on what that next star row grants: a battle skill, an adventure
            // attribute, an adventure skill or the master skill.
            List<string> result = new List<string>();
            pet_special_config oldconfig = new pet_special_config();
            pet_config conf = PrototypeStorage.Instance.dict_pet_config[petold.pet_id];
            if( conf != null)
            {
                foreach(pet_special_config config in PrototypeStorage.Instance.dict_pet_special_config.Values)
                {
                    if(config.skill_id == conf.special_id && config.skill_level == petold.star + 1 )
                    {
                        oldconfig = config;
                        break;
                    }
                }
            }

            string petnote = DataParserHelper.getMessage(4526);
            petnote = petnote.Replace("%name%",oldconfig.name);
            petnote = petnote.Replace("%num%", oldconfig.skill_level .ToString());
            string pets = oldconfig.icon + "|" + petnote;

            result.Add(pets);

            // The lines after the special are added only when a next star row exists for petold.
            if(PrototypeStorage.Instance.dict_pet_star_upgrade_config.ContainsKey(petold.star + 1))
            {
                //战斗技能type[index 1 ,3]
                if(PrototypeStorage.Instance.dict_pet_star_upgrade_config[petold.star + 1].add_battle_skill > 0 )
                {
                    // Picks which of the config's three skill ids the new star grants; it stays 0
                    // when add_battle_skill names none of them or the config is null, and then no
                    // battle line is added.
                    int skillid = 0;
                    pet_config peticonf = PrototypeStorage.Instance.dict_pet_config[petold.pet_id];
                    if(peticonf !=null)
                    {
                        if( PrototypeStorage.Instance.dict_pet_star_upgrade_config[petold.star + 1].add_battle_skill ==1 )
                        {
                            skillid = peticonf.skill_1_id;
                        }
                        if( PrototypeStorage.Instance.dict_pet_star_upgrade_config[petold.star + 1].add_battle_skill ==2 )
                        {
                            skillid = peticonf.skill_2_id;
                        }

                        if( PrototypeStorage.Instance.dict_pet_star_upgrade_config[petold.star + 1].add_battle_skill ==3 )
                        {
                            skillid = peticonf.skill_3_id;
                        }
                    }

                    if(skillid != 0)
                    {
                        // If the skill is already among petold's active skills, the line shows its
                        // next level with message 4527; otherwise the skill is newly opened and
                        // its level 1 row is shown with message 4528. Example: a main skill at
                        // level 2 before the star-up is shown at level 3.
                        List<pet_battle_skill_config>  skills = GetPetSkills(petold);
                        bool find = false;
                        int index = 0;
                        for(int i= 0;i<skills.Count ;i++)
                        {
                            if(skills[i].skill_id == skillid)
                            {
                                find = true;
                                index = i;
                                break;
                            }
                        }
                        string battlestr = string.Empty;
                        if(find)
                        {
                            foreach(pet_battle_skill_config config in PrototypeStorage.Instance.dict_pet_battle_skill_config.Values)
                            {
                                if(config.skill_id == skillid && config.skill_level == skills[index].skill_level + 1 )
                                {
                                    string tool = DataParserHelper.getMessage(4527);
                                    tool = tool.Replace("%name%",config.name);
                                    tool = tool.Replace("%num%",config.skill_level .ToString());
                                    battlestr = config.icon + "|" + tool;

                                    break;
                                }
                            }

                        }
                        else
                        {
                           foreach(pet_battle_skill_config config in PrototypeStorage.Instance.dict_pet_battle_skill_config.Values)
                            {
                                if(config.skill_id == skillid && config.skill_level == 1 )
                                {
                                     string tool = DataParserHelper.getMessage(4528);
                                     tool = tool.Replace("%name%",config.name);
                                     battlestr = config.icon + "|" + tool;

                                    break;
                                }
                            }
                        }
                        // The battle line is added even when no row matched, in which case it is
                        // an empty string.
                        result.Add(battlestr);
                    }
                }
                //探索属性
                if(PrototypeStorage.Instance.dict_pet_star_upgrade_config[petold.star + 1].add_adventure_attrib > 0)
                {
                    string adventureAttr = string.Empty;
                    // Only the first attribute slot whose id differs between petold and petnew
                    // yields text; %color% receives the hex of the quality color for the
                    // attribute's rare. The line is still added, empty, when no slot differs or
                    // the new id has no config.
                    if(petold.adventure_attrib_1 != petnew.adventure_attrib_1)
                    {
                        if (PrototypeStorage.Instance.dict_pet_adventure_attrib_config.ContainsKey(petnew.adventure_attrib_1))
                        {
                            pet_adventure_attrib_config adventontherconfig = PrototypeStorage.Instance.dict_pet_adventure_attrib_config[petnew.adventure_attrib_1];
                            string adventonttool = DataParserHelper.getMessage(4529);
                            adventonttool = adventonttool.Replace("%color%", UIFeatureCommon.RGBToHexColor(UIFeatureCommon.GetQualityColor((ItemQualityType)adventontherconfig.rare)));
                            adventonttool = adventonttool.Replace("%name%", adventontherconfig.name);
                            adventureAttr = adventontherconfig.icon + "|" + adventonttool ;

                        }
                    }
                    else if(petold.adventure_attrib_2 != petnew.adventure_attrib_2 )
                    {
                        if (PrototypeStorage.Instance.dict_pet_adventure_attrib_config.ContainsKey(petnew.adventure_attrib_2))
                        {
                            pet_adventure_attrib_config adventontherconfig = PrototypeStorage.Instance.dict_pet_adventure_attrib_config[ petnew.adventure_attrib_2];
                            string adventonttool = DataParserHelper.getMessage(4529);
                            adventonttool = adventonttool.Replace("%color%", UIFeatureCommon.RGBToHexColor(UIFeatureCommon.GetQualityColor((ItemQualityType)adventontherconfig.rare)));
                            adventonttool = adventonttool.Replace("%name%", adventontherconfig.name);
                            adventureAttr = adventontherconfig.icon + "|" + UIFeatureCommon.GetPetSeekSkillAndAttrQualityImg((ItemQualityType)adventontherconfig.rare) + "|" + adventonttool ;
                        }

                    }
                    else if(petold.adventure_attrib_3 != petnew.adventure_attrib_3)
                    {
                         if (PrototypeStorage.Instance.dict_pet_adventure_attrib_config.ContainsKey(petnew.adventure_attrib_3))
                        {
                            pet_adventure_attrib_config adventontherconfig = PrototypeStorage.Instance.dict_pet_adventure_attrib_config[petnew.adventure_attrib_3];
                            string adventonttool = DataParserHelper.getMessage(4529);
                            adventonttool = adventonttool.Replace("%color%", UIFeatureCommon.RGBToHexColor(UIFeatureCommon.GetQualityColor((ItemQualityType)adventontherconfig.rare)));
                            adventonttool = adventonttool.Replace("%name%", adventontherconfig.name);
                            adventureAttr = adventontherconfig.icon + "|" + UIFeatureCommon.GetPetSeekSkillAndAttrQualityImg((ItemQualityType)adventontherconfig.rare) + "|" + adventonttool ;
                        }
                    }
                    result.Add(adventureAttr);    
                }

                //探索技能
                if(PrototypeStorage.Instance.dict_pet_star_upgrade_config[petold.star + 1].add_adventure_skill > 0)
                {
                    // The adventure skill line is built the same way over the two skill slots,
                    // with message 4530.
                    string adventureAttr = string.Empty;
                    if(petold.adventure_skill_1 != petnew.adventure_skill_1)
                    {
                         if (PrototypeStorage.Instance.dict_pet_adventure_skill_config.ContainsKey(petnew.adventure_skill_1))
                        {
                            pet_adventure_skill_config adventskillcofig = PrototypeStorage.Instance.dict_pet_adventure_skill_config[petnew.adventure_skill_1];
                            string adventontetool = DataParserHelper.getMessage(4530);
                            adventontetool = adventontetool.Replace("%color%", UIFeatureCommon.RGBToHexColor(UIFeatureCommon.GetQualityColor((ItemQualityType)adventskillcofig.rare)));
                            adventontetool = adventontetool.Replace("%name%", adventskillcofig.name);
                            adventureAttr = adventskillcofig.icon +  "|" + UIFeatureCommon.GetPetSeekSkillAndAttrQualityImg((ItemQualityType)adventskillcofig.rare) + "|" + adventontetool ;
                        }
                    }
                    else if(petold.adventure_skill_2 != petnew.adventure_skill_2)
                    {
                        if (PrototypeStorage.Instance.dict_pet_adventure_skill_config.ContainsKey(petnew.adventure_skill_2))
                        {
                            pet_adventure_skill_config adventskillcofig = PrototypeStorage.Instance.dict_pet_adventure_skill_config[petnew.adventure_skill_2];
                            string adventontetool = DataParserHelper.getMessage(4530);
                            adventontetool = adventontetool.Replace("%color%", UIFeatureCommon.RGBToHexColor(UIFeatureCommon.GetQualityColor((ItemQualityType)adventskillcofig.rare)));
                            adventontetool = adventontetool.Replace("%name%", adventskillcofig.name);
                            adventureAttr = adventskillcofig.icon + "|" + UIFeatureCommon.GetPetSeekSkillAndAttrQualityImg((ItemQualityType)adventskillcofig.rare) + "|" + adventontetool ;

                        }
                    }
                    result.Add(adventureAttr);
                }

                //fight 技能
                if(PrototypeStorage.Instance.dict_pet_star_upgrade_config[petold.star + 1].enable_master_skill > 0)
                {
                   // The master skill comes from petold's config, and no line is added when none
                   // is found.
                   pet_master_skill_config config = GetPetMasterSkill(petold);
                   if(config != null)
                   {
                       string fightTool = DataParserHelper.getMessage(4531);
                       fightTool = fightTool.Replace("%name%",config.name);
                       string fightskill = config.icon + "|" + fightTool ;
                       result.Add(fightskill);
                   }
                }
            }

            return result;
        }

        /// <summary>
        /// 获取升级引起的能力变化
        /// </summary>
        /// <param name="pet"> </param>
        /// <returns></returns>
        public static List<string> GetPetAbilityChangeByUpStar(pet_info pet)
        {
             // Preview of what the next star brings, built from the current pet alone. The special
             // and battle skill lines are made as in GetPetAbilityChangeStarUped; because no
             // upgraded pet is available to compare, adventure attribute and skill gains are shown
             // with a fixed icon name and messages 4532 and 4533.
             List<string> result = new List<string>();
            pet_special_config oldconfig = new pet_special_config();
            pet_config conf = PrototypeStorage.Instance.dict_pet_config[pet.pet_id];
            if( conf != null)
            {
                foreach(pet_special_config config in PrototypeStorage.Instance.dict_pet_special_config.Values)
                {
                    if(config.skill_id == conf.special_id && config.skill_level == pet.star + 1 )
                    {
                        oldconfig = config;
                        break;
                    }
                }
            }

            string petnote = DataParserHelper.getMessage(4526);
            petnote = petnote.Replace("%name%",oldconfig.name);
            petnote = petnote.Replace("%num%", oldconfig.skill_level .ToString());
            string pets = oldconfig.icon + "|" + petnote;

            result.Add(pets);

            if(PrototypeStorage.Instance.dict_pet_star_upgrade_config.ContainsKey(pet.star + 1))
            {
                //战斗技能type[index 1 ,3]
                if(PrototypeStorage.Instance.dict_pet_star_upgrade_config[pet.star + 1].add_battle_skill > 0 )
                {
                    int skillid = 0;
                    pet_config peticonf = PrototypeStorage.Instance.dict_pet_config[pet.pet_id];
                    if(peticonf !=null)
                    {
                        if( PrototypeStorage.Instance.dict_pet_star_upgrade_config[pet.star + 1].add_battle_skill ==1 )
                        {
                            skillid = peticonf.skill_1_id;
                        }
                        if( PrototypeStorage.Instance.dict_pet_star_upgrade_config[pet.star + 1].add_battle_skill ==2 )
                        {
                            skillid = peticonf.skill_2_id;
                        }

                        if( PrototypeStorage.Instance.dict_pet_star_upgrade_config[pet.star + 1].add_battle_skill ==3 )
                        {
                            skillid = peticonf.skill_3_id;
                        }
                    }

                    if(skillid != 0)
                    {
                        List<pet_battle_skill_config>  skills = GetPetSkills(pet);
                        bool find = false;
                        int index = 0;
                        for(int i= 0;i<skills.Count ;i++)
                        {
                            if(skills[i].skill_id == skillid)
                            {
                                find = true;
                                index = i;
                                break;
                            }
                        }
                        string battlestr = string.Empty;
                        if(find)
                        {
                            foreach(pet_battle_skill_config config in PrototypeStorage.Instance.dict_pet_battle_skill_config.Values)
                            {
                                if(config.skill_id == skillid && config.skill_level == skills[index].skill_level + 1 )
                                {
                                    string tool = DataParserHelper.getMessage(4527);
                                    tool = tool.Replace("%name%",config.name);
                                    tool = tool.Replace("%num%",config.skill_level .ToString());
                                    battlestr = config.icon + "|" + tool;

                                    break;
                                }
                            }

                        }
                        else
                        {
                           foreach(pet_battle_skill_config config in PrototypeStorage.Instance.dict_pet_battle_skill_config.Values)
                            {
                                if(config.skill_id == skillid && config.skill_level == 1 )
                                {
                                     string tool = DataParserHelper.getMessage(4528);
                                     tool = tool.Replace("%name%",config.name);
                                     battlestr = config.icon + "|" + tool;

                                    break;
                                }
                            }
                        }
                        result.Add(battlestr);
                    }
                }
                //探索属性
                if(PrototypeStorage.Instance.dict_pet_star_upgrade_config[pet.star + 1].add_adventure_attrib > 0)
                {
                    string tool = DataParserHelper.getMessage(4532);
                    string adventureAttr = "Icon_Skill_Pet_000"+ "|" + tool ;    
                    result.Add(adventureAttr);    
                }

                //探索技能
                if(PrototypeStorage.Instance.dict_pet_star_upgrade_config[pet.star + 1].add_adventure_skill > 0)
                {
                    string tool = DataParserHelper.getMessage(4533);
                    string adventureAttr = "Icon_Skill_Pet_000"+ "|" + tool;
                    result.Add(adventureAttr);
                }

                //fight 技能
                if(PrototypeStorage.Instance.dict_pet_star_upgrade_config[pet.star + 1].enable_master_skill > 0)
                {
                   pet_master_skill_config config = GetPetMasterSkill(pet);
                   if(config != null)
                   {
                       string fightTool = DataParserHelper.getMessage(4531);
                       fightTool = fightTool.Replace("%name%",config.name);
                       string fightskill = config.icon + "|" + fightTool ;
                       result.Add(fightskill);
                   }
                }
            }

            return result;
        }

        /// <summary>
        /// 转生前icon
        /// </summary>
         public static string GetPetIconBeforeWakeUp(pet_info pet)
        {
            return GetPetIcon(pet.pet_id);
        }

        /// <summary>
        /// 转生后的Icon
        /// </summary>
        public static string  GetPetIconAfterWakeUp(pet_info pet)
        {
            return GetPetIcon(pet.pet_id);
        }
        #endregion

        #region 宠物收集信息（副本中调用）
        /// <summary>
        /// 获取排序后的所有宠物（可获得宠物，已获得的宠物，其他未获得的宠物）
        /// </summary>
        /// <returns></returns>
        public static List<pet_config> GetAllPetList()
        {
            // Orders the collection list in three groups: unowned pets whose held pieces reach the
            // assembly count, then owned pets by level and rarity, then the other unowned pets by
            // held pieces. The unlock filter against condition value 102 applies to the unowned
            // groups only, because owned pets are gathered separately from the instance list.
            List<pet_config> petConfigs = new List<pet_config>();
            List<pet_config> AlreadyGet = new List<pet_config>();
            List<pet_config> NotGet = new List<pet_config>();
            List<pet_config> storeTemp = new List<pet_config>();//可获得的宠物置顶
            List<pet_config> canGet = new List<pet_config>();
            
            foreach (pet_config config in PrototypeStorage.Instance.dict_pet_config.Values)
            {
                if (config.unlock_level > DataGetHelper.GetConditionValue(102))//过滤未解锁的宠物
                {
                    continue;
                }
                bool exist = false;
                foreach (pet_info info in DataStorage.Instance.my_pet_info_arr)
                {
                    // A config counts as owned when one of the player's own pet instances maps to
                    // a config with the same id.
                    if (PrototypeStorage.Instance.dict_pet_config[info.pet_id].id  == config.id && info.friend_id == 0)
                    {
                        exist = true;
                        break;
                    }
                }
                if (!exist)
                {
                    int pieceIndex = UIFeaturePet.GetPetPieceId(config.id);
                    int havecount = UIFeaturePet.GetPetPieceCount(pieceIndex);
                    // The two counts decide the group: e.g. 25 pieces held against 20 needed puts
                    // the pet in the first group, 15 held puts it in the last.
                    int needcount = UIFeaturePet.GetPetPieceCombineCount(config.id, config.rare);
                    if (havecount >= needcount)
                    {
                        storeTemp.Add(config);
                    }
                    else
                    {
                        NotGet.Add(config);
                    }
                }
            }
            // SortPetLstByLevel sorts the stored instance list in place, so this call also
            // reorders DataStorage.Instance.my_pet_info_arr.
            List<pet_info> InstanceList = UIFeaturePet.SortPetLstByLevel(DataStorage.Instance.my_pet_info_arr);
            for (int i = 0; i < InstanceList.Count; i++)
            {
                if (PrototypeStorage.Instance.dict_pet_config[InstanceList[i].pet_id] != null && InstanceList[i].friend_id == 0)
                {
                    AlreadyGet.Add(PrototypeStorage.Instance.dict_pet_config[InstanceList[i].pet_id]);
                }
            }

            // Only the unowned pets short of pieces are sorted; the ready group keeps the config
            // table's enumeration order.
            canGet = UIFeaturePet.SortPetConfigListByPieceCount(NotGet);
            for(int i = 0 ; i< storeTemp.Count ; i++)
            {
                petConfigs.Add(storeTemp[i]);
            }
            for(int i = 0 ; i< AlreadyGet.Count ; i++)
            {
                petConfigs.Add(AlreadyGet[i]);
            }
            for (int i = 0; i < canGet.Count; i++)
            {
                petConfigs.Add(canGet[i]);
            }
            return petConfigs;

        }

        /// <summary>
        /// 获取经过排序后的已获得的宠物列表
        /// 排序规则：先按宠物等级排序，再按宠物品质排序
        /// </summary>
        /// <returns></returns>
        public static List<pet_config> GetAllGetPetList()
        {
            // Returns the unowned pets with enough pieces, sorted by rarity, followed by owned
            // pets by level and rarity; unowned pets short of pieces are dropped. The same unlock
            // filter, and the same in-place reordering of the stored pet list, apply as in
            // GetAllPetList.
            List<pet_config> petConfigs = new List<pet_config>();
            List<pet_config> AlreadyGet = new List<pet_config>();
            List<pet_config> canGet = new List<pet_config>();
            foreach (pet_config config in PrototypeStorage.Instance.dict_pet_config.Values)
            {
                if (config.unlock_level > DataGetHelper.GetConditionValue(102))//过滤未解锁的宠物
                {
                    continue;
                }
                bool exist = false;
                foreach (pet_info info in DataStorage.Instance.my_pet_info_arr)
                {
                    if (PrototypeStorage.Instance.dict_pet_config[info.pet_id].id == config.id && info.friend_id == 0)
                    {
                        exist = true;
                        break;
                    }
                }
                if (!exist)
                {
                    int pieceIndex = UIFeaturePet.GetPetPieceId(config.id);
                    int havecount = UIFeaturePet.GetPetPieceCount(pieceIndex);
                    int needcount = UIFeaturePet.GetPetPieceCombineCount(config.id, config.rare);
                    if (havecount >= needcount)
                    {
                        canGet.Add(config);
                    }
                }
            }
            List<pet_info> InstanceList = UIFeaturePet.SortPetLstByLevel(DataStorage.Instance.my_pet_info_arr);
            for (int i = 0; i < InstanceList.Count; i++)
            {
                if (PrototypeStorage.Instance.dict_pet_config[InstanceList[i].pet_id] != null && InstanceList[i].friend_id == 0)
                {
                    AlreadyGet.Add(PrototypeStorage.Instance.dict_pet_config[InstanceList[i].pet_id]);
                }
            }

            List<pet_config> canGetSortFinished = UIFeaturePet.SortPetListByPetQuality(canGet);
            for(int i = 0 ; i< canGetSortFinished.Count ;i++)
            {
                petConfigs.Add(canGetSortFinished[i]);
            }
            for (int i = 0; i < AlreadyGet.Count; i++)
            {
                petConfigs.Add(AlreadyGet[i]);
            }
            return petConfigs;

        }
        /// <summary>
        /// 获取经过排序后的 未获得宠物列表
        /// 排序规则：按宠物碎片的进度排序
        /// </summary>
        /// <returns></returns>
        public static List<pet_config> GetAllNotGetPetList()
        {
            // The third group of GetAllPetList on its own: unlocked, unowned pets whose held
            // pieces fall short of the assembly count, sorted by held pieces.
            List<pet_config> petConfigs = new List<pet_config>();
            List<pet_config> NotGet = new List<pet_config>();
            foreach (pet_config config in PrototypeStorage.Instance.dict_pet_config.Values)
            {
                if (config.unlock_level > DataGetHelper.GetConditionValue(102))//过滤未解锁的宠物
                {
                    continue;
                }
                bool exist = false;
                foreach (pet_info info in DataStorage.Instance.my_pet_info_arr)
                {
                    if (PrototypeStorage.Instance.dict_pet_config[info.pet_id].id == config.id && info.friend_id == 0)
                    {
                        exist = true;
                        break;
                    }
                }
                if (!exist)
                {
                    int pieceIndex = UIFeaturePet.GetPetPieceId(config.id);
                    int havecount = UIFeaturePet.GetPetPieceCount(pieceIndex);
                    int needcount = UIFeaturePet.GetPetPieceCombineCount(config.id, config.rare);
                    if (havecount < needcount)
                    {
                        NotGet.Add(config);
                    }
                }
            }

            petConfigs = UIFeaturePet.SortPetConfigListByPieceCount(NotGet);
            return petConfigs;
        }

		
				 /// <summary>
        /// 根据碎片数量排序（碎片数量相同以等级排序）
        /// </summary>
        public static List<pet_config> SortPetConfigListByPieceCount(List<pet_config> PetList)
        {
            // Sorts in place by held piece count, ties by rarity, both highest first, and returns
            // the same list. Piece counts are recomputed at each comparison through a piece table
            // scan and a GetConditionValue call. Example: A with 8 pieces, B with 12, and C with 8
            // but higher rarity than A gives B, C, A.
            if(PetList.Count>1)
            {
                for(int i = 0; i < PetList.Count-1; i ++)
                {
                    for( int j = i + 1; j < PetList.Count; j++)
                    {
                        if( UIFeaturePet.GetPetPieceCount(UIFeaturePet.GetPetPieceId(PetList[i].id)) < UIFeaturePet.GetPetPieceCount(UIFeaturePet.GetPetPieceId(PetList[j].id)) )
                        {
                            pet_config temp = PetList[i];
                            PetList[i] = PetList[j];
                            PetList[j] = temp;
                        }
                        else if ( UIFeaturePet.GetPetPieceCount(UIFeaturePet.GetPetPieceId(PetList[i].id)) == UIFeaturePet.GetPetPieceCount(UIFeaturePet.GetPetPieceId(PetList[j].id)) && PetList[i].rare < PetList[j].rare )
                        {
                            pet_config temp = PetList[i];
                            PetList[i] = PetList[j];
                            PetList[j] = temp;
                        }

                    }
                }
            }
            return PetList;
        }

        /// <summary>
        /// 根据宠物品质排序（宠物品质相同以等级排序）
        /// </summary>
        /// <param name="PetList"></param>
        /// <returns></returns>
        public static List<pet_config> SortPetListByPetQuality(List<pet_config> PetList)
        {
            // Sorts in place by rarity, highest first, and returns the same list; pets of equal
            // rarity end in whatever order the swaps leave them.
            if(PetList.Count>1)
            {
                for(int i = 0; i < PetList.Count-1; i ++)
                {
                    for( int j = i + 1; j < PetList.Count; j++)
                    {
                        if(PetList[i].rare < PetList[j].rare )
                        {
                            pet_config temp = PetList[i];
                            PetList[i] = PetList[j];
                            PetList[j] = temp;
                        }
                    }
                }
            }
            return PetList;
        }
        #endregion

        #region 宠物信息（副本中调用）

        /// <summary>
        /// 检查宠物是否有fightSkill
        /// </summary>
        /// <param name="petId"></param>
        /// <returns></returns>
        public static bool CheckPetHaveMastSkill(int petId)
        {
            // True when the config names a nonzero master skill id.
            bool result = false;
            pet_config config = PrototypeStorage.Instance.dict_pet_config[petId];
            if( config != null )
            {
                if( config.master_skill_id != 0 )
                {
                    result =true;
                }
            }
            return result;
        }

        /// <summary>
        /// 检查当前玩家是否已经拥有此宠物
        /// </summary>
        /// <param name="petId"></param>
        /// <returns></returns>
        public static bool CheckHaveThisPet(int petId)
        {
            // True when an own pet instance carries this pet id; a friend pet of the same kind
            // does not count.
            bool result = false;
            for (int i = 0; i < DataStorage.Instance.my_pet_info_arr.Count; i++)
            {
                if(petId == DataStorage.Instance.my_pet_info_arr[i].pet_id  && DataStorage.Instance.my_pet_info_arr[i].friend_id ==0 )
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        #endregion

        #region  宠物升级
        /// <summary>
        /// 根据宠物的等级获取宠物当前等级升级的需要 经验
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public static int GetPetLevelUpExpByLevel(int level)
        {
            // The experience table is matched on each row's id as the level; a level with no row
            // gives 0, which CheckPetUpToLevelByFeedFood treats as the end of levelling.
            int result = 0;
            foreach (pet_exp_config pet in PrototypeStorage.Instance.dict_pet_exp_config.Values)
            {
                if (pet.id == level)
                {
                    result = pet.exp;//获取当前等级升级需要经验
                    break;
                }
            }
            return result;
		}
		#endregion
        #region 宠物界面的一些操作
        //宠物信息按钮--升星
        public static void DoPetUpStar(pet_info pet)
        {
            // The flag is set before any check, so it holds for every outcome; each branch below
            // then plays its own UI sound, TOUCH on success and DEF_FAIL otherwise.
            AudioManager.Instance.Skip_Default_Button_Sound = true;
            if (!PrototypeStorage.Instance.dict_pet_star_upgrade_config.ContainsKey(pet.star + 1))
            {
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                return;
            }
            // Checks run in the order level, pieces, gold, and the first failing one decides the
            // tip shown. Example: a pet below the level limit gets message 4362 with the limit
            // filled into %num%, even when its pieces are short too.
            if (pet.level >= PrototypeStorage.Instance.dict_pet_star_upgrade_config[pet.star + 1].level_limit)
            {
                int needcount = GetPetStarUpNeedPieceCount(pet);
                int pieceid = GetPetPieceId(pet.pet_id);
                int petpiececount = GetPetPieceCount(pieceid);
                int productcount = GetPetPieceCount(391000 + pet.rare);
                if (petpiececount + productcount >= needcount)
                {
                    if (PlayerManager.Instance.CurrencyMgr.GetCurrency(CurrencyType.Gold).Stack >= GetPetStarUpNeedGoldCount(pet))
                    {
                        TD.val["PetId_PetRisingStar"] = pet.pet_id;
                        TD.obj["PetChangeStr_PetRisingStar"] = pet;
                        Protocol_character.PetAddStar(pet.pet_id);
                        AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_TOUCH);
                    }
                    else
                    {
                        AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                        UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4407), 400f);
                    }
                }
                else
                {
                    AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                    UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4361), 400f);
                }
            }
            else
            {
                AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_DEF_FAIL);
                string msg = DataParserHelper.getMessage(4362);
                msg = msg.Replace("%num%", PrototypeStorage.Instance.dict_pet_star_upgrade_config[pet.star + 1].level_limit.ToString());
                UIHudText_ValsChangeTip.instance.Show(msg, 400f);
            }
        }

        //宠物信息按钮--转生
        public static void DoPetWakeUp(pet_info pet)
        {
            // Checks rebirth level, then pet level, then held fragments against fragment_cost, and
            // calls Protocol_character.PetAwake once all pass; each failure shows a tip, with the
            // needed rebirth level or pet level filled into %num% where the message has it.
            if (PlayerManager.Instance.player.RebirthLevel  >= PrototypeStorage.Instance.s_pet_awaken_setting.reborn_limit)
            {
                if (pet.level >= PrototypeStorage.Instance.s_pet_awaken_setting.level_limit)
                {
                    if(UIFeaturePet.GetPetWakeUpFragMentCurrentCount() >= PrototypeStorage.Instance.s_pet_awaken_setting.fragment_cost )
                    {
                        TD.val["PetId_PetWakeUp"] = pet.pet_id;
                        Protocol_character.PetAwake(pet.pet_id);
                    }
                    else
                    {
                        UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(4361),400f);
                    }
                }
                else
                {
                    string msg = DataParserHelper.getMessage(4364);
                    msg = msg.Replace("%num%", PrototypeStorage.Instance.s_pet_awaken_setting.level_limit.ToString());
                    UIHudText_ValsChangeTip.instance.Show(msg,400f);
                }
            }
            else
            {
                string msg = DataParserHelper.getMessage(4363);
                msg = msg.Replace("%num%",PrototypeStorage.Instance.s_pet_awaken_setting.reborn_limit.ToString());
                UIHudText_ValsChangeTip.instance.Show(msg,400f);
            }
        }

        //宠物界面的一个函数
        //获取宠物的来源

        public static string GetInComeString(IncomeSource come)
        {
            // Maps the panel recorded as a pet's source to a display string. For stage, sky tower
            // and demon space sources a positive Value is written into %num% of the message, while
            // 0 or less selects a separate message; a source not listed gives an empty string.
            string result = string.Empty;
            if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_MELTING_SHOP)
            {
                result = DataParserHelper.getMessage(4049);
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_FRIEND)
            {
                result = DataParserHelper.getMessage(4050);
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_SIGNIN)
            {
                result = DataParserHelper.getMessage(4051);
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_CHARACTER)
            {
                result = DataParserHelper.getMessage(4052);
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_STAGE)
            {
                if (come.Value>0)
                {
                    result = DataParserHelper.getMessage(4053);
                    result = result.Replace("%num%", come.Value.ToString());
                }
                else
                {
                    result = DataParserHelper.getMessage(10032);
                }
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_SKY_TOWER)
            {
                if (come.Value>0)
                {
                    result = DataParserHelper.getMessage(4054);
                    result = result.Replace("%num%", come.Value.ToString());
                }
                else
                {
                    result = DataParserHelper.getMessage(10033);
                }
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_DEMON_SPACE)
            {
                if (come.Value>0)
                {
                    result = DataParserHelper.getMessage(4055);
                    result = result.Replace("%num%", come.Value.ToString());
                }
                else
                {
                    result = DataParserHelper.getMessage(10034);
                }
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_ROB)
            {
                result = DataParserHelper.getMessage(4056);
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_ADVENTURE)
            {
                result = DataParserHelper.getMessage(4057);
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_ARENA)
            {
                result = DataParserHelper.getMessage(4058);
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_BATTLE)
            {
                result = DataParserHelper.getMessage(4059);
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_GUILD_LIST)
            {
                result = DataParserHelper.getMessage(4060);
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_GUILD_TRAIN)
            {
                result = DataParserHelper.getMessage(4061);
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_GUILD_STAGE)
            {
                result = DataParserHelper.getMessage(4062);
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_GUILD_PRAY)
            {
                result = DataParserHelper.getMessage(4063);
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_GUILD_MAIN)
            {
                result = DataParserHelper.getMessage(4064);
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_SPREAD)
            {
                result = DataParserHelper.getMessage(4065);
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_ITEM_BAG)
            {
                result = DataParserHelper.getMessage(4066);
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_SHOP)
            {
                result	= DataParserHelper.getMessage(4067);
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_MELTING)
            {
                result = DataParserHelper.getMessage(4068);
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_MARKET)
            {
                result = DataParserHelper.getMessage(4069);
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_PET_STORAGE)
            {
                result = DataParserHelper.getMessage(4070);
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_PET_EGG)
            {
                result = DataParserHelper.getMessage(10002);
            }
            return result;
        }

        public static string GetInComeIcon(IncomeSource come)
        {
            // Only stage, sky tower, adventure, shop, market and pet egg sources have an icon, and
            // other sources give an empty string; stage sources switch icon at Value 160.
            string result = string.Empty;
            if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_MELTING_SHOP)
            {
                result = string.Empty;
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_FRIEND)
            {
                result = string.Empty;
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_SIGNIN)
            {
                result = string.Empty;
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_CHARACTER)
            {
                result = string.Empty;
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_STAGE)
            {
                if (come.Value>=160)
                {
                    result = "Icon_map_shamo";
                }
                else
                {
                    result = "Icon_map_senlin";
                }
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_SKY_TOWER)
            {
                result = "Icon_map_wuxianzhitong";
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_DEMON_SPACE)
            {
                result = string.Empty;
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_ROB)
            {
                result = string.Empty;
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_ADVENTURE)
            {
                result = "Icon_map_chongwuxunbao";
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_ARENA)
            {
                result = string.Empty;
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_BATTLE)
            {
                result = string.Empty;
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_GUILD_LIST)
            {
                result = string.Empty;
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_GUILD_TRAIN)
            {
                result = string.Empty;
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_GUILD_STAGE)
            {
                result = string.Empty;
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_GUILD_PRAY)
            {
                result = string.Empty;
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_GUILD_MAIN)
            {
                result = string.Empty;
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_SPREAD)
            {
                result = string.Empty;
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_ITEM_BAG)
            {
                result = string.Empty;
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_SHOP)
            {
                result  = "Icon_map_shop";
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_MELTING)
            {
                result = string.Empty;
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_MARKET)
            {
                result = "Icon_map_jishi";
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_PET_STORAGE)
            {
                result = string.Empty;
            }
            else if (come.Source == ENUM_UI_PANEL.ENUM_UI_PANEL_UI_PET_EGG)
            {
                result = "Icon_map_chongwudan";
            }
            return result;
        }
        #endregion

        #region 宠物探索
        /// <summary>
        /// 获取宠物探索中的空闲宠物个数
        /// </summary>
        public static int GetFreePetCountInAdvanter()
        {
            // Counts the filled pet places (nonzero ids) across started adventures and subtracts
            // that from the number of own pets. Example: 5 own pets, one started adventure with 3
            // pets and another with 1, gives 1. Adventures whose started flag is not 1 reserve no
            // pets.
            int usedpetcount = 0;
            List<pet_adventure_info> instansLst = DataStorage.Instance.my_pet_adventure_info_arr;
            foreach (pet_adventure_info instance in instansLst)
            {
                if(instance.started == 1)
                {
                    if(instance.pet_1 != 0)
                    {
                        usedpetcount++;
                    }
                    if (instance.pet_2 != 0)
                    {
                        usedpetcount++;
                    }
                    if (instance.pet_3 != 0)
                    {
                        usedpetcount++;
                    }
                }
            }
            int totalpetcount = 0;
            for(int i =0;i < DataStorage.Instance.my_pet_info_arr.Count ; i++)
            {

                if ( DataStorage.Instance.my_pet_info_arr[i].friend_id == 0 )
                {
                    totalpetcount++;
                }
            }
            return totalpetcount - usedpetcount;
            
        }

        /// <summary>
        /// 获取任务名字字符串
        /// </summary>
        public static string GetAdvantureName(pet_adventure_info adventure)
        {
            // Wraps the stage name in a rich-text color tag built from the quality color of the
            // adventure's rarity, and appends message 4534 when is_diamond_refresh is 1. A missing
            // stage config, or a rarity outside 1 to 5, gives an empty string.
            string result = string.Empty;
            pet_adventure_stage_config stageconfig = GetAdvanturestage(adventure);
            if(stageconfig !=null)
            {
                if (adventure.rare == 1)
                {

                    if (adventure.is_diamond_refresh == 1)
                    {
                        result = "<color=" + UIFeatureCommon.RGBToHexColor(UIFeatureCommon.GetQualityColor((ItemQualityType)adventure.rare)) + ">" + stageconfig.name + " </color>" +  DataParserHelper.getMessage(4534);
                    }
                    else
                    {
                        result = "<color=" + UIFeatureCommon.RGBToHexColor(UIFeatureCommon.GetQualityColor((ItemQualityType)adventure.rare)) + ">" + stageconfig.name + " </color>";
                    }

                }
                else if (adventure.rare == 2)
                {

                    if (adventure.is_diamond_refresh == 1)
                    {
                        result = "<color=" + UIFeatureCommon.RGBToHexColor(UIFeatureCommon.GetQualityColor((ItemQualityType)adventure.rare)) + ">" + stageconfig.name + "</color>" +  DataParserHelper.getMessage(4534);
                    }
                    else
                    {
                        result = "<color=" + UIFeatureCommon.RGBToHexColor(UIFeatureCommon.GetQualityColor((ItemQualityType)adventure.rare)) + ">" + stageconfig.name+ "</color>";
                    }

                }
                else if (adventure.rare == 3)
                {

                    if (adventure.is_diamond_refresh == 1)
                    {
                        result = "<color=" + UIFeatureCommon.RGBToHexColor(UIFeatureCommon.GetQualityColor((ItemQualityType)adventure.rare)) + ">" + stageconfig.name + "</color>" +  DataParserHelper.getMessage(4534);
                    
                    }
                    else
                    {
                        result = "<color=" + UIFeatureCommon.RGBToHexColor(UIFeatureCommon.GetQualityColor((ItemQualityType)adventure.rare)) + ">" + stageconfig.name + "</color>";
                    }

                }
                else if (adventure.rare == 4)
                {

                    if (adventure.is_diamond_refresh == 1)
                    {
                        result = "<color=" + UIFeatureCommon.RGBToHexColor(UIFeatureCommon.GetQualityColor((ItemQualityType)adventure.rare)) + ">" + stageconfig.name + "</color>" +  DataParserHelper.getMessage(4534);
                        
                    }
                    else
                    {
                        result = "<color=" + UIFeatureCommon.RGBToHexColor(UIFeatureCommon.GetQualityColor((ItemQualityType)adventure.rare)) + ">" + stageconfig.name + "</color>";
                    }

                }
                else if (adventure.rare == 5)
                {

                    if (adventure.is_diamond_refresh == 1)
                    {
                        result = "<color=" + UIFeatureCommon.RGBToHexColor(UIFeatureCommon.GetQualityColor((ItemQualityType)adventure.rare)) + ">" + stageconfig.name + "</color>" +  DataParserHelper.getMessage(4534);
                    }
                    else
                    {
                        result = "<color=" + UIFeatureCommon.RGBToHexColor(UIFeatureCommon.GetQualityColor((ItemQualityType)adventure.rare)) + ">" + stageconfig.name + "</color>";
                    }

                }
            }
            return result;

        }

        /// <summary>
        /// 获取任务阶段
        /// </summary>
        public static pet_adventure_stage_config GetAdvanturestage(pet_adventure_info adventure)
        {
            // Linear scan for the stage config whose id equals adventure_stage; null when none
            // matches.
            foreach (pet_adventure_stage_config confi in PrototypeStorage.Instance.dict_pet_adventure_stage_config.Values)
            {
                if (confi.id == adventure.adventure_stage)
                {
                    return confi;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取任务怪物信息
        /// </summary>
        public static List<monster_config> GetAdvantureMonsters(pet_adventure_stage_config adventureStage)
        {
            // The parentheses are stripped and written back into the passed config's monster_id
            // before splitting on commas, so "(101,102)" becomes "101,102" and then ids 101 and
            // 102. Each id is matched by scanning the monster table, and ids with no row are
            // skipped. An empty or non-numeric entry makes int.Parse throw.
            List<monster_config> monsters = new List<monster_config>();
            adventureStage.monster_id = adventureStage.monster_id.Replace("(", string.Empty);
            adventureStage.monster_id = adventureStage.monster_id.Replace(")", string.Empty);
            string[] monsterIds = adventureStage.monster_id.Split(new char[] { ',' });
            for (int i = 0; i < monsterIds.Length; i++)
            {
                foreach (monster_config config in PrototypeStorage.Instance.dict_monster_config.Values)
                {
                    if (config.id == int.Parse(monsterIds[i]))
                    {
                        monsters.Add(config);
                        break;
                    }
                }

            }
            return monsters;
        }

        /// <summary>
        /// 通过实例id获取实例
        /// </summary>
        public static pet_adventure_info GetPetAdventureInstance(int adventure_instance_id)
        {
            // The scan does not stop at a match, so with duplicate ids the last one is returned;
            // null when none match.
            pet_adventure_info adventureinfo = null;
            foreach (pet_adventure_info instance in DataStorage.Instance.my_pet_adventure_info_arr)
            {
                if (adventure_instance_id == instance.id)
                {
                    adventureinfo = instance;
                }
            }
            return adventureinfo;
        }

        /// <summary>
        /// 通过petid 获取玩家宠物实
        /// </summary>
        /// <param name="pet_id"></param>
        /// <returns></returns>
        public static pet_info GetPetInfoInstance(int pet_id, bool need_free = false)
        {
            // Returns the last own pet with this id; with need_free set, a pet whose adventure
            // field is nonzero is skipped, so the result is null for a pet already out exploring.
            pet_info petInfo = null;
            foreach (pet_info pet in DataStorage.Instance.my_pet_info_arr)
            {
                if (pet_id == pet.pet_id && pet.friend_id == 0)
                {
                    if (!need_free || pet.adventure == 0) // 如果需要空闲，则情况处理
                    {
                        petInfo = pet;
                    }
                }
            }
            return petInfo;
        }

        /// <summary>
        /// 计算一个宠物再某次探索中的总分数
        /// </summary>
        public static int GetPetAdventureScore(int adventure_instance_id, int pet)
        {
            // The score of one pet alone on this adventure, with the other two places empty; 0
            // when the adventure instance is not found. A pet already on an adventure is not
            // counted by GetPetAdventureEffect, so it gets only the stage's base score.
            pet_adventure_info adventure_info = GetPetAdventureInstance(adventure_instance_id);
            if( adventure_info == null )
            {
                return 0;
            }
            PetAdventure_effect petAdventure_effect = GetPetAdventureEffect(adventure_instance_id, pet, 0, 0); // 只考虑当前宠物的技能和属性
            return petAdventure_effect.total_score;
        }

        /// <summary>
        /// Experience per hour by adventure rarity, scaled by the duration in minutes and by the
        /// VIP bonus, then rounded up. Rarities 3, 4 and 5 have their own rates and any other
        /// rarity uses exp_per_hour_2. Example: a rate of 120 over 90 minutes gives 180, and with
        /// exp_vip_extra 50 a VIP gets 270.
        /// </summary>
        public static int getExpByDuration(int duration, int rare)
        {
            pet_adventure_exp_setting exp_Setting = PrototypeStorage.Instance.s_pet_adventure_exp_setting;
            float realRate = 1.0f;
            if(UIFeatureChara.IsVip(PlayerManager.Instance.PlayerUID))
            {
                realRate = 1.0f + exp_Setting.exp_vip_extra/100.0f;
            }
            if(rare == 3)
            {
                return (int)Mathf.Ceil(exp_Setting.exp_per_hour_3 * duration/60 * realRate);
            }else if (rare == 4)
            {
                return (int)Mathf.Ceil(exp_Setting.exp_per_hour_4 * duration/60 * realRate);
            }else if( rare == 5 )
            {
                return (int)Mathf.Ceil(exp_Setting.exp_per_hour_5 * duration/60 * realRate);
            }
            return (int)Mathf.Ceil(exp_Setting.exp_per_hour_2 * duration/60 * realRate);
        }

        /// <summary>
        /// 获取宠物探索具体信息
        /// 所有的显示数据都由这个函数提供
        /// 真正的分数，战利品概率请参考实例中的相关字段， 然后注意置顶战利品概率的上限
        /// base_loot_rate = min([total_score * 100 / stage_score], 100)
        /// addtional_loot_rate = min([total_score * 100 / stage_score - 100,0), 100)
        /// result.extro 中的数据节点结构如下
        /// dict[int(pet_id)] = [pet_attrib_dict[int(attrib)]=0|1]
        /// dict[int(monster_id)] = [monster_attrib_dict[int(pet_attrib)]=0|1]
        /// pet_exp_rate[int(x)] = int(x) : pet_id
        /// </summary>
        public static PetAdventure_effect GetPetAdventureEffect(int adventure_instance_id, int pet_1, int pet_2, int pet_3)
        {
            // Scores a team for one adventure and gathers what the adventure panel shows. The
            // score starts at the stage's base_success_rate; each pet's adventure attributes can
            // add value by meeting a monster requirement, and its adventure skills can add score,
            // raise experience rates or shorten the duration. An unknown adventure or stage
            // returns the default result. Loot rates are derived last from total_score against
            // stage_score.
            PetAdventure_effect result = new PetAdventure_effect();
            pet_adventure_info adventure_info = null;
            foreach (pet_adventure_info info in DataStorage.Instance.my_pet_adventure_info_arr)
            {
                if (adventure_instance_id == info.id)
                {
                    adventure_info = info;
                }
            }
            if( adventure_info == null )
            {
                return result;
            }

            if (!PrototypeStorage.Instance.dict_pet_adventure_stage_config.ContainsKey(adventure_info.adventure_stage))
            {
                return result;
            }

            // Durations here are in minutes: getExpByDuration divides them by 60, and
            // CheckAdventureHaveFinished compares them with elapsed minutes.
            pet_adventure_stage_config adventure_stage = PrototypeStorage.Instance.dict_pet_adventure_stage_config[adventure_info.adventure_stage];
            int reduceTime = 0;
            result.base_duration = adventure_info.duration;
            result.final_duration = adventure_info.duration;
            result.stage_score = adventure_stage.treasure_rate;
            result.total_score = adventure_stage.base_success_rate;
            int petexpbyDuration = getExpByDuration(result.base_duration, adventure_info.rare);
            result.display_pet_exp = petexpbyDuration;
            // Each monster of the stage gets a list of its attribute requirements, all unmatched
            // at first; the ids stored are attribute types, which pet attribute types are compared
            // with. A monster id listed twice would make the Add call throw, since the monster id
            // is the dictionary key.
            List<int> monsterIds = DataParserHelper.getIntListFromString(adventure_stage.monster_id);
            // 获取怪物的特性
            List<monster_config> monsters = new List<monster_config>();
            foreach (int x in monsterIds)
            {
                if (PrototypeStorage.Instance.dict_monster_config.ContainsKey(x))
                {
                    monster_config monsterConfig = PrototypeStorage.Instance.dict_monster_config[x];
                    monsters.Add(monsterConfig);
                    List<int> adventureAttribIds = DataParserHelper.getIntListFromString(monsterConfig.pet_adventure_attrib);
                    result.monster_attribs.Add(monsterConfig.id, new List<AdventureAttrib_result>());
                    foreach (int y in adventureAttribIds)
                    {
                        AdventureAttrib_result ar = new AdventureAttrib_result();
                        ar.id = y;
                        result.monster_attribs[monsterConfig.id].Add(ar);
                    }
                }
            }

            //获取实例中的宠物
            List<pet_info> pets = new List<pet_info>();
            // Only free own pets take part: GetPetInfoInstance with need_free drops a pet already
            // on an adventure, so it adds nothing. The ids passed must differ, because each pet
            // found becomes a key in the result dictionaries through Add.
            if (pet_1 > 0)
            {
                pet_info p = GetPetInfoInstance(pet_1, true);
                if (p != null)
                {
                    pets.Add(p);
                }
            }
            if (pet_2 > 0)
            {
                pet_info p = GetPetInfoInstance(pet_2, true);
                if (p != null)
                {
                    pets.Add(p);
                }
            }
            if (pet_3 > 0)
            {
                pet_info p = GetPetInfoInstance(pet_3, true);
                if (p != null)
                {
                    pets.Add(p);
                }
            }
            // 获取每只宠物提供的技能和特性，以及收益
            foreach (pet_info pet in pets)
            {
                // Attribute slots of 0 or less are empty and skipped.
                List<int> pet_attrib_ids = new List<int>();
                if (pet.adventure_attrib_1 > 0)
                {
                    pet_attrib_ids.Add(pet.adventure_attrib_1);
                }
                if (pet.adventure_attrib_2 > 0)
                {
                    pet_attrib_ids.Add(pet.adventure_attrib_2);
                }
                if (pet.adventure_attrib_3 > 0)
                {
                    pet_attrib_ids.Add(pet.adventure_attrib_3);
                }

                // Containers are created for the pet even when it has no attributes or skills, so
                // each scored pet has an entry in all three dictionaries.
                result.pet_attribs.Add(pet.pet_id, new List<AdventureAttrib_result>()); // 准备容器
                result.active_skills.Add(pet.pet_id, new List<int>());
                result.pet_skills.Add(pet.pet_id, new List<AdventureSkill_result>());
                foreach (int adventure_attrib_id in pet_attrib_ids)
                {
                    pet_adventure_attrib_config adventure_attrib_config = PrototypeStorage.Instance.dict_pet_adventure_attrib_config[adventure_attrib_id];
                    AdventureAttrib_result temp = new AdventureAttrib_result(); // 此次检测的属性临时结果存储
                    bool petAttr_enable = false;
                    temp.id = adventure_attrib_id;
                    // A pet attribute meets at most one monster requirement: the first unmatched
                    // requirement whose type equals the attribute's type adds the attribute's
                    // value to total_score. The matched entry is marked enabled and moved to the
                    // end of that monster's list, and the break right after the Remove and Add
                    // leaves the loop before the changed list is enumerated again. Example: two
                    // monsters that both require type 4 can be met by two pets with type 4
                    // attributes, each adding its value once.
                    foreach (int key in result.monster_attribs.Keys) // 遍历所有怪 属性是否生效
                    {
                        foreach (AdventureAttrib_result ar in result.monster_attribs[key])
                        {
                            if (petAttr_enable == false && ar.id == adventure_attrib_config.type && ar.enable == false) // 假如之前这个加成没有用过
                            {
                                result.total_score += adventure_attrib_config.value;
                                petAttr_enable = true;
                                AdventureAttrib_result newA = ar;
                                newA.enable = true;
                                result.monster_attribs[key].Remove(ar);
                                result.monster_attribs[key].Add(newA);
                                break;
                            }
                        }
                    }
                    temp.enable = petAttr_enable;
                    result.pet_attribs[pet.pet_id].Add(temp);
                }

                //遍历所有的技能
                List<int> pet_skills_id = new List<int>();
                if (pet.adventure_skill_1 > 0)
                {
                    pet_skills_id.Add(pet.adventure_skill_1);
                }
                if (pet.adventure_skill_2 > 0)
                {
                    pet_skills_id.Add(pet.adventure_skill_2);
                }
                foreach (int skill_id in pet_skills_id)
                {
                    // Only the two adventure skill slots are read, and each nonzero skill id must
                    // be a key of the skill table.
                    pet_adventure_skill_config skill_config = PrototypeStorage.Instance.dict_pet_adventure_skill_config[skill_id];
                    int skillType = skill_config.type;
                    AdventureSkill_result temp = new AdventureSkill_result();
                    bool isSkillEnable = false;
                    temp.id = skill_id;
                    // Skill types group as follows: 1 to 7 match the stage map, 8 to 14 another
                    // pet's race in this team (type minus 7), 15 to 21 a monster's race (type
                    // minus 14), 22 and 23 shorten the duration, 24 and 25 raise experience, 26
                    // scales with the stage's treasure_rate. Types outside these ranges stay
                    // disabled.
                    if (skillType > 0 && skillType <= 7)
                    {
                        if (skillType == adventure_stage.stage_map) // 场景相同
                        {
                            result.total_score += skill_config.value;
                            isSkillEnable = true;
                            result.active_skills[pet.pet_id].Add(skill_id);
                        }
                    }
                    // The other pet has to be in this same team, so when a pet is scored alone, as
                    // GetBestPetForAdventure does, skills in this range do not apply.
                    if (skillType > 7 && skillType <= 14)//本次探索宠物种族相同
                    {
                        foreach (pet_info other_pet in pets)
                        {
                            if (other_pet.pet_id != pet.pet_id && skillType - 7 == other_pet.race)
                            {
                                // 种族相同
                                result.total_score += skill_config.value;
                                result.active_skills[pet.pet_id].Add(skill_id);
                                isSkillEnable = true;
                                break;
                            }
                        }
                    }
                    if (skillType > 14 && skillType <= 21)//本次探索怪物种族相同
                    {
                        foreach (monster_config mc in monsters)
                        {
                            if (skillType - 14 == mc.race)
                            {//本次探索怪物种族相同
                                result.total_score += skill_config.value;
                                result.active_skills[pet.pet_id].Add(skill_id);
                                isSkillEnable = true;
                                break;
                            }
                        }
                    }
                    // Adds a share of the stage's treasure_rate in integer arithmetic: value 10 on
                    // a stage with treasure_rate 200 adds 20.
                    if (skillType == 26)//宝物概率（type==26）
                    {
                        result.total_score += skill_config.value * adventure_stage.treasure_rate / 100;
                        result.active_skills[pet.pet_id].Add(skill_id);
                        isSkillEnable = true;
                    }
                    // Raises the experience rate of whichever input place holds this pet.
                    if (skillType == 25)//个人经验（type==25）
                    {
                        if (pet.pet_id == pet_1)
                        {
                            result.pet_1_exp_rate += skill_config.value;
                        }
                        if (pet.pet_id == pet_2)
                        {
                            result.pet_2_exp_rate += skill_config.value;
                        }
                        if (pet.pet_id == pet_3)
                        {
                            result.pet_3_exp_rate += skill_config.value;
                        }
                        isSkillEnable = true;
                        result.active_skills[pet.pet_id].Add(skill_id);
                    }
                    // Raises all three place rates, empty places included, and adds value percent
                    // of the base experience to display_pet_exp: 180 base with value 20 adds 36.
                    if (skillType == 24)//团队经验（type==24）
                    {
                        result.pet_1_exp_rate += skill_config.value;
                        result.pet_2_exp_rate += skill_config.value;
                        result.pet_3_exp_rate += skill_config.value;
                        result.display_pet_exp += petexpbyDuration * skill_config.value/100;
                        isSkillEnable = true;
                        result.active_skills[pet.pet_id].Add(skill_id);
                    }
                    // Reduction as a percentage of base_duration. Only the largest single
                    // reduction from types 22 and 23 across the team is applied, not their sum.
                    // Example: 120 minutes with value 25 gives 30.
                    if (skillType == 23)//降低探索时间（type==23)
                    {
                        int reduce = result.base_duration * skill_config.value / 100; // 降低时间的绝对值
                        isSkillEnable = true;
                        result.active_skills[pet.pet_id].Add(skill_id);
                        if (reduce > reduceTime)
                        {
                            reduceTime = reduce;
                        }
                    }
                    // Reduction of value × 60 minutes: value 1 gives 60, which beats the 30 of the
                    // example above, so final_duration would become 60.
                    if (skillType == 22)//降低探索时间（type==22)【历史技能】
                    {
                        int reduce = skill_config.value * 60;
                        isSkillEnable = true;
                        result.active_skills[pet.pet_id].Add(skill_id);
                        if (reduce > reduceTime)
                        {
                            reduceTime = reduce;
                        }
                    }
                    temp.enable = isSkillEnable;
                    result.pet_skills[pet.pet_id].Add(temp);
                }
            }
            // Example: total_score 150 against stage_score 100 gives base_loot_rate 100 after
            // clamping and addtional_loot_rate 50; nopet_Base_loot_rate is worked out the same way
            // from base_success_rate alone.
            result.final_duration -= reduceTime; // 这个字段是最终探索时间
            result.base_loot_rate = Mathf.Clamp((int)Mathf.Ceil(result.total_score * 100.0f / result.stage_score), 0, 100);
            result.nopet_Base_loot_rate = Mathf.Clamp((int)Mathf.Ceil(adventure_stage.base_success_rate * 100.0f / result.stage_score), 0, 100);
            result.addtional_loot_rate = Mathf.Clamp((int)Mathf.Ceil(result.total_score * 100.0f / result.stage_score - 100.0f), 0, 100);
            return result;
        }

        /// <summary>
        /// 更具某次探索获取排序后的宠物列表
        /// 排序的关键字是宠物的收益
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, PetAdventure_effect> GetBestPetForAdventure(int adventure_instance_id)
        {
            // Scores each free own pet alone and returns them ordered by total_score, highest
            // first; callers read the ranking by enumerating the returned dictionary.
            // OrderByDescending is stable, so pets with equal scores keep their stored order.
            Dictionary<int, PetAdventure_effect> bests = new Dictionary<int, PetAdventure_effect>();
            // 获取所有宠物的总分
            foreach (pet_info pet in DataStorage.Instance.my_pet_info_arr)
            {
                if (pet.adventure == 0)	//移除已经在探索中的宠物
				{					
                    if(pet.friend_id == 0)
                    {
                        bests.Add(pet.pet_id, GetPetAdventureEffect(adventure_instance_id, pet.pet_id, 0, 0)); // 单个宠物的效果
                    }
				}
            }
            Dictionary<int, PetAdventure_effect> dict = bests.OrderByDescending(entry => entry.Value.total_score)
                .ToDictionary(pair => pair.Key, pair => pair.Value);
            return dict;
        }

        /// <summary>
        /// 获取是否有重置时间次数
        /// </summary>

        public static int GetBuyAdventureCount()
        {
            // Finds the daily cost row for the next purchase, whose times is one more than
            // pet_adventure_count, and reads its cost as "kind*amount"; the amount is returned
            // when the kind parses to 2. Example: "2*50" gives 50. When that row gives no amount,
            // a VIP player falls back to the row with times -1; otherwise the result is 0.
            List<dailycost_config> daliylist = UIFeatureShop.getlist_shop(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_PET_ADVENTURE);
            int translateCount = 0;
            bool setVip = false;
            for (int i = 0; i < daliylist.Count; i++)
            {
                if (daliylist[i].times == DataStorage.Instance.my_character_daily_buy_info.pet_adventure_count + 1)
                {
                    string[] costs = daliylist[i].cost.Split(new char[] { '*' });
                    if (costs.Length == 2)
                    {
                        if (int.Parse(costs[0]) == 2)
                        {
                            translateCount = int.Parse(costs[1]);
                            setVip = true;
                            return translateCount;
                        }
                    }
                }
            }
            if (!setVip)
            {
                if (UIFeatureChara.IsVip(PlayerManager.Instance.PlayerUID))
                {
                    for (int i = 0; i < daliylist.Count; i++)
                    {
                        if (daliylist[i].times == -1)
                        {
                            string[] costs = daliylist[i].cost.Split(new char[] { '*' });
                            if (costs.Length == 2)
                            {
                                if (int.Parse(costs[0]) == 2)
                                {
                                    translateCount = int.Parse(costs[1]);
                                    setVip = true;
                                    return translateCount;
                                }
                            }
                        }
                    }
                }
            }
            return translateCount;
        }

        /// <summary>
        /// 获取非vip最大可以重置次数
        /// </summary>
        public static int GetNotVipCanBuyAdventureTimes()
        {
            // The number of daily cost rows listed for pet adventure purchases.
            List<dailycost_config> daliylist = UIFeatureShop.getlist_shop(ENUM_DAILY_BUY.ENUM_DAILY_BUY_DAILY_BUY_PET_ADVENTURE);
            return daliylist.Count;
        }

        /// <summary>
        /// 获取最适合此次探索的宠物组合
        /// </summary>
        /// <returns></returns>
        public static List<int> GetSuitablePetForAdventure(int adventure_instance_id)
        {
            // The team size equals the number of monsters found for the stage, read from a run
            // with no pets. Pets are taken from the top of GetBestPetForAdventure's ranking, and
            // the list is padded with 0 up to three; if there are fewer free pets than monsters,
            // the empty list is returned unpadded. Example: a stage with 2 monsters and free pets
            // ranked A, B, C gives [A, B, 0].
            List<int> result = new List<int>();
            PetAdventure_effect effect = GetPetAdventureEffect(adventure_instance_id, 0, 0, 0);
            Dictionary<int, PetAdventure_effect> totalScore = GetBestPetForAdventure(adventure_instance_id);

            int enableExtroAttribCount = effect.monster_attribs.Count;
            if (totalScore.Count < enableExtroAttribCount)
            {
                return result;
            }
            // Keys come in ranking order, so the first enableExtroAttribCount keys are the
            // best-scoring free pets.
            foreach (int x in totalScore.Keys)
            {
                if (result.Count < enableExtroAttribCount)
                    result.Add(x);
            }

            while (result.Count < 3)
            {
                result.Add(0);
            }
            return result;
        }

        /// <summary>
        /// 获取最佳可获得奖励
        /// </summary>
        public static List<PetAdventure_Award> GetAdventureBestAwardLst(pet_adventure_info adventure_info)
        {
            // Scores the team picked by GetSuitablePetForAdventure, passing 0 for empty places,
            // then lists the base loot at base_loot_rate and the additional loot at
            // addtional_loot_rate. A loot string equal to string.Empty contributes nothing.
            List<PetAdventure_Award> lst = new List<PetAdventure_Award>();
            PetAdventure_effect awardrate = new PetAdventure_effect();
            List<int> petIds = GetSuitablePetForAdventure(adventure_info.id);
            if (petIds.Count >= 3)
            {
                awardrate = GetPetAdventureEffect(adventure_info.id, petIds[0], petIds[1], petIds[2]);
            }
            else if (petIds.Count == 2)
            {
                awardrate = GetPetAdventureEffect(adventure_info.id, petIds[0], petIds[1], 0);
            }
            else if (petIds.Count == 1)
            {
                awardrate = GetPetAdventureEffect(adventure_info.id, petIds[0], 0, 0);
            }
            else
            {
                awardrate = GetPetAdventureEffect(adventure_info.id, 0, 0, 0);
            }

            if (adventure_info.loot != string.Empty)
            {
                List<PetAdventure_Award> basicaddawards = GetAdventureAwardList(adventure_info.loot, awardrate.base_loot_rate);
                for (int i = 0; i < basicaddawards.Count; i++)
                {
                    lst.Add(basicaddawards[i]);
                }
            }

            if (adventure_info.loot_additional != string.Empty)
            {
                List<PetAdventure_Award> doubleawards = GetAdventureAwardList(adventure_info.loot_additional, awardrate.addtional_loot_rate);
                for (int i = 0; i < doubleawards.Count; i++)
                {
                    lst.Add(doubleawards[i]);
                }
            }
            return lst;
        }

        /// <summary>
        /// 获取当前状态下系统选出来的最好的宠物可获得奖励
        /// </summary>
        public static List<PetAdventure_Award> GetAdventurAwardLst(pet_adventure_info adventure_info, int pet1, int pet2, int pet3)
        {
            // Same as GetAdventureBestAwardLst, but for the three pets the caller has placed.
            List<PetAdventure_Award> lst = new List<PetAdventure_Award>();
            PetAdventure_effect awardrate = new PetAdventure_effect();

            awardrate = GetPetAdventureEffect(adventure_info.id, pet1, pet2, pet3);

            if (adventure_info.loot != string.Empty)
            {
                List<PetAdventure_Award> basicaddawards = GetAdventureAwardList(adventure_info.loot, awardrate.base_loot_rate);
                for (int i = 0; i < basicaddawards.Count; i++)
                {
                    lst.Add(basicaddawards[i]);
                }
            }

            if (adventure_info.loot_additional != string.Empty)
            {
                List<PetAdventure_Award> doubleawards = GetAdventureAwardList(adventure_info.loot_additional, awardrate.addtional_loot_rate);
                for (int i = 0; i < doubleawards.Count; i++)
                {
                    lst.Add(doubleawards[i]);
                }
            }
            return lst;
        }

        /// <summary>
        /// 获取正在进行中/完成 探索任务获取的收益
        /// </summary>
        public static List<PetAdventure_Award> GetDoingAdventureAwardLst(pet_adventure_info adventure_info)
        {
            // Uses the success_rate stored on the adventure instead of recomputing it: base loot
            // gets min(success_rate, 100), and additional loot appears only above 100, with
            // min(success_rate - 100, 100). Example: 160 gives 100 and 60; 250 gives 100 and 100.
            List<PetAdventure_Award> lst = new List<PetAdventure_Award>();
            PetAdventure_Award award = new PetAdventure_Award();
            if (adventure_info.loot != string.Empty)
            {
                List<PetAdventure_Award> basicaddawards = new List<PetAdventure_Award>();
                if (adventure_info.success_rate - 100 >= 0)
                {
                    basicaddawards = GetAdventureAwardList(adventure_info.loot, 100);
                }
                else
                {
                    basicaddawards = GetAdventureAwardList(adventure_info.loot, adventure_info.success_rate);
                }
                for (int i = 0; i < basicaddawards.Count; i++)
                {
                    lst.Add(basicaddawards[i]);
                }
            }

            if (adventure_info.loot_additional != string.Empty && adventure_info.success_rate - 100 > 0)
            {
                List<PetAdventure_Award> doubleawards = new List<PetAdventure_Award>();
                if (adventure_info.success_rate - 100 >= 100)
                {
                    doubleawards = GetAdventureAwardList(adventure_info.loot_additional, 100);
                }
                else
                {
                    doubleawards = GetAdventureAwardList(adventure_info.loot_additional, (adventure_info.success_rate - 100));
                }
                for (int i = 0; i < doubleawards.Count; i++)
                {
                    lst.Add(doubleawards[i]);
                }
            }
            return lst;
        }

        /// <summary>
        /// 获取宠物探索可以得到的奖励列表/宠冒险记录战利品
        /// </summary>
        public static List<PetAdventure_Award> GetAdventureAwardList(string awardstr, int lootRate)
        {
            // Parses loot written as "(id,count),(id,count)". Splitting on ')' gives "(101,2",
            // ",(102,5" and a trailing empty piece; removing ",(" and "(" leaves "101,2" and
            // "102,5", and empty pieces are dropped. Each pair becomes an award carrying lootRate,
            // a piece without exactly two fields is skipped, and a non-numeric field makes
            // int.Parse throw.
            List<PetAdventure_Award> award = new List<PetAdventure_Award>();
            string[] lootasdouble = awardstr.Split(new char[] { ')' });
            List<string> singals = new List<string>();
            for (int i = 0; i < lootasdouble.Length; i++)
            {
                string temp = lootasdouble[i].Replace(",(", string.Empty);
                temp = temp.Replace("(", string.Empty);
                if (temp != string.Empty && temp != ",")
                {
                    singals.Add(temp);
                }
            }
            for (int i = 0; i < singals.Count; i++)
            {
                string[] itemcount = singals[i].Split(new char[] { ',' });
                if (itemcount.Length == 2)
                {
                    PetAdventure_Award inewaward = new PetAdventure_Award();
                    inewaward.AwardRate = lootRate;
                    inewaward.Awardid = int.Parse(itemcount[0]);
                    inewaward.AwardCount = int.Parse(itemcount[1]);
                    award.Add(inewaward);
                }
            }
            return award;
        }

        /// <summary>
        /// 检查某次探索任务是否已经完成
        /// </summary>
        public static bool CheckAdventureHaveFinished(pet_adventure_info adventure_info)
        {
            // An adventure is finished once it has started and the whole minutes since start_time
            // reach final_duration; leftover seconds are dropped. Example: started 59 min 50 s ago
            // with final_duration 60, it is not finished yet. start_time is parsed with
            // DateTime.Parse under the current culture.
            bool result = false;
            if (adventure_info.started > 0 && adventure_info.start_time != string.Empty)
            {
                TimeSpan timeingWay = TimeManager.Now.Subtract(System.DateTime.Parse(adventure_info.start_time));
                int minutes = timeingWay.Days * 24 * 60 + timeingWay.Hours * 60 + timeingWay.Minutes;
                if (minutes >= adventure_info.final_duration )
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 将探索列表按照完成时间排序
        /// </summary>
        public static List<pet_adventure_info> SortAdventureInfoListByCompleteTime(List<pet_adventure_info> lst)
        {
            // Finished adventures come first in their given order, then the unfinished ones
            // ordered by time left, least first. The input list itself is not reordered.
            List<pet_adventure_info> newlst = new List<pet_adventure_info>();
            List<pet_adventure_info> doinglst = new List<pet_adventure_info>();
            //1 从未完成的任务列表中先去除已完成的任务
            for (int i = 0; i < lst.Count; i++)
            {
                if (CheckAdventureHaveFinished(lst[i]))
                {
                    newlst.Add(lst[i]);
                }
                else
                {
                    doinglst.Add(lst[i]);
                }
            }

            //2 对剩下的任务按照时间排序(最后完成  》 先完成) 最后完成的任务在下标低的地方
            //最后合并两个列表，即是排序后的任务
            for (int i = 0; i < doinglst.Count - 1; i++)
            {
                for (int j = i + 1; j < doinglst.Count; j++)
                {
                    TimeSpan timeingWay = TimeManager.Now.Subtract(System.DateTime.Parse(doinglst[i].start_time));
                    // Remaining seconds are final_duration * 60 minus the elapsed seconds.
                    int elapsedSeconds = timeingWay.Days * 24 * 60 * 60 + timeingWay.Hours * 60 * 60 + timeingWay.Minutes * 60 + timeingWay.Seconds;
                    int leftSeconds = (doinglst[i].final_duration) * 60 - elapsedSeconds;

                    TimeSpan timeingWay1 = TimeManager.Now.Subtract(System.DateTime.Parse(doinglst[j].start_time));
                    int elapsedSeconds1 = timeingWay1.Days * 24 * 60 * 60 + timeingWay1.Hours * 60 * 60 + timeingWay1.Minutes * 60 + timeingWay1.Seconds;
                    int leftSeconds1 = (doinglst[j].final_duration) * 60 - elapsedSeconds1;;

                    // Swapping when the earlier entry has more time left moves the
                    // soonest-finishing adventure forward, and time left is recomputed from
                    // TimeManager.Now at each comparison. Example: entries with 600 s and 120 s
                    // left swap, so the 120 s one comes first.
                    if (leftSeconds > leftSeconds1)
                    {
                        pet_adventure_info instance = new pet_adventure_info();
                        instance = doinglst[i];
                        doinglst[i] = doinglst[j];
                        doinglst[j] = instance;
                    }
                }
            }
			
				
            for(int i = 0;i<doinglst.Count;i++)
			{
				newlst.Add(doinglst[i]);
			}		
            return newlst;

        }

        /// <summary>
        /// 获取探索剩余时间
        /// </summary>
        public static TimeSpan GetAdventureTime(pet_adventure_info adventure_info)
        {
            // Returns the time elapsed since start_time, or a zero TimeSpan when start_time is
            // empty.
            TimeSpan spantime = new TimeSpan();
            if (adventure_info.start_time != string.Empty)
            {
                spantime = TimeManager.Now.Subtract(System.DateTime.Parse(adventure_info.start_time));
            }
            return spantime;
        }

        /// <summary>
        /// 获取剩余探索时间
        /// </summary>
        public static string GetLeftTimeString(string time , int totalTime)
        {
            // Seconds left are totalTime minutes × 60 minus the elapsed seconds, formatted by
            // UIFeatureCommon.GetTimeString, and the value goes negative after the end. Example:
            // totalTime 120 with 1 h 30 min elapsed gives 1800.
            TimeSpan spantime = new TimeSpan();
            spantime = TimeManager.Now.Subtract(System.DateTime.Parse(time));
            int leftTime = (totalTime * 60 - (spantime.Days * 24 * 60 * 60 + spantime.Hours * 60 * 60 + spantime.Minutes * 60 + spantime.Seconds));
            return UIFeatureCommon.GetTimeString(leftTime);
        }

        /// <summary>
        /// Time left rounded up to whole hours: 5400 s gives 1 hour plus a 1800 s remainder, so 2.
        /// Once the time has passed the result is 0 or negative, because the remainder check then
        /// adds nothing.
        /// </summary>
        public static int GetLeftAboutHour(string time, int totalTime)
        {
            int leftTime = 0;
            int hour = 0;
            TimeSpan spantime = new TimeSpan();
            spantime = TimeManager.Now.Subtract(System.DateTime.Parse(time));
            leftTime = (totalTime * 60 - (spantime.Days * 24 * 60 * 60 + spantime.Hours * 60 * 60 + spantime.Minutes * 60 + spantime.Seconds));
            hour = leftTime / 3600;
            if (leftTime - hour * 3600 > 0)
            {
                hour += 1;
            }
            return hour;
        }

        /// <summary>
        /// 获取没有上阵的宠物--按等级品质排序
        /// = (out of fite slot) + (not in slot)
        /// ＝（not in fight  slot)
        /// </summary>
        public static List<Pair<int, PetAdventure_effect>> GetPet_Adventure_effect_list_SortByLevel(int adventureId)
        {
            // Gives the same per-pet effects as GetBestPetForAdventure, listed in level and rarity
            // order instead of by score; SortPetLstByLevel is applied to the stored pet list
            // itself, which reorders it in place.
            Dictionary<int, PetAdventure_effect> adventureDict = GetBestPetForAdventure(adventureId);
            List<Pair<int, PetAdventure_effect>> result = new List<Pair<int, PetAdventure_effect>>();
            List<pet_info> myPets = UIFeaturePet.SortPetLstByLevel(DataStorage.Instance.my_pet_info_arr);
            for(int i = 0; i < myPets.Count; i++)
            {
                if (adventureDict.ContainsKey(myPets[i].pet_id ) && myPets[i].friend_id == 0)
                {
                    Pair<int, PetAdventure_effect> pair = new Pair<int, PetAdventure_effect>(myPets[i].pet_id, adventureDict[myPets[i].pet_id]);
                    result.Add(pair);
                }
            }
            return result;
        }

        /// <summary>
        /// 获取翻倍后的基础奖励
        /// </summary>
        public static List<PetAdventure_Award> GetFinalAward(List<PetAdventure_Award> BasicAward, bool UsedDouble)
        {
            // Without doubling the input list is returned as it is; with doubling, a new list
            // holds the same entries with AwardCount multiplied by two, e.g. 3 becomes 6.
            if (!UsedDouble)
                return BasicAward;
            List<PetAdventure_Award> awards = new List<PetAdventure_Award>() ;
            for (int i = 0; i < BasicAward.Count; i++)
            {
                PetAdventure_Award temp = BasicAward[i];
                temp.AwardCount = temp.AwardCount * 2 ;
                awards.Add(temp);
            } 
            return awards;
        }


        /// <summary>
        /// One attribute check: id is the pet's attribute config id in pet_attribs and the required
        /// attribute type in monster_attribs, and enable tells whether it was matched.
        /// </summary>
        public class AdventureAttrib_result
        {
            public int id;
            public bool enable;
        }
        /// <summary>
        /// One adventure skill of a pet, with enable telling whether its condition held for this
        /// team and stage.
        /// </summary>
        public class AdventureSkill_result
        {
            public int id;
            public bool enable;
        }
        /// <summary>
        /// Output of GetPetAdventureEffect; the defaults here are also what callers receive when
        /// the adventure or its stage is not found.
        /// </summary>
        public class PetAdventure_effect
        {
            /// <summary>
            /// Starts at the stage's base_success_rate and grows with matched attributes and
            /// applicable skills.
            /// </summary>
            public int total_score;
            /// <summary>
            /// Copied from the stage's treasure_rate and used as the divisor for the loot rates.
            /// </summary>
            public int stage_score;
            /// <summary>
            /// Percent chances, clamped to 0 to 100, for the base and the additional loot lists.
            /// </summary>
            public int base_loot_rate; 
            public int addtional_loot_rate;
            /// <summary>
            /// Both in minutes; final_duration is base_duration less the largest reduction skill in
            /// the team.
            /// </summary>
            public int base_duration;
            public int final_duration;
            /// <summary>
            /// Experience rates in percent for each team place, starting at 100 and raised by type
            /// 24 and 25 skills.
            /// </summary>
            public int pet_1_exp_rate = 100;
            public int pet_2_exp_rate = 100;
            public int pet_3_exp_rate = 100;
            /// <summary>
            /// Base experience from getExpByDuration plus type 24 bonuses.
            /// </summary>
            public int display_pet_exp;
            /// <summary>
            /// Loot rate from the stage's base score alone, with no pet counted.
            /// </summary>
            public int nopet_Base_loot_rate;
            /// <summary>
            /// Keyed by pet id for the pet's attribute checks; monster_attribs is keyed by monster
            /// id.
            /// </summary>
            public Dictionary<int, List<AdventureAttrib_result>> pet_attribs = new Dictionary<int, List<AdventureAttrib_result>>();
            public Dictionary<int, List<AdventureAttrib_result>> monster_attribs = new Dictionary<int, List<AdventureAttrib_result>>();
            /// <summary>
            /// Keyed by pet id: active_skills holds ids of skills that took effect, while
            /// pet_skills lists every skill checked with its enable flag.
            /// </summary>
            public Dictionary<int, List<int>> active_skills = new Dictionary<int, List<int>>();
            public Dictionary<int, List<AdventureSkill_result>> pet_skills = new Dictionary<int, List<AdventureSkill_result>>();
            /// <summary>
            /// Dumps each scalar field and each dictionary as indented lines for debugging.
            /// </summary>
            public string GetDebugInfo()
            {
                string info = string.Empty;
                info = info + "total_score:" + total_score.ToString() + "\n";
                info = info + "stage_score:" + stage_score.ToString() + "\n";
                info = info + "base_loot_rate:" + base_loot_rate.ToString() + "\n";
                info = info + "addtional_loot_rate:" + addtional_loot_rate.ToString() + "\n";
                info = info + "base_duration:" + base_duration.ToString() + "\n";
                info = info + "final_duration:" + final_duration.ToString() + "\n";
                info = info + "pet_1_exp_rate:" + pet_1_exp_rate.ToString() + "\n";
                info = info + "pet_2_exp_rate:" + pet_2_exp_rate.ToString() + "\n";
                info = info + "pet_3_exp_rate:" + pet_3_exp_rate.ToString() + "\n";
                info = info + "display_pet_exp:" + display_pet_exp.ToString() + "\n";
                info = info + "==pet_attribs==\n";
                foreach (int key in pet_attribs.Keys)
                {
                    info = info + "====pet_id[" + key.ToString() + "]====:\n";
                    foreach (AdventureAttrib_result ar in pet_attribs[key])
                    {
                        info += "======attrib[" + ar.id.ToString() + "]:" + ar.enable.ToString() + "\n";
                    }
                }
                info = info + "==monster_attribs==\n";
                foreach (int key in monster_attribs.Keys)
                {
                    info = info + "====mon_id[" + key.ToString() + "]====:\n";
                    foreach (AdventureAttrib_result ar in monster_attribs[key])
                    {
                        info += "======attrib[" + ar.id.ToString() + "]:" + ar.enable.ToString() + "\n";
                    }
                }
                info = info + "==active_skills==\n";
                foreach (int key in active_skills.Keys)
                {
                    info = info + "====pet_id[" + key.ToString() + "]====:\n";
                    foreach (int id in active_skills[key])
                    {
                        info = info + "======skill[" + id.ToString() + "]\n";
                    }
                }
                info = info + "==pet_skills==\n";
                foreach (int key in pet_skills.Keys)
                {
                    info = info + "====pet_id[" + key.ToString() + "]====:\n";
                    foreach (AdventureSkill_result ar in pet_skills[key])
                    {
                        info += "======skill[" + ar.id.ToString() + "]:" + ar.enable.ToString() + "\n";
                    }
                }
                return info;
            }
        }

        /// <summary>
        /// Holds a pet config and a monster config with their attribute check lists, each field
        /// starting as a new empty object.
        /// </summary>
        public class AdventurePetAndMonsterAttrib_result
        {
            public pet_config pet = new pet_config();
            public monster_config monster = new monster_config();
            public List<AdventureAttrib_result> pet_attribs = new List<AdventureAttrib_result>();
            public List<AdventureAttrib_result> monster_attribs = new List<AdventureAttrib_result>();
        }

        /// <summary>
        /// One loot entry: item id, count, and the percent chance passed as lootRate to
        /// GetAdventureAwardList.
        /// </summary>
        public class PetAdventure_Award
        {
            public int Awardid;
            public int AwardCount;
            public int AwardRate;
        }
        /// <summary>
        /// An item together with a get flag that starts true.
        /// </summary>
        public class AdventureAward_result
        {
            public Item item = new Item();
            public bool get = true;
        }
        #endregion

        #region 新的技能相关
        /// <summary>
        /// Entry returned by GetPetAllSkills: learned tells whether the pet's star has granted the
        /// skill, unLockstar is the first star that grants its type, and skillConfig is the row
        /// shown.
        /// </summary>
        public class FightSkillLearn_result
        {
            /// <summary>
            /// Defaults to 1, the same value GetPetFightSkillsUnLockStar returns when no star
            /// grants the skill.
            /// </summary>
            public int unLockstar = 1; // 解锁星级
            public bool learned;//这个技能是否生效了
            public pet_battle_skill_config skillConfig; //技能配置
        }

        #endregion

    }
}
