// Stand-in for the game's server: what the friend and guild requests change in a character's records.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace GameServer
{
    partial class Store
    {
        /// <summary>The world's guild tables (world.json) a guild request may change: the character's own copy from its first guild request on.</summary>
        static readonly string[] GuildTables = { "guild_info", "guild_daily_info", "guild_member_info", "guild_tech_info", "guild_request_info", "guild_donate_info", "guild_pray_daily_log_info" };

        /// <summary>Applies the request to the character's records; the reason it is refused, or null. Other protocols change nothing here.</summary>
        public string Social(Character ch, string protocol, Dictionary<string, string> f)
        {
            int F(string name) => int.TryParse(f.GetValueOrDefault(name), out int v) ? v : 0;
            double Setting(string table, string field) => (double?)(_prototype.GetValueOrDefault(table) as JsonObject)?[field] ?? 0;
            var ci = ch.Row("character_info");
            var daily = ch.Row("character_daily_info");
            var now = DateTime.Parse(Now());
            // whether the time falls in today, which starts at 05:00 as the client counts gifts, buffs and prayers
            bool Today(JsonNode time) => Text(time) != "" && DateTime.Parse(Text(time)) >= now.Date.AddHours(5);
            // a vip's gifts count friend_setting's vip_gift_rate times
            double rate = Int(ci["is_vip"]) == 1 ? Setting("friend_setting", "vip_gift_rate") : 1;
            string kind = F("gift_type") == 2 ? "diamond" : "normal";
            if (protocol.StartsWith("Guild"))
                foreach (string table in GuildTables.Where(t => !ch.Records.ContainsKey(t)))
                    ch.Records[table] = (JsonArray)Resolve(ch, table);
            int guildId = Int(ci["guild_id"]);
            var guild = Row(ch, "guild_info", "id", guildId);
            var member = Rows(ch, "guild_member_info", "character_id", ch.Id).FirstOrDefault(m => Int(m["guild_id"]) == guildId);
            // the whole effect value of the guild's tech of the effect (ENUM_GUILD_TECH), as the client counts it; 0 without one
            int Tech(int effect) => Rows(ch, "guild_tech_info", "guild_id", guildId)
                .SelectMany(t => Protos("guild_tech_config").Where(c => Int(c["skill_id"]) == Int(t["skill_id"]) && Int(c["skill_level"]) == Int(t["skill_level"]) && Int(c["module_effect"]) == effect))
                .Select(c => (int)(double)c["module_effect_value"]).LastOrDefault();
            // the character becomes a member of the guild at the place (1 member, 5 deputy, 10 leader)
            void Join(JsonObject to, int place)
            {
                ci["guild_id"] = Int(to["id"]);
                ci["guild_name"] = (string)to["name"];
                Add(to, "member_num", 1);
                var members = ch.List("guild_member_info");
                members.Add(new JsonObject
                {
                    ["id"] = NextId(members), ["guild_id"] = Int(to["id"]), ["character_id"] = ch.Id, ["place"] = place, ["money"] = 0, ["activity"] = 0,
                    ["enter_time"] = Now(), ["leave_time"] = "", ["contribution_total"] = 0, ["contribution_money"] = 0, ["is_vip"] = Int(ci["is_vip"]),
                    ["reborn"] = Int(ci["reborn"]), ["battle_power"] = Int(ci["battle_power"]), ["raw_level"] = Int(ci["raw_level"]), ["name"] = (string)ci["name"],
                    ["avatar"] = (string)ci["avatar"], ["career"] = Int(ci["career"]), ["last_online"] = Now(),
                });
            }
            switch (protocol)
            {
                case "FriendSearch":
                {
                    // no text: count recommended players (search_type 1) from start (1-based, round the list); a text: the players
                    // whose id or name (in any case) it is (search_type 2)
                    string text = f.GetValueOrDefault("search_info", "");
                    var others = ((JsonArray)Resolve(ch, "dict_character_info")).Select(n => (JsonObject)n).Where(c => Int(c["id"]) != ch.Id).ToList();
                    var found = text == ""
                        ? others.Skip(Math.Max(0, F("start") - 1) % Math.Max(1, others.Count)).Concat(others).Take(Math.Min(F("count"), others.Count))
                        : others.Where(c => Text(c["id"]) == text || string.Equals((string)c["name"], text, StringComparison.OrdinalIgnoreCase));
                    ch.Records["dict_search_result_info"] = new JsonArray(found.Select(c => (JsonNode)new JsonObject { ["id"] = Int(c["id"]), ["name"] = (string)c["name"], ["search_type"] = text == "" ? 1 : 2 }).ToArray());
                    return null;
                }
                case "FriendSendGift":
                {
                    // a hello (gift_type 1) or a diamond gift (2, for friend_gift_setting's diamond_price): once a day to a friend, as
                    // many a day as dailyrefresh_config 1004/1005 allows; the sender earns the gift's friend coins and friendship
                    var friend = Rows(ch, "friends_info", "target_character_id", F("friend_id")).FirstOrDefault(r => Int(r["relationship"]) == 2);
                    if (friend == null || Today(friend["send_" + kind + "_gift_time"]) || Int(daily[kind + "_gift_send_count"]) >= DailyLimit(ch, 1003 + F("gift_type")))
                        return "No more gifts of this kind today.";
                    if (kind == "diamond" && !Pay(ch, "(2," + Setting("friend_gift_setting", "diamond_price") + ")"))
                        return "Not enough diamonds.";
                    friend["send_" + kind + "_gift_time"] = Now();
                    Add(friend, "relationship_point", (int)(Setting("friend_gift_setting", kind + "_gift_relationship_point") * rate));
                    Add(ci, "friend_money", (int)(Setting("friend_gift_setting", kind + "_gift_friend_money") * rate));
                    Add(daily, kind + "_gift_send_count", 1);
                    Add(daily, "task_send_gift_count", 1);
                    return null;
                }
                case "FriendReceiveGift":
                {
                    // a friend's gift not taken yet, as many a day as dailyrefresh_config 1006/1007 allows: the gift's friend coins
                    var gift = ch.List("friends_gift_log_info").Select(n => (JsonObject)n)
                        .FirstOrDefault(r => Int(r["my_character_id"]) == F("friend_id") && Int(r["type"]) == F("gift_type") && Int(r["taken"]) == 0);
                    if (gift == null || Int(daily[kind + "_gift_receive_count"]) >= DailyLimit(ch, 1005 + F("gift_type")))
                        return "No gift to take today.";
                    gift["taken"] = 1;
                    gift["receive_time"] = Now();
                    Add(daily, kind + "_gift_receive_count", 1);
                    Add(ci, "friend_money", (int)(Setting("friend_gift_setting", kind + "_gift_friend_money") * rate));
                    return null;
                }
                case "FriendPetToSlot":
                {
                    // the friend's pet chosen (its id among the friends' pets) helps in place of the one lent before
                    var pet = ((JsonArray)Resolve(ch, "dict_pet_info")).Select(n => (JsonObject)n).FirstOrDefault(p => Int(p["id"]) == F("pet_uid"))?.DeepClone().AsObject();
                    if (pet == null)
                        return "This pet cannot help.";
                    var pets = ch.List("pet_info");
                    foreach (var lent in pets.Where(p => Int(p["friend_id"]) != 0).ToList())
                        pets.Remove(lent);
                    pet["friend_id"] = Int(pet["character_id"]);
                    pet["character_id"] = ch.Id;
                    pet["id"] = NextId(pets);
                    pet["slot"] = 0;
                    pets.Add(pet);
                    return null;
                }
                case "FriendReceiveBuff":
                {
                    // once a day a friend's friendship buff: friend_setting's normal one from relationship_point_lv1, its diamond one
                    // from lv2; it lasts the buff's last_time (seconds)
                    var friend = Rows(ch, "friends_info", "target_character_id", F("friend_id")).FirstOrDefault(r => Int(r["relationship"]) == 2);
                    int point = Int(friend?["relationship_point"]);
                    var buff = Proto("buff_config", (int)Setting("friend_setting", point >= Setting("friend_setting", "relationship_point_lv2") ? "diamond_increase_buff_id" : "normal_increase_buff_id"));
                    if (friend == null || point < Setting("friend_setting", "relationship_point_lv1") || buff == null || Today(friend["buff_time"]))
                        return "No friendship buff to take today.";
                    friend["buff_time"] = Now();
                    var buffs = ch.List("buff_info");
                    buffs.Add(new JsonObject
                    {
                        ["id"] = NextId(buffs), ["character_id"] = ch.Id, ["buff_id"] = Int(buff["id"]), ["start_time"] = Now(), ["arg"] = "",
                        ["end_time"] = now.AddSeconds(Int(buff["last_time"])).ToString("yyyy-MM-dd HH:mm:ss"),
                    });
                    return null;
                }
                case "FriendReceiveAssistIncome":
                {
                    // the friends' help not taken yet (friends_help_info_id 0: all of it): friend_setting's friend coins for a help
                    // (income_type 1) or a super help (2)
                    var helps = ch.List("friends_help_info").Select(n => (JsonObject)n)
                        .Where(r => Int(r["status"]) != 1 && (F("friends_help_info_id") == 0 || Int(r["id"]) == F("friends_help_info_id"))).ToList();
                    if (helps.Count == 0)
                        return "No help income to take.";
                    foreach (var help in helps)
                    {
                        help["status"] = 1;
                        Add(ci, "friend_money", (int)Setting("friend_setting", Int(help["income_type"]) == 2 ? "friend_super_help_income" : "friend_help_income"));
                    }
                    return null;
                }
                case "GuildCreate":
                {
                    // a new guild (guild_level_config's level 1) led by the character, for guild_setting's create_guild_money diamonds
                    string name = f.GetValueOrDefault("name", "");
                    if (guildId != 0)
                        return "You are in a guild already.";
                    if (name == "" || ch.List("guild_info").Any(g => string.Equals((string)g["name"], name, StringComparison.OrdinalIgnoreCase)))
                        return "This guild name is taken.";
                    if (!Pay(ch, "(2," + Setting("guild_setting", "create_guild_money") + ")"))
                        return "Not enough diamonds.";
                    var guilds = ch.List("guild_info");
                    var level = Proto("guild_level_config", 1);
                    var created = new JsonObject
                    {
                        ["id"] = NextId(guilds), ["name"] = name, ["icon"] = f.GetValueOrDefault("icon", ""), ["notice"] = "", ["level"] = 1, ["money"] = 0,
                        ["leader"] = ch.Id, ["leader_name"] = (string)ci["name"], ["member_num"] = 0, ["member_max"] = Int(level?["member_max"]),
                        ["epic_member_max"] = Int(level?["epic_member_max"]), ["activity"] = 0, ["activity_update_time"] = Now(),
                    };
                    guilds.Add(created);
                    ch.List("guild_daily_info").Add(new JsonObject { ["id"] = Int(created["id"]), ["activity"] = 0, ["last_refersh_time"] = Now(), ["pray_progress"] = 0 });
                    Join(created, 10);
                    return null;
                }
                case "GuildJoin":
                {
                    var to = Row(ch, "guild_info", "id", F("guild_id"));
                    if (guildId != 0 || to == null)
                        return "You cannot join this guild.";
                    if (Int(to["member_num"]) >= Int(to["member_max"]))
                        return "This guild is full.";
                    Join(to, 1);
                    return null;
                }
                case "GuildQuit":
                    // one member fewer (protocols.json removes the member's row)
                    if (guild != null)
                        Add(guild, "member_num", -1);
                    return null;
                case "GuildStageGetProgress":
                    // the dungeon's records of the character's guild only (the client keeps every row of these it is sent): the
                    // character's own once it has its guild's, which its raids move, else the world's
                    foreach (string table in new[] { "guild_stage_info", "guild_chapter_info" })
                    {
                        var rows = ch.List(table).Where(r => Int(r["guild_id"]) == guildId).ToList();
                        ch.Records[table] = new JsonArray((rows.Count > 0 ? rows : ((JsonArray)Fill(_world[table], WorldValues)).Where(r => Int(r["guild_id"]) == guildId)).Select(r => r.DeepClone()).ToArray());
                    }
                    return null;
                case "GuildPray":
                {
                    // a prayer of guild_pray_config, as many a day as dailyrefresh_config 1009 allows (the pray-count tech's number
                    // instead, when the guild has it): its cost from the character, its progress, activity and funds to the guild,
                    // its contribution (and the pray-contribution tech's percent) to the member, a line in the day's prayer log
                    var pray = Proto("guild_pray_config", F("type"));
                    var guildDaily = Row(ch, "guild_daily_info", "id", guildId);
                    if (pray == null || guildDaily == null || member == null || Int(daily["guild_pray_count"]) >= (Tech(2) > 0 ? Tech(2) : DailyLimit(ch, 1009)))
                        return "No prayers left today.";
                    if (!Pay(ch, Text(pray["cost"])))
                        return "You cannot pay for this prayer.";
                    int activity = Int(pray["activity"]), contribution = Int(pray["contribution"]) * (100 + Tech(1)) / 100;
                    Add(daily, "guild_pray_count", 1);
                    Add(guildDaily, "pray_progress", Int(pray["pray_prgress"]));
                    Add(guildDaily, "activity", activity);
                    Add(guild, "activity", activity);
                    Add(guild, "money", Int(pray["guild_money"]));
                    Add(member, "activity", activity);
                    Add(member, "contribution_money", contribution);
                    Add(member, "contribution_total", contribution);
                    var log = ch.List("guild_pray_daily_log_info");
                    log.Add(new JsonObject { ["id"] = NextId(log), ["guild_id"] = guildId, ["character_id"] = ch.Id, ["pray_type"] = F("type"), ["activity"] = activity, ["event_time"] = Now() });
                    return null;
                }
                case "GuildTechUnlock":
                case "GuildTechUpgrade":
                {
                    // the tech's next level of guild_tech_config (level 1 to unlock), once the guild's level reaches its condition:
                    // its cost from the guild's funds
                    var tech = Rows(ch, "guild_tech_info", "guild_id", guildId).FirstOrDefault(t => Int(t["skill_id"]) == F("skill_id"));
                    int next = tech == null ? 1 : Int(tech["skill_level"]) + 1;
                    var config = Protos("guild_tech_config").FirstOrDefault(c => Int(c["skill_id"]) == F("skill_id") && Int(c["skill_level"]) == next);
                    if (guild == null || config == null || (tech == null) != (protocol == "GuildTechUnlock") || Int(guild["level"]) < int.Parse(Text(config["condition"])))
                        return "This tech cannot be raised now.";
                    int cost = int.Parse(Text(config["cost"]));
                    if (Int(guild["money"]) < cost)
                        return "Not enough guild funds.";
                    Add(guild, "money", -cost);
                    if (tech == null)
                    {
                        var techs = ch.List("guild_tech_info");
                        techs.Add(tech = new JsonObject { ["id"] = NextId(techs), ["guild_id"] = guildId, ["skill_id"] = F("skill_id"), ["unlock_time"] = Now() });
                    }
                    tech["skill_level"] = next;
                    tech["last_upgrade_time"] = Now();
                    return null;
                }
                case "GuildShopBuy":
                {
                    // the slot's guild_shop_config goods, not sold yet: their cost (less the shop-discount tech's percent) from the
                    // member's contribution, the items into the bag
                    var slot = Row(ch, "guild_shop_info", "slot_id", F("slot"));
                    var goods = slot == null ? null : Proto("guild_shop_config", Int(slot["shop_item_id"]));
                    if (goods == null || member == null || Int(slot["sold"]) == 1)
                        return "This item is sold out.";
                    int cost = (100 - Tech(6)) * int.Parse(Text(goods["cost"])) / 100;
                    if (Int(member["contribution_money"]) < cost)
                        return "Not enough contribution.";
                    Add(member, "contribution_money", -cost);
                    slot["sold"] = 1;
                    Give(ch, Int(goods["item_id"]), Int(goods["item_num"]));
                    return null;
                }
                case "GuildDonateRequest":
                {
                    // the guild is asked for the shard of guild_donate_config's row, up to its request_limit, till the day ends (05:00);
                    // one request of the character's at a time, counted in the day's requests of its rarity
                    var config = Proto("guild_donate_config", F("pet_piece_id"));
                    var requests = ch.List("guild_request_info");
                    if (config == null || guild == null || requests.Any(r => Int(r["character_id"]) == ch.Id && DateTime.Parse(Text(r["end_time"])) > now))
                        return "You have asked for shards already.";
                    var end = now.Date.AddHours(now.Hour < 5 ? 5 : 29);
                    requests.Add(new JsonObject
                    {
                        ["id"] = NextId(requests), ["pet_piece_id"] = F("pet_piece_id"), ["guild_id"] = guildId, ["character_id"] = ch.Id, ["rare"] = Int(config["rare"]),
                        ["max"] = Int(config["request_limit"]), ["current"] = 0, ["start_time"] = Now(), ["end_time"] = end.ToString("yyyy-MM-dd HH:mm:ss"), ["last_refresh_time"] = Now(),
                    });
                    Add(daily, "guild_donate_request_rare_" + Int(config["rare"]), 1);
                    return null;
                }
                case "GuildDonateSend":
                {
                    // num of the shard another member asked for, from the bag, up to the request's max and the donor's donate_limit
                    // (guild_donate_config, and the donate-count tech): per shard the config's award to the donor, its funds and
                    // activity to the guild, its contribution to the member
                    var request = Row(ch, "guild_request_info", "id", F("request_id"));
                    var config = request == null ? null : Proto("guild_donate_config", Int(request["pet_piece_id"]));
                    var donations = ch.List("guild_donate_info");
                    var donated = Rows(ch, "guild_donate_info", "request_id", F("request_id")).FirstOrDefault(d => Int(d["character_id"]) == ch.Id);
                    int num = F("num");
                    if (config == null || member == null || Int(request["character_id"]) == ch.Id || num <= 0 || Int(request["current"]) + num > Int(request["max"])
                        || Int(donated?["num"]) + num > Int(config["donate_limit"]) + Tech(5))
                        return "You cannot donate to this request.";
                    if (!Take(ch, Int(request["pet_piece_id"]), num))
                        return "Not enough shards.";
                    if (donated == null)
                        donations.Add(donated = new JsonObject { ["id"] = NextId(donations), ["request_id"] = F("request_id"), ["guild_id"] = guildId, ["character_id"] = ch.Id });
                    Add(donated, "num", num);
                    Add(donated, "guild_activity", Int(config["guild_activity"]) * num);
                    Add(donated, "guild_money", Int(config["guild_money"]) * num);
                    donated["last_refresh_time"] = Now();
                    Add(request, "current", num);
                    Add(guild, "money", Int(config["guild_money"]) * num);
                    Add(guild, "activity", Int(config["guild_activity"]) * num);
                    Add(member, "contribution_money", Int(config["contribution"]) * num);
                    Add(member, "contribution_total", Int(config["contribution"]) * num);
                    foreach (Match m in Regex.Matches(Text(config["award"]), @"\((\d+),(\d+)\)"))
                        Give(ch, int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value) * num);
                    return null;
                }
            }
            return null;
        }
    }
}
