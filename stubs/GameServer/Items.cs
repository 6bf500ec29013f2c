// Stand-in for the game's server: what the bag, equipment, jewel and melting requests change in a character's records.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace GameServer
{
    partial class Store
    {
        /// <summary>The character_info field of each currency id of the cost strings ("(1,500)(300001,2)": 500 gold, 2 of item 300001).</summary>
        static readonly string[] CurrencyFields = { null, "gold", "diamond", "melting_money", "spread_money", "friend_money", "arena_money" };

        /// <summary>
        /// Applies an item request to the character's records (bag, equipment slots, jewels, melting shop); the
        /// reason it is refused, or null. Other protocols change nothing here.
        /// </summary>
        public string Items(Character ch, string protocol, Dictionary<string, string> f)
        {
            int F(string name) => int.TryParse(f.GetValueOrDefault(name), out int v) ? v : 0;
            int career = Int(ch.Row("character_info")["career"]);
            switch (protocol)
            {
                case "GMAddItem":
                    Give(ch, F("id"), F("num"));
                    return null;
                case "UseItem":
                {
                    if (!Take(ch, F("id"), F("num")))
                        return "You do not have this item.";
                    var chest = Proto("chest_config", F("id"));
                    // each loot entry "(item*min~max#weight)" gives its least count
                    if (chest != null)
                        foreach (Match m in Regex.Matches((string)chest["loot"], @"\((\d+)\*(\d+)"))
                            Give(ch, int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value) * F("num"));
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
                    var setting = _prototype.GetValueOrDefault("package_setting") as JsonObject ?? new JsonObject();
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
                    var slot = Slot(ch, F("part"));
                    for (int level = Int(slot["level"]) + 1; level <= F("level"); level++)
                    {
                        var row = Protos("equipslot_levelup_config").FirstOrDefault(r => Int(r["level"]) == level && Int(r["career"]) == career);
                        if (row == null || !Pay(ch, (string)row["levelup_cost"]))
                            return "Not enough gold.";
                        slot["level"] = level;
                    }
                    return null;
                }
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
                    var ci = ch.Row("character_info");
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
                    // type 1 rolls new goods: the character's career's equipment of the next part, priced at its melting value
                    if (F("type") != 1)
                        return null;
                    var goods = ch.List("meltingshop_info");
                    int part = goods.Count == 0 ? 1 : Int(Proto("equip_config", Int(goods[0]["item_proto_id"]))?["part"]) % 7 + 1;
                    var equip = Protos("equip_config").FirstOrDefault(r => Int(r["career"]) == career && Int(r["part"]) == part && Proto("item_config", Int(r["id"])) != null);
                    goods.Clear();
                    if (equip != null)
                    {
                        int rare = Int(Proto("item_config", Int(equip["id"]))["rare"]);
                        goods.Add(new JsonObject
                        {
                            ["id"] = 1, ["character_id"] = ch.Id, ["item_proto_id"] = Int(equip["id"]), ["item_attrib"] = "",
                            ["price"] = Int(Proto("melting_result_config", rare)?["melting_value"]), ["slot"] = 1,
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
                    runes.Add(new JsonObject { ["id"] = runes.Select(r => Int(r["id"])).DefaultIfEmpty(0).Max() + 1, ["character_id"] = ch.Id, ["rune_id"] = Int(reel["rune_id"]) });
                    return null;
                }
            }
            return null;
        }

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
                ["id"] = items.Select(r => Int(r["id"])).DefaultIfEmpty(0).Max() + 1, ["item_id"] = itemId, ["character_id"] = ch.Id,
                ["item_arg"] = "", ["amount"] = amount, ["bag"] = Int(proto?["item_type"]), ["part"] = 0,
            });
        }

        /// <summary>Pays a cost string of currencies and items; false (and nothing paid) when one falls short.</summary>
        bool Pay(Character ch, string cost)
        {
            var ci = ch.Row("character_info");
            var parts = Regex.Matches(cost ?? "", @"\((\d+),(\d+)\)").Select(m => (id: int.Parse(m.Groups[1].Value), num: int.Parse(m.Groups[2].Value))).ToList();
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
