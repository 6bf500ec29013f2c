/*
 * Holds global setting objects and int-keyed configuration dictionaries in one shared object,
 * reached through the static Instance property. Instance creates the object on first access and
 * returns that same object afterwards, so every caller that goes through it reads and writes the
 * same fields. Each dictionary is created empty by its field initializer, so a table that was
 * never filled has Count 0 rather than being null. The setting fields have no initializer and keep
 * their type's default until assigned. The class does no loading or lookup of its own; all fields
 * are public and are filled and read directly wherever the class is used.
 */
using System.Collections.Generic;

/// <summary>
/// 配置表数据存储
/// </summary>
public class PrototypeStorage
{
    /// <summary>
    /// Backing field for Instance. It stays null until the first read of Instance and then holds
    /// the shared object for the rest of the process, since nothing in this class resets it.
    /// </summary>
    private static PrototypeStorage _instance;

    /// <summary>
    /// Creates the shared object lazily. The first get finds _instance null and constructs it, and
    /// every later get returns that same reference.
    /// </summary>
    public static PrototypeStorage Instance
    {
        get
        {
            // This null check is what makes creation happen only once. Without it, each read would
            // return a fresh object with empty dictionaries, and anything stored earlier would
            // seem lost.
            if (_instance == null)
            {
                _instance = new PrototypeStorage();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The constructor is public and empty, so new PrototypeStorage() builds a separate object with
    /// its own empty dictionaries, and Instance never sees that object. Data meant to be shared has
    /// to go through Instance.
    /// </summary>
    public PrototypeStorage()
    {
    }

    /// <summary>
    /// 全局设置
    /// </summary>
    public package_setting s_package_setting;
    /// <summary>
    /// Like s_package_setting above, each s_ field holds one settings object rather than a table.
    /// None has an initializer, so a reference-typed one stays null until assigned, and using it
    /// before then throws NullReferenceException.
    /// </summary>
    public skill_slot_unlock_setting s_skill_slot_unlock_setting;
    public spread_setting s_spread_setting;
    public friend_gift_setting s_friend_gift_setting;
    public demon_tower_setting s_demon_tower_setting;
    public shop_setting s_shop_setting;
    public melting_shop_setting s_melting_shop_setting;
    public market_setting s_market_setting;
    public pet_slot_unlock_setting s_pet_slot_unlock_setting;
    public pet_adventure_exp_setting s_pet_adventure_exp_setting;
    public pet_adventure_setting s_pet_adventure_setting;
    public pet_awaken_setting s_pet_awaken_setting;
    public pet_attrib_rate_setting s_pet_attrib_rate_setting;
    public friend_setting s_friend_setting;
    public guild_setting s_guild_setting;
    public battle_setting s_battle_setting;
    public chat_setting s_chat_setting;

    /// <summary>
    /// 配置表
    /// </summary>
    public Dictionary<int, message_config> dict_message_config = new Dictionary<int, message_config>();
    /// <summary>
    /// Like dict_message_config, each dict_ field maps an int key to one row object. The key is
    /// whatever the filling code passes to Add or the indexer, and this class does not check that
    /// it matches any value inside the row.
    /// </summary>
    public Dictionary<int, condition_desc_config> dict_condition_desc_config = new Dictionary<int, condition_desc_config>();
    public Dictionary<int, reborn_config> dict_reborn_config = new Dictionary<int, reborn_config>();
    public Dictionary<int, profession_config> dict_profession_config = new Dictionary<int, profession_config>();
    public Dictionary<int, level_config> dict_level_config = new Dictionary<int, level_config>();
    /// <summary>
    /// Reading a missing key through the indexer throws KeyNotFoundException. For example, if
    /// dict_item_config holds only keys 1001 and 1002, dict_item_config[1003] throws.
    /// TryGetValue(1003, out var c) instead returns false and leaves c at its default, so use
    /// TryGetValue or ContainsKey when a key may be absent.
    /// </summary>
    public Dictionary<int, item_config> dict_item_config = new Dictionary<int, item_config>();
    public Dictionary<int, jewel_config> dict_jewel_config = new Dictionary<int, jewel_config>();
    public Dictionary<int, equip_config> dict_equip_config = new Dictionary<int, equip_config>();
    public Dictionary<int, enchant_config> dict_enchant_config = new Dictionary<int, enchant_config>();
    public Dictionary<int, chest_config> dict_chest_config = new Dictionary<int, chest_config>();
    public Dictionary<int, potion_config> dict_potion_config = new Dictionary<int, potion_config>();
    public Dictionary<int, pet_piece_config> dict_pet_piece_config = new Dictionary<int, pet_piece_config>();
    public Dictionary<int, pet_food_config> dict_pet_food_config = new Dictionary<int, pet_food_config>();
    public Dictionary<int, dress_config> dict_dress_config = new Dictionary<int, dress_config>();
    public Dictionary<int, equip_loot_config> dict_equip_loot_config = new Dictionary<int, equip_loot_config>();
    /// <summary>
    /// Add throws ArgumentException when the key is already present. Assigning through the indexer,
    /// such as dict_stage_config[5] = row, silently replaces the earlier row for 5. Which of the
    /// two is used decides how duplicate rows behave.
    /// </summary>
    public Dictionary<int, stage_config> dict_stage_config = new Dictionary<int, stage_config>();
    public Dictionary<int, monster_config> dict_monster_config = new Dictionary<int, monster_config>();
    public Dictionary<int, boss_config> dict_boss_config = new Dictionary<int, boss_config>();
    public Dictionary<int, demon_space_config> dict_demon_space_config = new Dictionary<int, demon_space_config>();
    public Dictionary<int, demon_space_spwan_config> dict_demon_space_spwan_config = new Dictionary<int, demon_space_spwan_config>();
    public Dictionary<int, sky_tower_config> dict_sky_tower_config = new Dictionary<int, sky_tower_config>();
    public Dictionary<int, skill_config> dict_skill_config = new Dictionary<int, skill_config>();
    public Dictionary<int, skill_unlock_config> dict_skill_unlock_config = new Dictionary<int, skill_unlock_config>();
    public Dictionary<int, skill_parameter_config> dict_skill_parameter_config = new Dictionary<int, skill_parameter_config>();
    public Dictionary<int, rune_config> dict_rune_config = new Dictionary<int, rune_config>();
    public Dictionary<int, suit_config> dict_suit_config = new Dictionary<int, suit_config>();
    public Dictionary<int, jewelslot_unlock_config> dict_jewelslot_unlock_config = new Dictionary<int, jewelslot_unlock_config>();
    public Dictionary<int, equipslot_levelup_config> dict_equipslot_levelup_config = new Dictionary<int, equipslot_levelup_config>();
    public Dictionary<int, equipslot_upgrade_config> dict_equipslot_upgrade_config = new Dictionary<int, equipslot_upgrade_config>();
    public Dictionary<int, melting_result_config> dict_melting_result_config = new Dictionary<int, melting_result_config>();
    public Dictionary<int, melting_shop_roll_config> dict_melting_shop_roll_config = new Dictionary<int, melting_shop_roll_config>();
    public Dictionary<int, buff_config> dict_buff_config = new Dictionary<int, buff_config>();
    public Dictionary<int, buff_parameter_config> dict_buff_parameter_config = new Dictionary<int, buff_parameter_config>();
    /// <summary>
    /// Adding or removing entries while a foreach walks the same dictionary throws
    /// InvalidOperationException at the next step. Changes found during iteration must be collected
    /// first and applied after the loop.
    /// </summary>
    public Dictionary<int, pet_config> dict_pet_config = new Dictionary<int, pet_config>();
    public Dictionary<int, pet_exp_config> dict_pet_exp_config = new Dictionary<int, pet_exp_config>();
    public Dictionary<int, pet_attrib_config> dict_pet_attrib_config = new Dictionary<int, pet_attrib_config>();
    public Dictionary<int, pet_special_config> dict_pet_special_config = new Dictionary<int, pet_special_config>();
    public Dictionary<int, pet_battle_skill_config> dict_pet_battle_skill_config = new Dictionary<int, pet_battle_skill_config>();
    public Dictionary<int, pet_master_skill_config> dict_pet_master_skill_config = new Dictionary<int, pet_master_skill_config>();
    public Dictionary<int, pet_adventure_attrib_config> dict_pet_adventure_attrib_config = new Dictionary<int, pet_adventure_attrib_config>();
    public Dictionary<int, pet_adventure_skill_config> dict_pet_adventure_skill_config = new Dictionary<int, pet_adventure_skill_config>();
    public Dictionary<int, pet_adventure_stage_config> dict_pet_adventure_stage_config = new Dictionary<int, pet_adventure_stage_config>();
    public Dictionary<int, pet_adventure_loot_config> dict_pet_adventure_loot_config = new Dictionary<int, pet_adventure_loot_config>();
    public Dictionary<int, pet_star_upgrade_config> dict_pet_star_upgrade_config = new Dictionary<int, pet_star_upgrade_config>();
    public Dictionary<int, cutscene_config> dict_cutscene_config = new Dictionary<int, cutscene_config>();
    public Dictionary<int, scenario_config> dict_scenario_config = new Dictionary<int, scenario_config>();
    public Dictionary<int, guide_config> dict_guide_config = new Dictionary<int, guide_config>();
    public Dictionary<int, guide_help_config> dict_guide_help_config = new Dictionary<int, guide_help_config>();
    public Dictionary<int, balloon_config> dict_balloon_config = new Dictionary<int, balloon_config>();
    public Dictionary<int, story_chapter_config> dict_story_chapter_config = new Dictionary<int, story_chapter_config>();
    public Dictionary<int, story_config> dict_story_config = new Dictionary<int, story_config>();
    public Dictionary<int, tips_config> dict_tips_config = new Dictionary<int, tips_config>();
    public Dictionary<int, system_unlock_config> dict_system_unlock_config = new Dictionary<int, system_unlock_config>();
    public Dictionary<int, sound_config> dict_sound_config = new Dictionary<int, sound_config>();
    public Dictionary<int, formation_config> dict_formation_config = new Dictionary<int, formation_config>();
    public Dictionary<int, formation_unlock_config> dict_formation_unlock_config = new Dictionary<int, formation_unlock_config>();
    public Dictionary<int, battlepower_up_config> dict_battlepower_up_config = new Dictionary<int, battlepower_up_config>();
    /// <summary>
    /// Dictionary enumeration has no guaranteed order. Code that needs rows in key order must sort
    /// the keys itself rather than rely on the order they were inserted.
    /// </summary>
    public Dictionary<int, guild_level_config> dict_guild_level_config = new Dictionary<int, guild_level_config>();
    public Dictionary<int, guild_pray_config> dict_guild_pray_config = new Dictionary<int, guild_pray_config>();
    public Dictionary<int, guild_tech_config> dict_guild_tech_config = new Dictionary<int, guild_tech_config>();
    public Dictionary<int, guild_shop_config> dict_guild_shop_config = new Dictionary<int, guild_shop_config>();
    public Dictionary<int, guild_stage_config> dict_guild_stage_config = new Dictionary<int, guild_stage_config>();
    public Dictionary<int, guild_train_config> dict_guild_train_config = new Dictionary<int, guild_train_config>();
    public Dictionary<int, guild_donate_config> dict_guild_donate_config = new Dictionary<int, guild_donate_config>();
    public Dictionary<int, guild_unlock_config> dict_guild_unlock_config = new Dictionary<int, guild_unlock_config>();
    public Dictionary<int, mail_config> dict_mail_config = new Dictionary<int, mail_config>();
    public Dictionary<int, activity_config> dict_activity_config = new Dictionary<int, activity_config>();
    public Dictionary<int, task_config> dict_task_config = new Dictionary<int, task_config>();
    public Dictionary<int, signin_config> dict_signin_config = new Dictionary<int, signin_config>();
    public Dictionary<int, gift_config> dict_gift_config = new Dictionary<int, gift_config>();
    /// <summary>
    /// The dict_ fields are public and not readonly. Assigning a new dictionary to one of them
    /// replaces the table for later readers, while code still holding the old reference keeps
    /// seeing the old rows.
    /// </summary>
    public Dictionary<int, prototype_config> dict_prototype_config = new Dictionary<int, prototype_config>();
    public Dictionary<int, spread_shop_config> dict_spread_shop_config = new Dictionary<int, spread_shop_config>();
    public Dictionary<int, forbidenword_config> dict_forbidenword_config = new Dictionary<int, forbidenword_config>();
    public Dictionary<int, notice_config> dict_notice_config = new Dictionary<int, notice_config>();
    public Dictionary<int, dailyrefresh_config> dict_dailyrefresh_config = new Dictionary<int, dailyrefresh_config>();
    public Dictionary<int, dailycost_config> dict_dailycost_config = new Dictionary<int, dailycost_config>();
    public Dictionary<int, task_point_config> dict_task_point_config = new Dictionary<int, task_point_config>();
    public Dictionary<int, iap_product_config> dict_iap_product_config = new Dictionary<int, iap_product_config>();
    public Dictionary<int, market_config> dict_market_config = new Dictionary<int, market_config>();
    public Dictionary<int, award_by_level_config> dict_award_by_level_config = new Dictionary<int, award_by_level_config>();
    public Dictionary<int, ladder_level_config> dict_ladder_level_config = new Dictionary<int, ladder_level_config>();
    public Dictionary<int, ladder_award_config> dict_ladder_award_config = new Dictionary<int, ladder_award_config>();
    public Dictionary<int, ladder_shop_config> dict_ladder_shop_config = new Dictionary<int, ladder_shop_config>();
    public Dictionary<int, ladder_search_match_config> dict_ladder_search_match_config = new Dictionary<int, ladder_search_match_config>();
    public Dictionary<int, automation_task_config> dict_automation_task_config = new Dictionary<int, automation_task_config>();
    public Dictionary<int, automation_command_config> dict_automation_command_config = new Dictionary<int, automation_command_config>();
    public Dictionary<int, patch_config> dict_patch_config = new Dictionary<int, patch_config>();
    /// <summary>
    /// Calling Clear() on one of these dictionaries empties it in place, and every holder of the
    /// reference sees the change. Replacing the field does not have that effect, which matters when
    /// tables are reloaded.
    /// </summary>
    public Dictionary<int, chat_room_config> dict_chat_room_config = new Dictionary<int, chat_room_config>();
}
