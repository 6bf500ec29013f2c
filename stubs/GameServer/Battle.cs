// Stand-in for the game's server: what the battle requests (stages, sweeps, arena, sky tower, guild raids) change in a character's records.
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
        /// <summary>
        /// Each module BuyDailyLimit sells uses of: its count in character_daily_buy_info (EnumConditionHelper) and what a bought use
        /// adds: a sky tower sweep ticket (condition 442) or an arena ticket (443) that FarmBoss and StartBattle spend after the free
        /// ones, or a guild dungeon attempt given back (UIBinderGuildFn_CopyMain counts the dungeon's daily limit less the day's uses).
        /// </summary>
        static readonly Dictionary<int, (string Count, string Table, string Field, int Sign)> Bought = new Dictionary<int, (string, string, string, int)>
        {
            [1201] = ("skytower_farm_count", "character_statistic_info", "sky_tower_farm_ticket_count", 1),
            [1212] = ("guild_stage_count", "character_daily_info", "guild_stage_count", -1),
            [1216] = ("arena_count", "character_statistic_info", "arena_ticket_count", 1),
        };

        /// <summary>Applies the request to the character's records; the reason it is refused, or null. Other protocols change nothing here.</summary>
        public string Battle(Character ch, string protocol, Dictionary<string, string> f)
        {
            int F(string name) => int.TryParse(f.GetValueOrDefault(name), out int v) ? v : 0;
            var ci = ch.Row("character_info");
            var daily = ch.Row("character_daily_info");
            var statistic = ch.Row("character_statistic_info");
            var stage = Proto("stage_config", F("stage_id"));
            // a guild raid or its sweep spends one of the day's attempts (dailyrefresh_config) on a stage its guild has open
            string GuildAttempt(JsonObject open)
            {
                if (open == null)
                    return "This guild stage is not open.";
                if (Int(daily["guild_stage_count"]) >= DailyLimit(ch, 1012))
                    return "No guild raid attempts left today.";
                Add(daily, "guild_stage_count", 1);
                Add(statistic, "guild_stage_count", 1);
                return null;
            }
            switch (protocol)
            {
                case "StartBattle":
                {
                    if (Int(stage?["type_enum"]) == 6)
                        return GuildAttempt(GuildStage(ch, F("stage_id")));
                    // an arena fight spends one of the day's challenges (dailyrefresh_config), then an arena ticket, and counts in the season's and the day's fights
                    if (Int(stage?["type_enum"]) != 4)
                        return null;
                    bool free = Int(daily["arena_count"]) < DailyLimit(ch, 1016);
                    if (!free && Int(statistic["arena_ticket_count"]) <= 0)
                        return "No arena challenges left today.";
                    if (free)
                        Add(daily, "arena_count", 1);
                    else
                        Add(statistic, "arena_ticket_count", -1);
                    Add(ch.Row("character_challenge_info"), "challenge_counts", 1);
                    Add(daily, "task_arena_fight_count", 1);
                    return null;
                }
                case "EndBattle":
                    EndBattle(ch, stage, F("result"), f.GetValueOrDefault("extra_result"));
                    return null;
                case "FarmBoss":
                {
                    // a sky tower stage is swept with the day's free sweeps, then sky tower tickets, and pays its loot;
                    // a stage of the idle battle with sweep tickets (item 390001, as the sweep panel counts them), and pays its boss
                    int times = F("times");
                    var tower = Proto("sky_tower_config", F("stage_id"));
                    if (tower != null)
                    {
                        int free = Math.Clamp(DailyLimit(ch, 1001) - Int(daily["skytower_farm_count"]), 0, times);
                        if (times <= 0 || Int(statistic["sky_tower_farm_ticket_count"]) < times - free)
                            return "No sky tower sweeps left today.";
                        Add(daily, "skytower_farm_count", free);
                        Add(statistic, "sky_tower_farm_ticket_count", free - times);
                        Yield(ch, Enumerable.Range(0, times).SelectMany(_ => Roll((string)tower["loot"])), 11);
                        return null;
                    }
                    if (stage == null)
                        return "No such stage.";
                    if (Int(stage["type_enum"]) == 6)
                    {
                        // a guild stage, once the member's record of it reaches guild_setting's guild_stage_member_point, pays as that raid did
                        var open = GuildStage(ch, F("stage_id"));
                        var record = ch.List("guild_member_stage_info").FirstOrDefault(r => Int(r["stage_id"]) == F("stage_id") && Int(r["guild_id"]) == Int(ci["guild_id"]));
                        if (Int(record?["stage_point"]) < Int(Setting("guild_setting")["guild_stage_member_point"]))
                            return "Beat this guild stage before sweeping it.";
                        string refused = GuildAttempt(open);
                        if (refused == null)
                            GuildRaid(ch, open, Int(record["max_damage"]), Int(record["stage_point"]));
                        return refused;
                    }
                    var boss = Int(stage["type_enum"]) == 1 ? Proto("boss_config", Int(stage["bossid"])) : null;
                    if (boss == null)
                        return null;
                    if (!Take(ch, 390001, times))
                        return "Not enough sweep tickets.";
                    PayBoss(ch, boss, times, 11);
                    return null;
                }
                case "QuickBattle":
                {
                    // the next of the day's quick battles costs its dailycost_config row (UIBinderQuickBattle shows it) and pays the
                    // idle income of the stage for the quick battle's minutes (battle_setting), as the offline income panel shows it
                    string refused = PayDailyUses(ch, 1222, "quick_battle_count", 1, "No quick battles left today.", "Not enough diamonds.");
                    if (refused != null)
                        return refused;
                    Add(daily, "task_quick_battle_count", 1);
                    var setting = (JsonObject)_prototype["battle_setting"];
                    int minutes = Int(setting["quick_battle_base_time"]) + Math.Min(Int(statistic["quick_battle_count"]), Int(setting["quick_battle_extra_time"]));
                    var at = Proto("stage_config", Int(ci["stage"]));
                    // the stage's gold a minute, raised by the gold_effect_rate of the pets in a slot (UIBinderItemStageInfo)
                    int rate = 100 + ch.List("pet_info").Where(p => Int(p["slot"]) > 0 && Int(p["gold_effect_rate"]) > 0).Sum(p => Int(p["gold_effect_rate"]));
                    int gold = (int)Math.Ceiling(Int(at?["gold"]) * rate / 100f) * minutes, exp = Int(at?["exp"]) * minutes;
                    Give(ch, 1, gold);
                    GainExp(ch, exp);
                    var offline = ch.Row("battle_offline_info");
                    offline["offline_time"] = minutes * 60;
                    offline["gold"] = gold;
                    offline["exp"] = exp;
                    offline["equip_total"] = 0;
                    offline["equip_sold"] = 0;
                    offline["start_time"] = Now();
                    return null;
                }
                case "BuyDailyLimit":
                {
                    // num more uses of the module (ENUM_DAILY_BUY): each costs the dailycost_config row of the day's next bought one
                    // (UIBinderSelectBuyCount sums them), is counted in character_daily_buy_info and adds what the client counts its uses by
                    if (!Bought.TryGetValue(F("module"), out var use))
                        return "This cannot be bought.";
                    string refused = PayDailyUses(ch, F("module"), use.Count, F("num"), "No more can be bought today.", "Not enough diamonds.");
                    if (refused == null)
                        Add(ch.Row(use.Table), use.Field, use.Sign * F("num"));
                    return refused;
                }
                case "GMJumpStage":
                    return Proto("stage_config", F("stage")) == null ? "No such stage." : null;
            }
            return null;
        }

        /// <summary>
        /// A won battle (result 1) pays the stage's gold and exp and counts a won stage (task_stage_farm_count), after what
        /// its kind pays: a sky tower stage (type 2; the tower sends no StartBattle), won for the first time, records the
        /// floor's progress and pays its sky_tower_config loot; an arena fight (type 4) started by StartBattle pays the
        /// ladder_search_match_config row of the opponent's slot (battle_arg "ArenaStart,slot"); a boss fight of the idle
        /// battle (StartBattle's is_boss on the stage) pays the boss (boss_config) once and moves the character on to the
        /// next stage. A tower stage won before, or an arena fight already paid, pays nothing.
        /// A guild raid (type 6) sends its damage as the result and its progress as extra_result (1 the boss beaten, less for
        /// the waves' share): started by StartBattle, it pays once, its points the progress of guild_setting's guild_stage_member_point.
        /// </summary>
        void EndBattle(Character ch, JsonObject stage, int result, string extra)
        {
            var battle = ch.Row("battle_info");
            bool started = Int(battle["stage_id"]) == Int(stage?["id"]);
            if (Int(stage?["type_enum"]) == 6)
            {
                var open = GuildStage(ch, Int(stage["id"]));
                if (started && open != null && double.TryParse(extra, NumberStyles.Float, CultureInfo.InvariantCulture, out double progress))
                {
                    battle["stage_id"] = 0;
                    GuildRaid(ch, open, (int)(result * 10000L / Int(Proto("guild_stage_config", Int(stage["id"]))["total_hp"])),
                        (int)(progress * Int(Setting("guild_setting")["guild_stage_member_point"])));
                }
                return;
            }
            if (result != 1 || stage == null)
                return;
            var ci = ch.Row("character_info");
            var statistic = ch.Row("character_statistic_info");
            switch (Int(stage["type_enum"]))
            {
                case 2:
                {
                    var tower = Proto("sky_tower_config", Int(stage["id"]));
                    string floor = "skytower_progress_" + Int(tower?["tower_level"]);
                    if (tower == null || Int(tower["sub_level"]) != Int(statistic[floor]) + 1)
                        return;
                    statistic[floor] = Int(tower["sub_level"]);
                    Yield(ch, Roll((string)tower["loot"]), 3);
                    break;
                }
                case 4:
                {
                    var match = started ? Regex.Match(Text(battle["battle_arg"]), @"^ArenaStart,(\d+)") : Match.Empty;
                    if (!match.Success)
                        return;
                    battle["battle_arg"] = "";
                    var challenge = ch.Row("character_challenge_info");
                    Add(challenge, "win_counts", 1);
                    Yield(ch, Regex.Matches((string)Proto("ladder_search_match_config", int.Parse(match.Groups[1].Value))?["award"] ?? "", @"\((\d+)[*,](\d+)\)")
                        .Select(m => (int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value))), 6);
                    // the ladder level is the last ladder_level_config row whose score ("(116,score)") the ladder points reach
                    foreach (var level in Protos("ladder_level_config").OrderBy(r => Int(r["level"])))
                        if (Int(challenge["ladder_score"]) >= int.Parse(Regex.Match((string)level["condition"], @"(\d+)\)").Groups[1].Value))
                            challenge["ladder_level"] = Int(level["level"]);
                    break;
                }
                case 1 when started && Int(battle["is_boss"]) == 1:
                {
                    battle["is_boss"] = 0;
                    PayBoss(ch, Proto("boss_config", Int(stage["bossid"])), 1, 2);
                    var next = Protos("stage_config").FirstOrDefault(s => Int(s["type_enum"]) == 1 && Int(s["progress"]) == Int(stage["progress"]) + 1);
                    if (next == null)
                        break;
                    ci["stage"] = Int(next["id"]);
                    ci["progress"] = Int(next["progress"]);
                    statistic["stage_progress"] = Math.Max(Int(statistic["stage_progress"]), Int(next["progress"]));
                    break;
                }
            }
            Give(ch, 1, Int(stage["gold"]));
            GainExp(ch, Int(stage["exp"]));
            Add(ch.Row("character_daily_info"), "task_stage_farm_count", 1);
        }

        /// <summary>The character's guild's progress row of the guild stage (guild_stage_info), while it falls short of guild_setting's guild_stage_total_point; else null.</summary>
        JsonObject GuildStage(Character ch, int stageId) => Rows(ch, "guild_stage_info", "stage_id", stageId).FirstOrDefault(r =>
            Int(r["guild_id"]) == Int(ch.Row("character_info")["guild_id"]) && Int(r["stage_prgress"]) < Int(Setting("guild_setting")["guild_stage_total_point"]));

        /// <summary>
        /// A guild raid's points move its guild's progress on the stage (up to guild_stage_total_point); the member's record of the
        /// stage keeps its best damage (ten-thousandths of the stage's total_hp) and points. guild_stage_config pays its loot to the
        /// character, its funds and activity to the guild, its contribution and activity to the member, all listed in the temp bag
        /// (GUILD_STAGE_WIN; 214 the contribution, 213 the activity, as the award panel reads them).
        /// </summary>
        void GuildRaid(Character ch, JsonObject open, int damage, int points)
        {
            var config = Proto("guild_stage_config", Int(open["stage_id"]));
            int guildId = Int(open["guild_id"]), activity = Int(config["activity"]), contribution = Int(config["contribution"]);
            var guild = Row(ch, "guild_info", "id", guildId);
            var member = Rows(ch, "guild_member_info", "character_id", ch.Id).First(m => Int(m["guild_id"]) == guildId);
            open["stage_prgress"] = Math.Min(Int(open["stage_prgress"]) + points, Int(Setting("guild_setting")["guild_stage_total_point"]));
            var records = ch.List("guild_member_stage_info");
            var record = records.FirstOrDefault(r => Int(r["stage_id"]) == Int(open["stage_id"]) && Int(r["guild_id"]) == guildId);
            if (record == null)
                records.Add(record = new JsonObject { ["id"] = NextId(records), ["guild_id"] = guildId, ["character_id"] = ch.Id, ["stage_id"] = Int(open["stage_id"]), ["start_time"] = Now() });
            record["stage_point"] = Math.Max(Int(record["stage_point"]), points);
            record["max_damage"] = Math.Max(Int(record["max_damage"]), damage);
            record["last_refresh_time"] = Now();
            Add(guild, "money", Int(config["guild_money"]));
            Add(guild, "activity", activity);
            Add(member, "activity", activity);
            Add(member, "contribution_money", contribution);
            Add(member, "contribution_total", contribution);
            Yield(ch, Roll((string)config["loot"]), 8);
            var bag = ch.List("temp_bag_info");
            foreach (var (id, num) in new[] { (214, contribution), (213, activity) })
                bag.Add(new JsonObject { ["id"] = bag.Count + 1, ["character_id"] = ch.Id, ["item_id"] = id, ["amount"] = num, ["source"] = 8 });
        }

        /// <summary>A boss_config row's reward, times over: its gold and exp, and its loot rolled each time; the yield goes to the temp bag from the source.</summary>
        void PayBoss(Character ch, JsonObject boss, int times, int source)
        {
            if (boss == null)
                return;
            GainExp(ch, Int(boss["exp"]) * times);
            Yield(ch, Enumerable.Range(0, times).SelectMany(_ => Roll((string)boss["loot"])).Prepend((1, Int(boss["gold"]) * times)), source);
        }

        /// <summary>
        /// Gives the items (a currency id adds to the currency, 116 to the arena's ladder points of the season and of the day) and lists them, an item's
        /// amounts together, in the temp bag from the source (ENUM_INCOME_SOURCE).
        /// </summary>
        void Yield(Character ch, IEnumerable<(int id, int num)> items, int source)
        {
            var bag = ch.List("temp_bag_info");
            foreach (var item in items.GroupBy(i => i.id, i => i.num))
            {
                foreach (int num in item)
                    if (item.Key == 116)
                    {
                        Add(ch.Row("character_challenge_info"), "ladder_score", num);
                        Add(ch.Row("character_daily_info"), "task_ladder_score", num);
                    }
                    else
                        Give(ch, item.Key, num);
                bag.Add(new JsonObject { ["id"] = bag.Count + 1, ["character_id"] = ch.Id, ["item_id"] = item.Key, ["amount"] = item.Sum(), ["source"] = source });
            }
        }

        /// <summary>Adds the exp; exp counts within the level: the next level's row (level_config, at the character's rebirth) says what it takes.</summary>
        void GainExp(Character ch, int exp)
        {
            var ci = ch.Row("character_info");
            ci["exp"] = Int(ci["exp"]) + exp;
            for (JsonObject up; (up = Protos("level_config").FirstOrDefault(r => Int(r["reborn"]) == Int(ci["reborn"]) && Int(r["level"]) == Int(ci["level"]) + 1)) != null
                && Int(ci["exp"]) >= Int(up["exp"]); )
            {
                ci["exp"] = Int(ci["exp"]) - Int(up["exp"]);
                ci["level"] = Int(up["level"]);
                ci["raw_level"] = Int(up["raw_level"]);
            }
            LearnUnlocked(ch);
        }

        static void Add(JsonObject row, string field, int n) => row[field] = Int(row[field]) + n;
    }
}
