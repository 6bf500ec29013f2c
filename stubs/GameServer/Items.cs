// Stand-in for the game's server: what the bag, equipment, jewel, melting, skill, rebirth, star array, pet and treasure hunt requests change in a character's records.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace GameServer
{
    partial class Store
    {
        /// <summary>The character_info field of each currency id of the cost strings ("(1,500)(300001,2)": 500 gold, 2 of item 300001).</summary>
        static readonly string[] CurrencyFields = { null, "gold", "diamond", "melting_money", "spread_money", "friend_money", "arena_money" };

        /// <summary>The name of each item rarity (item_config's rare, the client's ItemQualityType), as melting_shop_setting's prices name them.</summary>
        static readonly string[] Rarities = { "none", "white", "green", "blue", "purple", "orange", "red" };

        /// <summary>
        /// Applies an item or growth request to the character's records (bag, equipment slots, jewels, melting shop, skills
        /// and runes, rebirth, star array, pets, treasure hunts); the reason it is refused, or null. Other protocols change nothing here.
        /// </summary>
        public string Items(Character ch, string protocol, Dictionary<string, string> f)
        {
            int F(string name) => int.TryParse(f.GetValueOrDefault(name), out int v) ? v : 0;
            var ci = ch.Row("character_info");
            int career = Int(ci["career"]);
            switch (protocol)
            {
                case "GMAddItem":
                    Give(ch, F("id"), F("num"));
                    return null;
                case "UseItem":
                {
                    if (!Take(ch, F("id"), F("num")))
                        return "You do not have this item.";
                    for (int i = 0; i < F("num"); i++)
                        Open(ch, Proto("chest_config", F("id")));
                    return null;
                }
                case "SellItem":
                {
                    if (!Take(ch, F("item_id"), F("num")))
                        return "You do not have this item.";
                    Give(ch, 1, Int(Proto("item_config", F("item_id"))?["sold_price"]) * F("num"));
                    return null;
                }
                case "BagExpand":
                {
                    var statistic = ch.Row("character_statistic_info");
                    int times = Int(statistic["bag_expand"]);
                    var setting = Setting("package_setting");
                    int cost = setting["expand_cost" + (times + 1)] is JsonNode c ? Int(c) : 100 << times;
                    if (times >= 5)
                        return "The bag is at its largest.";
                    if (!Pay(ch, "(2," + cost + ")"))
                        return "Not enough diamonds.";
                    statistic["bag_expand"] = times + 1;
                    statistic["bagslot_num"] = Int(statistic["bagslot_num"]) + (setting["expand_size"] is JsonNode s ? Int(s) : 10);
                    return null;
                }
                case "EquipSlotWear":
                {
                    var item = Row(ch, "item_info", "id", F("item_id"));
                    if (item == null)
                        return "You do not have this item.";
                    foreach (var worn in Rows(ch, "item_info", "part", F("part")))
                        worn["part"] = 0;
                    item["part"] = F("part");
                    Slot(ch, F("part"))["item_id"] = F("item_id");
                    return null;
                }
                case "EquipSlotLevelup":
                {
                    // the cost of every level up to the one asked is paid at once, or nothing is
                    var slot = Slot(ch, F("part"));
                    var rows = Enumerable.Range(Int(slot["level"]) + 1, Math.Max(0, F("level") - Int(slot["level"])))
                        .Select(level => Protos("equipslot_levelup_config").FirstOrDefault(r => Int(r["level"]) == level && Int(r["career"]) == career)).ToList();
                    if (rows.Count == 0 || rows.Contains(null) || !Pay(ch, string.Concat(rows.Select(r => (string)r["levelup_cost"]))))
                        return "Not enough gold.";
                    slot["level"] = F("level");
                    return null;
                }
                case "GMSetEquipSlotLevel":
                    // the console's "set equipslot level": the slot of the part (0: every slot) takes the level and grade
                    foreach (var slot in ch.List("equipslot_info").Select(n => (JsonObject)n).Where(s => F("part") == 0 || Int(s["equip_type"]) == F("part")))
                    {
                        slot["level"] = F("level");
                        slot["grade"] = F("grade");
                    }
                    return null;
                case "EquipSlotUpgrade":
                {
                    var slot = Slot(ch, F("part"));
                    var row = Protos("equipslot_upgrade_config").FirstOrDefault(r => Int(r["career"]) == career && Int(r["part"]) == F("part") && Int(r["grade"]) == Int(slot["grade"]));
                    if (row == null || !Pay(ch, (string)row["upgrade_cost"]))
                        return "The cost of this upgrade is not met.";
                    slot["grade"] = Int(slot["grade"]) + 1;
                    return null;
                }
                case "EquipSlotAddJewelSlot":
                {
                    var slot = Slot(ch, F("part"));
                    int next = Int(slot["slot_num"]) + 1;
                    var row = Protos("jewelslot_unlock_config").FirstOrDefault(r => Int(r["slot_num"]) == next);
                    if (row == null || !Pay(ch, (string)row["slot_cost"]))
                        return "Not enough gold.";
                    slot["slot_num"] = next;
                    slot["slot" + next] = 0;
                    return null;
                }
                case "EquipSlotUseJewel":
                {
                    var slot = Slot(ch, F("part"));
                    if (!Take(ch, F("item_id"), 1))
                        return "You do not have this jewel.";
                    Unset(ch, slot, "slot" + F("jewel_slot"));
                    slot["slot" + F("jewel_slot")] = F("item_id");
                    return null;
                }
                case "EquipSlotRemoveJewel":
                    Unset(ch, Slot(ch, F("part")), "slot" + F("jewel_slot"));
                    return null;
                case "EquipSlotRemoveJewelPrototype":
                    foreach (var slot in ch.List("equipslot_info").Select(n => (JsonObject)n))
                        for (int i = 1; i <= 4; i++)
                            if (Int(slot["slot" + i]) == F("item_proto_id"))
                                Unset(ch, slot, "slot" + i);
                    return null;
                case "JewelCombine":
                {
                    var target = Proto("jewel_config", F("jewel_proto") + 1);
                    if (target == null || Count(ch, F("jewel_proto")) < 3 || !Pay(ch, "(1," + Int(target["gold"]) + ")"))
                        return "These jewels cannot be combined.";
                    Take(ch, F("jewel_proto"), 3);
                    Give(ch, F("jewel_proto") + 1, 1);
                    return null;
                }
                case "EquipSlotUseEnchant":
                {
                    // the enchant paper (an enchant_config id as item id) and its cost make the part's slot one of the paper's suit
                    var enchant = Proto("enchant_config", F("enchant_id"));
                    if (enchant == null || Count(ch, F("enchant_id")) < 1 || !Pay(ch, (string)enchant["cost"]))
                        return "The cost of this suit is not met.";
                    Take(ch, F("enchant_id"), 1);
                    Slot(ch, Int(enchant["part"]))["suit"] = Int(enchant["suitid"]);
                    return null;
                }
                case "MeltingEquipment":
                {
                    for (int i = 1; i <= 6; i++)
                    {
                        var item = F("item_id_" + i) == 0 ? null : Row(ch, "item_info", "id", F("item_id_" + i));
                        if (item == null || Int(item["part"]) != 0)
                            continue;
                        ch.List("item_info").Remove(item);
                        // melting_result_config holds the melting value of each rarity
                        int rare = Int(Proto("item_config", Int(item["item_id"]))?["rare"]);
                        ci["melting_money"] = Int(ci["melting_money"]) + Int(Proto("melting_result_config", rare)?["melting_value"]);
                    }
                    return null;
                }
                case "RefreshMeltingShop":
                {
                    // type 1 rolls new goods; past the day's free refreshes (dailyrefresh_config of the melting shop, 1002) each costs its additional_cost
                    if (F("type") != 1)
                        return null;
                    var daily = ch.Row("character_daily_info");
                    var free = Protos("dailyrefresh_config").FirstOrDefault(r => Int(r["module"]) == 1002 && Int(r["is_vip"]) == Int(ci["is_vip"]));
                    if (free != null && Int(daily["meltingshop_refresh_count"]) >= Int(free["num"]) && !Pay(ch, (string)free["additional_cost"]))
                        return "Not enough diamonds.";
                    daily["meltingshop_refresh_count"] = Int(daily["meltingshop_refresh_count"]) + 1;
                    // a good for each part of the career's equipment: melting_shop_roll_config's row of the character's level draws its
                    // rarity and price level, melting_shop_setting holds the price ("blue_middle_price")
                    var roll = Protos("melting_shop_roll_config").First(r => Int(r["minlevel"]) <= Int(ci["level"]) && Int(ci["level"]) <= Int(r["maxlevel"]));
                    var setting = Setting("melting_shop_setting");
                    var goods = ch.List("meltingshop_info");
                    goods.Clear();
                    foreach (var part in Protos("equip_config").Where(r => Int(r["career"]) == career).GroupBy(r => Int(r["part"])))
                    {
                        string rare = Pick((string)roll["rare_roll"]);
                        var equip = part.FirstOrDefault(r => Rarities[Int(Proto("item_config", Int(r["id"]))?["rare"])] == rare);
                        if (equip != null)
                            goods.Add(new JsonObject
                            {
                                ["id"] = part.Key, ["character_id"] = ch.Id, ["item_proto_id"] = Int(equip["id"]), ["item_attrib"] = "",
                                ["price"] = Int(setting[rare + "_" + Pick((string)roll["level_roll"]) + "_price"]), ["slot"] = part.Key,
                            });
                    }
                    ch.Records["meltingshop_info"] = goods;
                    return null;
                }
                case "BuyMeltingShop":
                {
                    var goods = Row(ch, "meltingshop_info", "id", F("meltingshop_id"));
                    if (goods == null || !Pay(ch, "(3," + Int(goods["price"]) + ")"))
                        return "Not enough melting stones.";
                    ch.List("meltingshop_info").Remove(goods);
                    Give(ch, Int(goods["item_proto_id"]), 1);
                    return null;
                }
                case "ArenaBuyRuneReel":
                {
                    // a rune of the arena shop, paid in arena coins
                    var reel = Proto("ladder_shop_config", F("ladder_shop_id"));
                    if (reel == null || !Pay(ch, "(6," + Int(reel["price"]) + ")"))
                        return "Not enough arena coins.";
                    var runes = ch.List("rune_info");
                    runes.Add(new JsonObject { ["id"] = NextId(runes), ["character_id"] = ch.Id, ["rune_id"] = Int(reel["rune_id"]) });
                    return null;
                }
                case "LearnSkill":
                {
                    // the skill's next level (skill_unlock_config): its character level and rebirth, and its cost in gold
                    var skill = Row(ch, "skill_info", "skill_id", F("skill_proto"));
                    var next = skill == null ? null : Protos("skill_unlock_config").FirstOrDefault(r => Int(r["skill_id"]) == F("skill_proto") && Int(r["skill_level"]) == Int(skill["skill_level"]) + 1);
                    if (next == null || F("level") != Int(next["skill_level"]) || Int(ci["level"]) < Int(next["unlock_level"]) || Int(ci["reborn"]) < Int(next["reborn"]))
                        return "This skill cannot be learned yet.";
                    if (!Pay(ch, "(1," + Int(next["cost"]) + ")"))
                        return "Not enough gold.";
                    skill["skill_level"] = F("level");
                    return null;
                }
                case "UnlockRune":
                {
                    var rune = Proto("rune_config", F("rune_id"));
                    if (rune == null || Row(ch, "rune_info", "rune_id", F("rune_id")) != null)
                        return "This rune is already unlocked.";
                    if (!Pay(ch, (string)rune["cost"]))
                        return "The cost of this rune is not met.";
                    var runes = ch.List("rune_info");
                    runes.Add(new JsonObject { ["id"] = NextId(runes), ["character_id"] = ch.Id, ["rune_id"] = F("rune_id") });
                    return null;
                }
                case "GMSetLevel":
                    ci["level"] = F("level");
                    ci["raw_level"] = F("level");
                    LearnUnlocked(ch);
                    return null;
                case "Reborn":
                {
                    // the rebirth's reborn_config row (by the rebirth asked, as the rebirth panel reads it) pays its award
                    var reborn = Proto("reborn_config", F("reborn"));
                    if (reborn == null || F("reborn") != Int(ci["reborn"]) + 1)
                        return "This rebirth cannot be made.";
                    foreach (Match m in Regex.Matches((string)reborn["reborn_award"], @"\((\d+),(\d+)\)"))
                        Give(ch, int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value));
                    return null;
                }
                case "FormationUnlock":
                {
                    // a step of formation_unlock_config: equip_num equipment slots at equip_level or above light its index, one after another
                    var step = Proto("formation_unlock_config", F("id"));
                    if (step == null)
                        return "This step cannot be activated.";
                    var formation = Row(ch, "formation_info", "formation_id", Int(step["formation"]));
                    if (formation == null)
                        ch.List("formation_info").Add(formation = new JsonObject
                        {
                            ["id"] = NextId(ch.List("formation_info")), ["character_id"] = ch.Id,
                            ["formation_id"] = Int(step["formation"]), ["unlock_progress"] = 0, ["is_double"] = 0,
                        });
                    if (Int(step["index"]) != Int(formation["unlock_progress"]) + 1
                        || ch.List("equipslot_info").Count(s => Int(s["level"]) >= Int(step["equip_level"])) < Int(step["equip_num"]))
                        return "This step cannot be activated.";
                    formation["unlock_progress"] = Int(step["index"]);
                    return null;
                }
                case "PetFeed":
                {
                    // each food gives its pet_food_config exp; the pet levels by pet_exp_config up to its cap (pet_awaken_setting's level_limit,
                    // level_max once awakened; before the first rebirth at most one above the character, where the feed panel stops)
                    var pet = Pet(ch, F("pet_proto_id"));
                    var food = Proto("pet_food_config", F("pet_food_id"));
                    if (pet == null || food == null || !Take(ch, F("pet_food_id"), F("num")))
                        return "You do not have this food.";
                    int cap = Int(Setting("pet_awaken_setting")[Int(pet["awaken"]) == 0 ? "level_limit" : "level_max"]);
                    if (Int(ci["reborn"]) == 0)
                        cap = Math.Min(cap, Int(ci["level"]) + 1);
                    pet["exp"] = Int(pet["exp"]) + Int(food["exp"]) * F("num");
                    for (JsonObject up; Int(pet["level"]) < cap && (up = Proto("pet_exp_config", Int(pet["level"]))) != null && Int(pet["exp"]) >= Int(up["exp"]); )
                    {
                        pet["exp"] = Int(pet["exp"]) - Int(up["exp"]);
                        pet["level"] = Int(pet["level"]) + 1;
                    }
                    return null;
                }
                case "PetCombine":
                {
                    // the piece's pet (pet_piece_config), for the pieces star 1 of pet_star_upgrade_config asks of its rarity
                    var piece = Proto("pet_piece_config", F("pet_piece_id"));
                    var pet = piece == null ? null : Proto("pet_config", Int(piece["pet_id"]));
                    if (pet == null || Pet(ch, Int(pet["id"])) != null)
                        return "You already have this pet.";
                    if (!Take(ch, F("pet_piece_id"), Int(Proto("pet_star_upgrade_config", 1)?["segment_need_rare_" + Int(pet["rare"])])))
                        return "Not enough pieces.";
                    AddPet(ch, pet);
                    return null;
                }
                case "PetAddStar":
                {
                    // the next star's row of pet_star_upgrade_config: the pet's level, the pieces of its rarity (its own first, then those
                    // of any pet of the rarity, 391000 + rarity) and the cost; it may open another treasure hunt trait or skill
                    var pet = Pet(ch, F("pet_proto_id"));
                    var star = pet == null ? null : Proto("pet_star_upgrade_config", Int(pet["star"]) + 1);
                    if (star == null || Int(pet["level"]) < Int(star["level_limit"]))
                        return "This pet cannot gain a star yet.";
                    int rare = Int(pet["rare"]), need = Int(star["segment_need_rare_" + rare]);
                    int piece = Int(Protos("pet_piece_config").FirstOrDefault(r => Int(r["pet_id"]) == F("pet_proto_id"))?["id"]), own = Math.Min(need, Count(ch, piece));
                    if (!Pay(ch, (own > 0 ? "(" + piece + "," + own + ")" : "") + "(" + (391000 + rare) + "," + (need - own) + ")(" + (string)star["cost"] + ")"))
                        return "Not enough pieces or gold.";
                    pet["star"] = Int(star["id"]);
                    foreach (var (field, slots, table) in new[] { ("adventure_attrib_", 3, "pet_adventure_attrib_config"), ("adventure_skill_", 2, "pet_adventure_skill_config") })
                    {
                        int slot = Enumerable.Range(1, slots).FirstOrDefault(i => Int(pet[field + i]) == 0);
                        if (Int(star["add_" + field.TrimEnd('_')]) > 0 && slot > 0)
                            pet[field + slot] = Int(Draw(Protos(table).ToList(), "weight_free")["id"]);
                    }
                    return null;
                }
                case "PetAwake":
                {
                    // pet_awaken_setting: the fragments it costs, at its star and level limits
                    var pet = Pet(ch, F("pet_proto_id"));
                    var awaken = Setting("pet_awaken_setting");
                    if (pet == null || Int(pet["awaken"]) != 0 || Int(pet["star"]) < Int(awaken["star_limit"]) || Int(pet["level"]) < Int(awaken["level_limit"]))
                        return "This pet cannot awaken yet.";
                    if (!Pay(ch, "(" + Int(awaken["fragment_item_id"]) + "," + Int(awaken["fragment_cost"]) + ")"))
                        return "Not enough awakening fragments.";
                    pet["awaken"] = 1;
                    return null;
                }
                case "PetReroll":
                {
                    // the treasure hunt trait (type 1) or skill (type 2) in the slot is drawn again by the buy weights, for pet_adventure_setting's reroll price
                    var pet = Pet(ch, F("pet_proto_id"));
                    string field = (F("type") == 1 ? "adventure_attrib_" : "adventure_skill_") + F("slot");
                    if (pet == null || Int(pet[field]) == 0)
                        return "This pet has nothing to reroll there.";
                    if (!Pay(ch, "(2," + Int(Setting("pet_adventure_setting")["reroll_price"]) + ")"))
                        return "Not enough diamonds.";
                    pet[field] = Int(Draw(Protos(F("type") == 1 ? "pet_adventure_attrib_config" : "pet_adventure_skill_config").ToList(), "weight_buy")["id"]);
                    return null;
                }
                case "PetAdventureRefresh":
                {
                    // a free refresh gives each pet_adventure_stage_config stage of the character's level a waiting hunt: the stage's rarity and
                    // success rate, the hours ("(hours,weight)") and loot of pet_adventure_loot_config's row of the level; a paid one (is_diamond)
                    // costs the dailycost_config row of the day's next one (module 1221) and gives one more hunt, of a stage drawn by weight
                    var hunts = ch.List("pet_adventure_info");
                    var loot = Protos("pet_adventure_loot_config").First(r => Int(r["level_min"]) <= Int(ci["level"]) && Int(ci["level"]) <= Int(r["level_max"]));
                    var stages = Protos("pet_adventure_stage_config").Where(r => Int(r["level_min"]) <= Int(ci["level"]) && Int(ci["level"]) <= Int(r["level_max"])).ToList();
                    int paid = F("is_diamond") != 0 ? 1 : 0;
                    string refused = paid == 1 ? PayDailyUses(ch, 1221, "pet_adventure_count", 1, "No more extra hunts today.", "Not enough diamonds.") : null;
                    if (refused != null)
                        return refused;
                    foreach (var stage in paid == 1 ? new List<JsonObject> { Draw(stages, "weight") }
                        : stages.Where(r => !hunts.Any(h => Int(h["adventure_stage"]) == Int(r["id"]) && Int(h["started"]) == 0 && Int(h["is_diamond_refresh"]) == 0)).ToList())
                    {
                        int minutes = int.Parse(Pick((string)loot["time_rate"])) * 60;
                        hunts.Add(new JsonObject
                        {
                            ["id"] = NextId(hunts), ["character_id"] = ch.Id, ["adventure_stage"] = Int(stage["id"]),
                            ["rare"] = Int(stage["rare"]), ["duration"] = minutes, ["refresh_time"] = Now(),
                            ["loot"] = string.Concat(Roll((string)loot["loot_rare_" + Int(stage["rare"])]).Select(l => "(" + l.id + "," + l.num + ")")),
                            ["started"] = 0, ["start_time"] = Now(), ["pet_1"] = 0, ["pet_2"] = 0, ["pet_3"] = 0, ["success_rate"] = Int(stage["base_success_rate"]),
                            ["final_duration"] = minutes, ["loot_additional"] = string.Concat(Roll((string)loot["loot_additional"]).Select(l => "(" + l.id + "," + l.num + ")")),
                            ["is_double"] = 0, ["is_diamond_refresh"] = paid,
                        });
                    }
                    return null;
                }
                case "PetAdventureStart":
                {
                    // the hunt's success rate is reckoned for the pets sent, as the client shows it
                    var hunt = Row(ch, "pet_adventure_info", "id", F("advanture_instance_id"));
                    if (hunt == null || Int(hunt["started"]) != 0)
                        return "This hunt has started.";
                    hunt["success_rate"] = HuntRate(ch, hunt, new[] { F("pet_1"), F("pet_2"), F("pet_3") });
                    return null;
                }
                case "PetAdventureCommit":
                {
                    // before its time, only a quick finish ends a hunt: pet_adventure_setting's price for each hour left (rounded up)
                    var hunt = Row(ch, "pet_adventure_info", "id", F("advanture_instance_id"));
                    if (hunt == null || Int(hunt["started"]) != 1)
                        return "This hunt has not started.";
                    int left = Int(hunt["final_duration"]) * 60 - (int)(DateTime.Parse(Now()) - DateTime.Parse(Text(hunt["start_time"]))).TotalSeconds;
                    int hours = left > 0 ? (left + 3599) / 3600 : 0;
                    if (hours > 0 && F("use_diamond") != 1)
                        return "This hunt has not finished yet.";
                    if (!Pay(ch, "(2," + hours * Int(Setting("pet_adventure_setting")["quiick_finish_price"]) + ")"))
                        return "Not enough diamonds.";
                    // the loot is found at the hunt's success rate (the rate beyond 100 finds the additional loot, source 13), twice over when doubled
                    int rate = Int(hunt["success_rate"]);
                    foreach (var (found, chance, source) in new[] { (Text(hunt["loot"]), Math.Min(rate, 100), 12), (Text(hunt["loot_additional"]), rate - 100, 13) })
                        if (Random.Shared.Next(100) < chance)
                            foreach (Match m in Regex.Matches(found, @"\((\d+),(\d+)\)"))
                            {
                                int id = int.Parse(m.Groups[1].Value), num = int.Parse(m.Groups[2].Value) * (Int(hunt["is_double"]) == 1 ? 2 : 1);
                                Yield(ch, id, num, source);
                            }
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Learns (level 1) each skill the character has not learned whose first level (skill_unlock_config) its level, rebirth and
        /// profession reach: the skill sheet has no button for an unlearned skill, it shows "unlocks at level N" until the server sends it
        /// learned. Called when the character's level changes.
        /// </summary>
        public void LearnUnlocked(Character ch)
        {
            var ci = ch.Row("character_info");
            foreach (var skill in ch.List("skill_info").Select(n => (JsonObject)n).Where(s => Int(s["skill_level"]) == 0))
            {
                var first = Protos("skill_unlock_config").FirstOrDefault(r => Int(r["skill_id"]) == Int(skill["skill_id"]) && Int(r["skill_level"]) == 1);
                if (first != null && Int(ci["level"]) >= Int(first["unlock_level"]) && Int(ci["reborn"]) >= Int(first["reborn"]) && Int(ci["profession"]) >= Int(first["profession"]))
                    skill["skill_level"] = 1;
            }
        }

        /// <summary>
        /// Opens a chest: its loot rolled, then its sub pack's (another chest_config row). From a pet egg, a pet's pieces hatch the
        /// pet itself (pet_piece_config) when the character has none of it yet.
        /// </summary>
        void Open(Character ch, JsonObject chest)
        {
            if (chest == null)
                return;
            foreach (var (id, num) in Roll((string)chest["loot"]))
            {
                var pet = Int(chest["pet_egg"]) == 1 ? Proto("pet_config", Int(Proto("pet_piece_config", id)?["pet_id"])) : null;
                if (pet != null && Pet(ch, Int(pet["id"])) == null)
                    AddPet(ch, pet);
                else
                    Give(ch, id, num);
            }
            Open(ch, Proto("chest_config", Int(chest["sub_pack"])));
        }

        /// <summary>
        /// Rolls a loot string as the client reads one (DataParserHelper.getIdAndNumsFromRollString, rolled): each "(id*min~max@group#weight)"
        /// entry of a group stands for one draw by weight among them; an entry without a group drops when a draw of 0 to 1 falls below its
        /// weight; the count falls between min and max.
        /// </summary>
        static IEnumerable<(int id, int num)> Roll(string loot)
        {
            var entries = Regex.Matches(loot ?? "", @"\((\d+)(?:\*(\d+)(?:~(\d+))?)?(?:@(\d+))?(?:#([\d.]+))?\)").Select((m, i) =>
            {
                int min = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 1;
                return (id: int.Parse(m.Groups[1].Value), min, max: m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : min,
                    group: m.Groups[4].Success ? m.Groups[4].Value : "#" + i, weight: m.Groups[5].Success ? double.Parse(m.Groups[5].Value, CultureInfo.InvariantCulture) : 1);
            });
            foreach (var group in entries.GroupBy(e => e.group).Select(g => g.ToList()))
            {
                var hit = Draw(group, e => e.weight, group.Count > 1 ? group.Sum(e => e.weight) : 1);
                if (hit.id != 0)
                    yield return (hit.id, Random.Shared.Next(hit.min, hit.max + 1));
            }
        }

        /// <summary>One of the items drawn by weight out of the total; default when the draw falls past them all.</summary>
        static T Draw<T>(IList<T> items, Func<T, double> weight, double total)
        {
            double draw = Random.Shared.NextDouble() * total;
            return items.FirstOrDefault(item => (draw -= weight(item)) < 0);
        }

        /// <summary>One of the items drawn by weight out of their whole weight.</summary>
        static T Draw<T>(IList<T> items, Func<T, double> weight) => Draw(items, weight, items.Sum(weight));

        /// <summary>A table row drawn by the weight field of the rows.</summary>
        static JsonObject Draw(IList<JsonObject> rows, string weight) => Draw(rows, r => Int(r[weight]));

        /// <summary>A key of a "(key,weight),(key,weight)" roll, drawn by weight.</summary>
        static string Pick(string roll)
        {
            var keys = Regex.Matches(roll ?? "", @"\(([^,()]+),([\d.]+)\)").Select(m => (key: m.Groups[1].Value, weight: double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture))).ToList();
            return Draw(keys, k => k.weight, keys.Sum(k => k.weight)).key;
        }

        /// <summary>Adds the pet (a pet_config row) at level 1 and one star, its first treasure hunt trait and skill drawn by the free weights.</summary>
        void AddPet(Character ch, JsonObject pet)
        {
            var pets = ch.List("pet_info");
            pets.Add(new JsonObject
            {
                ["id"] = NextId(pets), ["character_id"] = ch.Id, ["pet_id"] = Int(pet["id"]),
                ["rare"] = Int(pet["rare"]), ["race"] = Int(pet["race"]), ["awaken"] = 0, ["exp"] = 0, ["level"] = 1, ["status"] = 1, ["slot"] = 0, ["adventure"] = 0,
                ["adventure_attrib_1"] = Int(Draw(Protos("pet_adventure_attrib_config").ToList(), "weight_free")["id"]), ["adventure_attrib_2"] = 0, ["adventure_attrib_3"] = 0,
                ["adventure_skill_1"] = Int(Draw(Protos("pet_adventure_skill_config").ToList(), "weight_free")["id"]), ["adventure_skill_2"] = 0,
                ["friend_id"] = 0, ["attribute"] = "", ["gold_effect_rate"] = 0, ["name"] = (string)pet["name"], ["star"] = 1,
            });
        }

        /// <summary>
        /// A hunt's success rate for the pets sent (pet_config ids, own and not hunting), as UIFeaturePet.GetPetAdventureEffect reckons it: the
        /// stage's base_success_rate, plus each pet's trait that meets a trait of the stage's monsters not met yet, plus each of its skills that
        /// fits the stage's map (types 1-7), a teammate's race (8-14), a monster's race (15-21) or the treasure (26, a share of treasure_rate);
        /// in percent of the stage's treasure_rate, up to 100, and the part past 100 (up to 100 more) the chance of the additional loot.
        /// </summary>
        int HuntRate(Character ch, JsonObject hunt, int[] petIds)
        {
            var stage = Proto("pet_adventure_stage_config", Int(hunt["adventure_stage"]));
            var monsters = Text(stage["monster_id"]).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(id => Proto("monster_config", int.Parse(id))).Where(m => m != null).ToList();
            var traits = monsters.SelectMany(m => Text(m["pet_adventure_attrib"]).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse)).ToList();
            var pets = petIds.Where(id => id > 0).Select(id => Pet(ch, id)).Where(p => p != null && Int(p["adventure"]) == 0).ToList();
            int score = Int(stage["base_success_rate"]), treasure = Int(stage["treasure_rate"]);
            foreach (var pet in pets)
            {
                foreach (var trait in Enumerable.Range(1, 3).Select(i => Proto("pet_adventure_attrib_config", Int(pet["adventure_attrib_" + i]))).Where(a => a != null))
                    if (traits.Remove(Int(trait["type"])))
                        score += Int(trait["value"]);
                foreach (var skill in Enumerable.Range(1, 2).Select(i => Proto("pet_adventure_skill_config", Int(pet["adventure_skill_" + i]))).Where(k => k != null))
                {
                    int type = Int(skill["type"]);
                    if (type is > 0 and <= 7 && type == Int(stage["stage_map"]) || type is > 7 and <= 14 && pets.Any(o => o != pet && Int(o["race"]) == type - 7)
                        || type is > 14 and <= 21 && monsters.Any(m => Int(m["race"]) == type - 14))
                        score += Int(skill["value"]);
                    else if (type == 26)
                        score += Int(skill["value"]) * treasure / 100;
                }
            }
            float rate = score * 100f / treasure;
            return Math.Clamp((int)MathF.Ceiling(rate), 0, 100) + Math.Clamp((int)MathF.Ceiling(rate - 100f), 0, 100);
        }

        /// <summary>The character's own pet of the pet_config id (not a friend's lent one).</summary>
        static JsonObject Pet(Character ch, int petId) => Rows(ch, "pet_info", "pet_id", petId).FirstOrDefault(r => Int(r["friend_id"]) == 0);

        /// <summary>A *_setting table (one object).</summary>
        JsonObject Setting(string name) => _prototype.GetValueOrDefault(name) as JsonObject ?? new JsonObject();

        IEnumerable<JsonObject> Protos(string table) =>
            _prototype.TryGetValue(table, out var rows) && rows is JsonArray a ? a.Select(n => (JsonObject)n) : Enumerable.Empty<JsonObject>();

        JsonObject Proto(string table, int id) => Protos(table).FirstOrDefault(r => Int(r["id"]) == id);

        static IEnumerable<JsonObject> Rows(Character ch, string table, string field, int value) =>
            ch.List(table).Select(n => (JsonObject)n).Where(r => Int(r[field]) == value).ToList();

        static JsonObject Row(Character ch, string table, string field, int value) => Rows(ch, table, field, value).FirstOrDefault();

        static JsonObject Slot(Character ch, int part) => Row(ch, "equipslot_info", "equip_type", part);

        /// <summary>How many of the item (by its prototype id) the bag holds.</summary>
        static int Count(Character ch, int itemId) => Rows(ch, "item_info", "item_id", itemId).Where(r => Int(r["part"]) == 0).Sum(r => Int(r["amount"]));

        /// <summary>Takes the items from the bag (an emptied stack's row goes); false (and nothing taken) when it holds fewer.</summary>
        static bool Take(Character ch, int itemId, int amount)
        {
            if (amount <= 0 || Count(ch, itemId) < amount)
                return false;
            foreach (var row in Rows(ch, "item_info", "item_id", itemId).Where(r => Int(r["part"]) == 0))
            {
                int take = Math.Min(amount, Int(row["amount"]));
                row["amount"] = Int(row["amount"]) - take;
                amount -= take;
                // an emptied stack is gone from the bag
                if (Int(row["amount"]) == 0)
                    ch.List("item_info").Remove(row);
            }
            return true;
        }

        /// <summary>The id of a new row of the table: one past its highest.</summary>
        static int NextId(JsonArray rows) => rows.Select(r => Int(r["id"])).DefaultIfEmpty(0).Max() + 1;

        /// <summary>How many a day dailyrefresh_config allows of the module, for the character's vip or not; 0 without a row.</summary>
        int DailyLimit(Character ch, int module) =>
            Int(Protos("dailyrefresh_config").FirstOrDefault(r => Int(r["module"]) == module && Int(r["is_vip"]) == Int(ch.Row("character_info")["is_vip"]))?["num"]);

        /// <summary>Gives the items and lists them in the temp bag, which the client shows as what the request yielded (source: ENUM_INCOME_SOURCE).</summary>
        void Yield(Character ch, int itemId, int amount, int source)
        {
            if (amount <= 0)
                return;
            Give(ch, itemId, amount);
            var bag = ch.List("temp_bag_info");
            bag.Add(new JsonObject { ["id"] = bag.Count + 1, ["character_id"] = ch.Id, ["item_id"] = itemId, ["amount"] = amount, ["source"] = source });
        }

        /// <summary>Adds a currency (ids 1 to 6) or items: onto the bag's stack of the item when it piles, else as a new row.</summary>
        void Give(Character ch, int itemId, int amount)
        {
            var ci = ch.Row("character_info");
            if (itemId > 0 && itemId < CurrencyFields.Length)
            {
                ci[CurrencyFields[itemId]] = Int(ci[CurrencyFields[itemId]]) + amount;
                return;
            }
            var proto = Proto("item_config", itemId);
            var stack = Int(proto?["pile"]) > 1 ? Rows(ch, "item_info", "item_id", itemId).FirstOrDefault(r => Int(r["part"]) == 0) : null;
            if (stack != null)
            {
                stack["amount"] = Int(stack["amount"]) + amount;
                return;
            }
            var items = ch.List("item_info");
            items.Add(new JsonObject
            {
                ["id"] = NextId(items), ["item_id"] = itemId, ["character_id"] = ch.Id,
                ["item_arg"] = "", ["amount"] = amount, ["bag"] = Int(proto?["item_type"]), ["part"] = 0,
            });
        }

        /// <summary>Pays a cost string of currencies and items (an id named twice pays both); false (and nothing paid) when one falls short.</summary>
        bool Pay(Character ch, string cost)
        {
            var ci = ch.Row("character_info");
            var parts = Regex.Matches(cost ?? "", @"\((\d+),(\d+)\)").GroupBy(m => int.Parse(m.Groups[1].Value))
                .Select(g => (id: g.Key, num: g.Sum(m => int.Parse(m.Groups[2].Value)))).ToList();
            foreach (var (id, num) in parts)
                if (id < CurrencyFields.Length ? Int(ci[CurrencyFields[id]]) < num : Count(ch, id) < num)
                    return false;
            foreach (var (id, num) in parts)
            {
                if (id < CurrencyFields.Length)
                    ci[CurrencyFields[id]] = Int(ci[CurrencyFields[id]]) - num;
                else
                    Take(ch, id, num);
            }
            return true;
        }

        /// <summary>Empties a jewel slot of the equipment slot, the jewel going back to the bag.</summary>
        void Unset(Character ch, JsonObject slot, string field)
        {
            if (Int(slot[field]) > 0)
                Give(ch, Int(slot[field]), 1);
            slot[field] = 0;
        }
    }
}
