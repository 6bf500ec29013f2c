// Stand-in for the game's server: what the daily requests (sign-in, tasks, rankings, story rewards) change in a character's records.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace GameServer
{
    partial class Store
    {
        /// <summary>How far GMTimeForward ("time forward" on the console, in minutes) has moved the server's clock.</summary>
        TimeSpan _forward;

        /// <summary>The task types whose claims last a day (ENUM_TASK_TYPE): daily missions, the arena's daily tasks, the lucky cat.</summary>
        static readonly int[] DailyTaskTypes = { 1, 8, 14 };

        /// <summary>
        /// The field each condition_type of task_config reads, as the client's EnumConditionHelper does: in character_info
        /// below 300, character_statistic_info below 1000, character_daily_info above.
        /// </summary>
        static readonly Dictionary<int, string> ConditionFields = new Dictionary<int, string>
        {
            [1] = "gold", [2] = "diamond", [113] = "level", [421] = "shop_diamond_pack_1_count", [1101] = "signin_count", [1104] = "task_arena_fight_count",
            [1108] = "task_stage_farm_count", [1110] = "task_quick_battle_count", [1111] = "task_send_gift_count", [1113] = "task_point_count", [1114] = "task_ladder_score",
        };

        /// <summary>Each leaderboard_type's board and the figure it ranks by (UIBinderRankMain: 1 power, 2 stage, 4 tower; the arena's 3).</summary>
        static readonly (string Table, string Figure)[] Boards =
            { default, ("lb_battle_power_info", "battle_power"), ("lb_stage_info", "stage"), ("lb_ladder_info", "ladder_score"), ("lb_tower_info", "tower") };

        /// <summary>Applies the request to the character's records; the reason it is refused, or null. Other protocols change nothing here.</summary>
        public string Daily(Character ch, string protocol, Dictionary<string, string> f)
        {
            int F(string name) => int.TryParse(f.GetValueOrDefault(name), out int v) ? v : 0;
            if (protocol == "GMTimeForward")
            {
                _forward += TimeSpan.FromMinutes(F("time"));
                NewDay(ch);
            }
            var ci = ch.Row("character_info");
            var daily = ch.Row("character_daily_info");
            var statistic = ch.Row("character_statistic_info");
            switch (protocol)
            {
                case "SignIn":
                {
                    // type 1 the month's sign-in, a page of 35 days over and over; type 2 the seven-day gifts, once each.
                    // signin_days is the day reached (SignInManager), signin_count whether today is signed.
                    string kind = F("signin_type") == 2 ? "signin_once" : "signin";
                    int day = Int(statistic[kind + "_days"]);
                    var row = Protos("signin_config").FirstOrDefault(r => Int(r["type"]) == F("signin_type") && Int(r["day"]) == (kind == "signin" ? (day - 1) % 35 + 1 : day));
                    if (Int(daily[kind + "_count"]) > 0)
                        return "You have signed in today.";
                    if (row == null)
                        return "There is no gift for this day.";
                    Give(ch, Int(row["awardid"]), Int(row[Int(ci["is_vip"]) == 1 ? "vip_num" : "num"]));
                    daily[kind + "_count"] = 1;
                    statistic[kind + "_days"] = day + 1;
                    return null;
                }
                case "CompleteTask":
                {
                    // done as the client's Quest reckons it: the condition's value reached and the pre-condition task claimed
                    var task = Proto("task_config", F("task_id"));
                    if (task == null)
                        return "This task does not exist.";
                    if (Row(ch, "task_info", "task_id", F("task_id")) != null)
                        return "This task has been claimed.";
                    int pre = Int(task["pre_condition_task_id"]), type = Int(task["condition_type"]), num = Int(task["condition_num"]);
                    var table = type < 300 ? "character_info" : type < 1000 ? "character_statistic_info" : "character_daily_info";
                    if (pre != 0 && Row(ch, "task_info", "task_id", pre) == null || !ConditionFields.ContainsKey(type) || Int(ch.Row(table)[ConditionFields[type]]) < num)
                        return "This task is not done yet.";
                    // the lucky cat eats its condition (the cost UIBinderActivityMain shows) and logs who fed it
                    if (Int(task["type"]) == 14)
                    {
                        Pay(ch, "(" + type + "," + num + ")");
                        var log = ch.List("luckcat_log_info");
                        log.Add(new JsonObject
                        {
                            ["id"] = NextId(log), ["character_id"] = ch.Id, ["task_id"] = F("task_id"),
                            ["cost"] = num, ["award"] = Int(task["item_num"]), ["character_name"] = (string)ci["name"], ["event_time"] = Now(),
                        });
                    }
                    // the rewards are item_id/item_num and the award list (Quest.InitByPrototype); a daily mission adds its point
                    Award(ch, "(" + Int(task["item_id"]) + "," + Int(task["item_num"]) + ")" + (string)task["award"], 9);
                    if (Int(task["type"]) == 1)
                        daily["task_point_count"] = Int(daily["task_point_count"]) + Int(task["point"]);
                    var tasks = ch.List("task_info");
                    tasks.Add(new JsonObject
                    {
                        ["id"] = NextId(tasks), ["status"] = 1, ["character_id"] = ch.Id,
                        ["task_id"] = F("task_id"), ["commit_time"] = Now(),
                    });
                    return null;
                }
                case "GetTopLeaderBoard":
                {
                    if (F("leaderboard_type") < 1 || F("leaderboard_type") >= Boards.Length)
                        return "There is no such ranking.";
                    ch.Records[Boards[F("leaderboard_type")].Table] = new JsonArray(Board(ch, F("leaderboard_type")).Skip(F("start")).Take(F("count")).ToArray());
                    return null;
                }
                case "GetMyLeaderBoard":
                {
                    // the player's figures and places today; a place of 1 or more shows as a place (UIBinderMyRankMain)
                    int Place(int type) => Board(ch, type).FindIndex(r => Int(r["character_id"]) == ch.Id) + 1;
                    var guilds = ((JsonArray)_world["lb_guild_info"]).Select(r => (JsonObject)r).ToList();
                    var guild = guilds.FirstOrDefault(g => Int(g["guild_id"]) == Int(ci["guild_id"]));
                    var mine = ch.Row("today_leader_board_info");
                    mine["battle_power"] = Int(ci["battle_power"]);
                    mine["battle_power_rank"] = Place(1);
                    mine["stage_progress"] = Int(statistic["stage_progress"]);
                    mine["stage_progress_rank"] = Place(2);
                    mine["ladder_score"] = Int(ch.Row("character_challenge_info")["ladder_score"]);
                    mine["ladder_rank"] = Place(3);
                    mine["tower"] = Int(statistic["skytower_last_stage"]);
                    mine["tower_rank"] = Place(4);
                    mine["guild_battle_power"] = Int(guild?["battle_power"]);
                    mine["guild_battle_power_rank"] = guild == null ? 0 : guilds.Count(g => Int(g["battle_power"]) > Int(guild["battle_power"])) + 1;
                    return null;
                }
                case "StoryChapterComplete":
                {
                    // a chapter pays once, when the server holds all its stories (UIFeatureMap_Story.HasChapterComplete)
                    var chapter = Proto("story_chapter_config", F("id"));
                    int stories = Protos("story_config").Count(s => Int(s["chapter"]) == F("id"));
                    if (chapter == null || stories == 0 || Rows(ch, "story_info", "chapter_id", F("id")).Count() != stories)
                        return "This chapter is not complete yet.";
                    if (Row(ch, "story_chapter_info", "chapter_id", F("id")) != null)
                        return "This chapter's reward has been received.";
                    Award(ch, (string)chapter["loot"], 34);
                    var chapters = ch.List("story_chapter_info");
                    chapters.Add(new JsonObject { ["id"] = chapters.Count + 1, ["character_id"] = ch.Id, ["chapter_id"] = F("id"), ["finish_time"] = Now() });
                    return null;
                }
                case "CutsceneComplete":
                {
                    // a cutscene plays once (CutScene: one listed in cutscene_info is over)
                    var cutscene = Proto("cutscene_config", F("id"));
                    if (cutscene == null)
                        return "There is no such cutscene.";
                    if (Row(ch, "cutscene_info", "cutscene_id", F("id")) != null)
                        return "This cutscene has been played.";
                    Award(ch, (string)cutscene["award"], 28);
                    var cutscenes = ch.List("cutscene_info");
                    cutscenes.Add(new JsonObject { ["id"] = cutscenes.Count + 1, ["character_id"] = ch.Id, ["cutscene_id"] = F("id"), ["finish_time"] = Now() });
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// When the server's clock has passed the day of the character's daily records (the game's day turns at 05:00, as the
        /// client reckons it: HttpManager, the arena's and friends' daily checks), the day's counters start from zero and the
        /// daily tasks' claims are gone.
        /// </summary>
        public void NewDay(Character ch)
        {
            static DateTime Day(string time) => DateTime.TryParse(time, out var t) ? t.AddHours(-5).Date : DateTime.MinValue;
            string now = Now();
            if (Day(now) <= Day((string)ch.Row("character_daily_info")["last_refersh_time"]))
                return;
            foreach (string table in new[] { "character_daily_info", "character_daily_buy_info" })
                ch.Records[table] = new JsonArray(new JsonObject { ["id"] = ch.Id, ["last_refersh_time"] = now });
            var tasks = ch.List("task_info");
            foreach (var row in tasks.Where(r => DailyTaskTypes.Contains(Int(Proto("task_config", Int(r["task_id"]))?["type"]))).ToList())
                tasks.Remove(row);
        }

        /// <summary>Gives each "(id,num)" of the award (a currency or items) and lists it in the temp bag from the source (ENUM_INCOME_SOURCE).</summary>
        void Award(Character ch, string award, int source)
        {
            foreach (Match m in Regex.Matches(award, @"\((\d+),(\d+)\)"))
            {
                int id = int.Parse(m.Groups[1].Value);
                if (id != 0)
                    Yield(ch, id, int.Parse(m.Groups[2].Value), source);
            }
        }

        /// <summary>
        /// The board of the leaderboard_type: the world's rows (world.json) and the player's own from the current records,
        /// highest figure first, each row's order (and id) its place.
        /// </summary>
        List<JsonObject> Board(Character ch, int type)
        {
            var ci = ch.Row("character_info");
            var statistic = ch.Row("character_statistic_info");
            var challenge = ch.Row("character_challenge_info");
            var mine = new JsonObject
            {
                ["is_vip"] = Int(ci["is_vip"]), ["reborn"] = Int(ci["reborn"]), ["avatar_url"] = (string)ci["avatar"], ["character_id"] = ch.Id,
                ["name"] = (string)ci["name"], ["career"] = Int(ci["career"]), ["battle_power"] = Int(ci["battle_power"]), ["level"] = Int(ci["level"]),
                ["stage"] = Int(statistic["stage_progress"]), ["tower"] = Int(statistic["skytower_last_stage"]),
                ["ladder_level"] = Int(challenge["ladder_level"]), ["ladder_score"] = Int(challenge["ladder_score"]), ["win_count"] = Int(challenge["win_counts"]),
            };
            var rows = ((JsonArray)_world[Boards[type].Table]).Select(r => (JsonObject)r.DeepClone()).Append(mine)
                .OrderByDescending(r => Int(r[Boards[type].Figure])).ToList();
            for (int i = 0; i < rows.Count; i++)
            {
                rows[i]["id"] = i + 1;
                rows[i]["order"] = i + 1;
            }
            return rows;
        }
    }
}
