// Stand-in for the game's server: what the mail, gift code, market and cash shop requests change in a character's records.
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
        /// <summary>Applies the request to the character's records; the reason it is refused, or null. Other protocols change nothing here.</summary>
        public string Shop(Character ch, string protocol, Dictionary<string, string> f)
        {
            int F(string name) => int.TryParse(f.GetValueOrDefault(name), out int v) ? v : 0;
            var ci = ch.Row("character_info");
            var daily = ch.Row("character_daily_info");
            var buy = ch.Row("character_daily_buy_info");
            var statistic = ch.Row("character_statistic_info");
            var shop = (JsonObject)_prototype["shop_setting"];
            int vip = Int(ci["is_vip"]);
            switch (protocol)
            {
                case "OpenEmail":
                {
                    // mail_id 0 receives every mail; each opened mail pays its own attachment ("(2,50)": 50 diamonds) and goes
                    var mails = ch.List("mail_info").Select(n => (JsonObject)n).Where(m => F("mail_id") == 0 || Int(m["id"]) == F("mail_id")).ToList();
                    if (mails.Count == 0)
                        return "This mail has been received.";
                    foreach (var mail in mails)
                    {
                        foreach (var (id, num) in Pairs((string)mail["attachment"]))
                            Give(ch, id, num);
                        ch.List("mail_info").Remove(mail);
                    }
                    return null;
                }
                case "GiftCodeExchange":
                {
                    // the gift_config row of the code pays its gold, diamonds and items, once a character
                    var gift = Protos("gift_config").FirstOrDefault(r => r["code"] is JsonNode code && (string)code == f.GetValueOrDefault("gift_code"));
                    if (gift == null)
                        return "This gift code is not valid.";
                    if (!ch.Records.TryGetValue("gift_code_info", out var used))
                        ch.Records["gift_code_info"] = used = new JsonArray();
                    if (used.Any(r => Int(r["gift_id"]) == Int(gift["id"])))
                        return "This gift code has been used.";
                    used.Add(new JsonObject { ["character_id"] = ch.Id, ["gift_id"] = Int(gift["id"]), ["use_time"] = Now() });
                    Yield(ch, 1, Int(gift["gold"]), 20);
                    Yield(ch, 2, Int(gift["diamond"]), 20);
                    foreach (var (id, num) in Pairs((string)gift["items"]))
                        Yield(ch, id, num, 20);
                    return null;
                }
                case "ShareGame":
                {
                    // the day's shares (spread_money_count) go up to dailyrefresh_config's module 1020 row; each pays spread_setting's sharepoint
                    if (Int(daily["spread_money_count"]) >= DailyLimit(ch, 1020))
                        return "No more shares today.";
                    daily["spread_money_count"] = Int(daily["spread_money_count"]) + 1;
                    statistic["game_share_count"] = Int(statistic["game_share_count"]) + 1;
                    Give(ch, 4, Int(_prototype["spread_setting"]["sharepoint"]));
                    return null;
                }
                case "MarketRefresh":
                {
                    // use_gold 0 (the market opened) keeps the goods; a bought refresh costs the dailycost_config row of the day's next one
                    if (F("use_gold") != 1)
                        return null;
                    string refused = PayDailyUses(ch, 1217, "market_count", 1, "No refreshes left today.", "Not enough gold.");
                    if (refused == null)
                        RollMarket(ch);
                    return refused;
                }
                case "MarketBuy":
                {
                    var goods = Row(ch, "market_info", "slot", F("slot"));
                    if (goods == null || Int(goods["sold"]) == 1)
                        return "This item is sold out.";
                    if (!Pay(ch, "(" + Int(goods["price_type"]) + "," + Int(goods["price"]) + ")"))
                        return "Not enough money.";
                    goods["sold"] = 1;
                    Give(ch, Int(goods["item_id"]), Int(goods["item_num"]));
                    statistic["market_chest_count"] = Int(statistic["market_chest_count"]) + 1;
                    return null;
                }
                case "MarketChestOpen":
                {
                    // chest_max purchases fill the lucky chest; it pays a roll of award_by_level_config's market_chest at the character's level
                    int max = Int(_prototype["market_setting"]["chest_max"]);
                    if (Int(statistic["market_chest_count"]) < max)
                        return "The lucky chest is not full yet.";
                    statistic["market_chest_count"] = Int(statistic["market_chest_count"]) - max;
                    var award = Protos("award_by_level_config").FirstOrDefault(r => Int(r["minlevel"]) <= Int(ci["level"]) && Int(ci["level"]) <= Int(r["maxlevel"]));
                    Roll(ch, (string)award?["market_chest"], 27);
                    return null;
                }
                case "ShopGoldExchange":
                {
                    // UIBinderRMBShop.InitGold: up to 20 bought a day without VIP; the day's free ones (dailyrefresh_config module 1035) first
                    int times = F("times"), bought = Int(buy["daily_gold_exchange"]);
                    if (times < 1 || vip == 0 && bought + times > 20)
                        return "No exchanges left today.";
                    if (F("use_diamond") == 0)
                    {
                        if (times != 1 || Int(daily["daily_gold_exchange"]) >= DailyLimit(ch, 1035))
                            return "No free exchange left today.";
                        daily["daily_gold_exchange"] = Int(daily["daily_gold_exchange"]) + 1;
                    }
                    else
                    {
                        // UIFeatureShop.GetCost: the n-th bought today costs the n-th dailycost_config row, past the rows the last; a -1 row repeats
                        var rows = DailyCosts(ch, 1235);
                        int cost = 0;
                        for (int i = 0, fixedCount = 0; i < times; i++)
                        {
                            int at = bought + i - fixedCount;
                            var row = rows[Math.Min(at, rows.Count - 1)];
                            cost += Pairs((string)row["cost"]).Sum(p => p.num);
                            if (at < rows.Count && Int(row["times"]) == -1)
                                fixedCount++;
                        }
                        if (!Pay(ch, "(2," + cost + ")"))
                            return "Not enough diamonds.";
                        buy["daily_gold_exchange"] = bought + times;
                    }
                    // each exchange pays (gold_exchange_base_time + the exchanges made so far) times the stage's gold
                    int gold = (Int(shop["gold_exchange_base_time"]) + Int(statistic["gold_exchange_count"])) * Int(Proto("stage_config", Int(ci["stage"]))?["gold"]);
                    Give(ch, 1, gold * times);
                    statistic["gold_exchange_count"] = Int(statistic["gold_exchange_count"]) + times;
                    return null;
                }
                case "ShopOpenChest":
                {
                    // chest modules 1031/1032 (friend coins, one/ten) and 1033/1034 (diamonds), priced as UIBinderRMBShop.InitTeasure shows
                    int k = F("chest_module") - 1031;
                    if (k < 0 || k > 3)
                        return "This chest is not sold.";
                    string count = new[] { "gold_chest_one_count", "gold_chest_ten_count", "diamond_chest_one_count", "diamond_chest_ten_count" }[k];
                    var rows = DailyCosts(ch, k == 3 ? 1233 : 1231 + k);
                    int bought = Int(buy[k == 3 ? "diamond_chest_one_count" : count]);
                    bool unlimited = rows.Count > 0 && Int(rows[^1]["times"]) == -1;
                    if (k == 2 && Int(daily[count]) < DailyLimit(ch, 1033))
                        daily[count] = Int(daily[count]) + 1;
                    else if (!unlimited && bought + (k == 3 ? 10 : 1) > rows.Count)
                        return "This chest is sold out today.";
                    else if (!Pay(ch, k == 3 ? "(2," + Text(shop["diamond_cost_ten"]) + ")" : Cost(rows[Math.Min(bought, rows.Count - 1)])))
                        return k < 2 ? "Not enough friend coins." : "Not enough diamonds.";
                    else
                        buy[count] = Int(buy[count]) + 1;
                    // the chest (shop_setting's lottery) rolls its loot; a ten-chest, one with a sub pack, adds nine rolls of the sub pack
                    var chest = Proto("chest_config", Int(shop[new[] { "gold_lottery_one", "gold_lottery_ten", "diamond_lottery_one", "diamond_lottery_ten" }[k]]));
                    int source = Int(chest["pet_egg"]) == 1 ? 80 : 81;
                    Roll(ch, (string)chest["loot"], source);
                    for (int i = 0; i < 9 && Int(chest["sub_pack"]) > 0; i++)
                        Roll(ch, (string)Proto("chest_config", Int(chest["sub_pack"]))["loot"], source);
                    return null;
                }
                case "ShopBuyDress":
                {
                    var dress = Proto("spread_shop_config", F("spread_shop_id"));
                    if (dress == null)
                        return "This dress is not sold.";
                    if (Rows(ch, "item_info", "item_id", Int(dress["itemid"])).Any())
                        return "You have this dress.";
                    if (!Pay(ch, "(4," + Int(dress["price"]) + ")"))
                        return "Not enough spread coins.";
                    Give(ch, Int(dress["itemid"]), 1);
                    return null;
                }
            }
            return null;
        }

        /// <summary>The (id, num) pairs of an attachment or cost: "(2,50)(300001,5)", or a dailycost_config "2*50".</summary>
        static IEnumerable<(int id, int num)> Pairs(string text) =>
            Regex.Matches(text ?? "", @"(\d+)[,*](\d+)").Select(m => (int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value))).ToList();

        /// <summary>A dailycost_config row's cost as Pay takes it.</summary>
        static string Cost(JsonObject row) => string.Concat(Pairs((string)row["cost"]).Select(p => "(" + p.id + "," + p.num + ")"));

        /// <summary>The dailycost_config rows of the module for the character's VIP flag, in the table's order (UIFeatureShop.getlist_shop).</summary>
        List<JsonObject> DailyCosts(Character ch, int module) =>
            Protos("dailycost_config").Where(r => Int(r["module"]) == module && Int(r["is_vip"]) == Int(ch.Row("character_info")["is_vip"])).ToList();

        /// <summary>The module's dailycost_config row of the day's times-th use, else its row for any further one (times -1); null when none is left.</summary>
        JsonObject DailyCost(Character ch, int module, int times)
        {
            var rows = DailyCosts(ch, module);
            return rows.FirstOrDefault(r => Int(r["times"]) == times) ?? rows.FirstOrDefault(r => Int(r["times"]) == -1);
        }

        /// <summary>
        /// Charges the day's next num uses of the module, each at its dailycost_config row, and counts them in character_daily_buy_info's
        /// field; the refusal (none left, or the cost short), with nothing changed, or null.
        /// </summary>
        string PayDailyUses(Character ch, int module, string field, int num, string noneLeft, string costShort)
        {
            var buy = ch.Row("character_daily_buy_info");
            var rows = Enumerable.Range(Int(buy[field]) + 1, Math.Max(0, num)).Select(n => DailyCost(ch, module, n)).ToList();
            if (rows.Count == 0 || rows.Contains(null))
                return noneLeft;
            if (!Pay(ch, string.Concat(rows.Select(Cost))))
                return costShort;
            Add(buy, field, rows.Count);
            return null;
        }

        /// <summary>Yields one entry of a loot "(item*min~max#weight),(item*num#weight)", picked by weight, its count between min and max.</summary>
        void Roll(Character ch, string loot, int source)
        {
            var entries = Regex.Matches(loot ?? "", @"\((\d+)\*(\d+)(?:~(\d+))?#(\d+)\)").ToList();
            if (entries.Count == 0)
                return;
            var m = Draw(entries, e => int.Parse(e.Groups[4].Value));
            int min = int.Parse(m.Groups[2].Value);
            Yield(ch, int.Parse(m.Groups[1].Value), Random.Shared.Next(min, (m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : min) + 1), source);
        }

        /// <summary>
        /// New goods in every market slot: a market_config row of the character's career (type 1 any, else career + 1) and
        /// battle power, picked by weight; its price type and discount rolled by the row's rolls ("(value,chance)"), the
        /// price the type's base price (gold, diamond, friend_money) times the discount.
        /// </summary>
        void RollMarket(Character ch)
        {
            var ci = ch.Row("character_info");
            var rows = Protos("market_config").Where(r => (Int(r["type"]) == 1 || Int(r["type"]) == Int(ci["career"]) + 1)
                && Int(r["battle_power_min"]) <= Int(ci["battle_power"]) && Int(ci["battle_power"]) <= Int(r["battle_power_max"])).ToList();
            List<(double value, double chance)> Rolls(JsonNode roll) => Regex.Matches((string)roll, @"\(([\d.]+),([\d.]+)\)")
                .Select(m => (double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture))).ToList();
            foreach (var slot in ch.List("market_info").Select(n => (JsonObject)n))
            {
                var row = Draw(rows, "weight");
                int type = (int)Draw(Rolls(row["price_type_roll"]), r => r.chance).value;
                double discount = Draw(Rolls(row["discount_roll"]), r => r.chance).value;
                slot["item_id"] = Int(row["item_id"]);
                slot["item_num"] = Int(row["num"]);
                slot["market_id"] = Int(row["id"]);
                slot["price_type"] = type;
                slot["price"] = (int)Math.Round(Int(row[CurrencyFields[type]]) * discount);
                slot["discount"] = discount;
                slot["sold"] = 0;
                slot["refresh_time"] = Now();
            }
        }
    }
}
