// Stand-in for the game's server: its records, held in memory and seeded from the data files under data/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace GameServer
{
    sealed class Account
    {
        public int Id;
        public string Name;
        public string Password;
        public string Token;

        public JsonObject Info(string now) => new JsonObject
        {
            ["id"] = Id, ["account"] = Name, ["nickname"] = Name, ["character_slot"] = Store.CharacterSlots,
            ["account_token"] = Token, ["last_online"] = now,
        };
    }

    sealed class Character
    {
        public int Id;
        public int AccountId;
        public string Token;
        /// <summary>Table name (item_info, character_info ...) to its rows.</summary>
        public readonly Dictionary<string, JsonArray> Records = new Dictionary<string, JsonArray>();

        public JsonArray List(string table) => Records.TryGetValue(table, out var rows) ? rows : new JsonArray();
        public JsonObject Row(string table) => (JsonObject)List(table)[0];

        public void Enter(string token, string now)
        {
            Token = token;
            Row("character_info")["access_token"] = token;
            Row("character_info")["last_online"] = now;
        }
    }

    /// <summary>
    /// data/prototype/*.json: the prototype tables (an array of rows, or one object for a *_setting).
    /// data/character.json: the records a new character starts with ("table@2": rows only career 2 gets); "$x" is
    /// replaced by the text and "#x" by the number of x (char, account, now, name, avatar, career, profession, the
    /// request's fields).
    /// data/world.json: other players' records (rankings, search results, chat rooms ...), by reply key; a character's
    /// own "dict_x" table (other players' rows about this character) comes before the world's.
    /// data/protocols.json (whose "$x"/"#x" also take char_name, char_avatar and char_guild): per protocol, the reply keys
    /// in order, or {"reply": [...], "add": {table: row}, "set": {table: fields}}
    /// ("set" keys "table?field=value" pick the rows to set, a value may list several "a,b"; a value "+=n" or "-=n" adds to
    /// or takes from the number; "filter": {key: "field=value"} sends only the key's rows whose field holds the value;
    /// "remove": ["table?field=value"] drops the rows, before "add" adds its rows; "error": {"code", "desc"} refuses the request, a later entry's "error": null lifts it);
    /// an entry "Name?field=value" adds rows or sets fields only for requests with that value.
    /// </summary>
    sealed partial class Store
    {
        public const int CharacterSlots = 3;

        readonly SortedDictionary<string, JsonNode> _prototype = new SortedDictionary<string, JsonNode>(StringComparer.Ordinal);
        JsonObject _template;
        JsonObject _world;
        public JsonObject Protocols;
        /// <summary>"$x" values of world.json and the prototype tables (gateway: the chat gateway's address).</summary>
        public readonly Dictionary<string, string> WorldValues = new Dictionary<string, string>();

        readonly List<Account> _accounts = new List<Account>();
        readonly Dictionary<int, Character> _characters = new Dictionary<int, Character>();
        int _nextCharacterId = 10001;
        /// <summary>The file that keeps the accounts and characters across runs (null: they live in memory only).</summary>
        string _saveFile;

        /// <param name="saveFile">The accounts and characters saved there by Save, if any, are read back.</param>
        public static Store Load(string saveFile = null)
        {
            var store = new Store { _saveFile = saveFile };
            if (saveFile != null && File.Exists(saveFile))
            {
                var saved = JsonNode.Parse(File.ReadAllText(saveFile));
                foreach (var a in saved["accounts"].AsArray())
                    store._accounts.Add(new Account { Id = Int(a["id"]), Name = (string)a["name"], Password = (string)a["password"], Token = (string)a["token"] });
                foreach (var c in saved["characters"].AsArray())
                {
                    var ch = new Character { Id = Int(c["id"]), AccountId = Int(c["account_id"]), Token = (string)c["token"] };
                    foreach (var kv in c["records"].AsObject())
                        ch.Records[kv.Key] = kv.Value.DeepClone().AsArray();
                    store._characters[ch.Id] = ch;
                }
                store._nextCharacterId = Int(saved["next_character_id"]);
            }
            var asm = typeof(Store).Assembly;
            foreach (string res in asm.GetManifestResourceNames())
            {
                string text;
                using (var reader = new StreamReader(asm.GetManifestResourceStream(res), Encoding.UTF8))
                    text = reader.ReadToEnd();
                JsonNode node = JsonNode.Parse(text);
                if (res.StartsWith("data/prototype/"))
                    store._prototype[Path.GetFileNameWithoutExtension(res)] = node;
                else if (res == "data/character.json")
                    store._template = (JsonObject)node;
                else if (res == "data/world.json")
                    store._world = (JsonObject)node;
                else if (res == "data/protocols.json")
                    store.Protocols = (JsonObject)node;
            }
            return store;
        }

        /// <summary>The server's clock: the machine's, or the time GAME_SERVER_TIME holds (a run that needs a given day and hour), moved on by GMTimeForward.</summary>
        public string Now() => (DateTime.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_TIME"), out var t) ? t : DateTime.Now).Add(_forward).ToString("yyyy-MM-dd HH:mm:ss");

        public static string NewToken() => Guid.NewGuid().ToString("N");

        /// <summary>Writes the accounts and characters to the save file, when there is one.</summary>
        public void Save()
        {
            if (_saveFile == null)
                return;
            var saved = new JsonObject
            {
                ["accounts"] = new JsonArray(_accounts.Select(a => (JsonNode)new JsonObject { ["id"] = a.Id, ["name"] = a.Name, ["password"] = a.Password, ["token"] = a.Token }).ToArray()),
                ["characters"] = new JsonArray(_characters.Values.Select(c => (JsonNode)new JsonObject
                {
                    ["id"] = c.Id, ["account_id"] = c.AccountId, ["token"] = c.Token,
                    ["records"] = new JsonObject(c.Records.Select(kv => KeyValuePair.Create(kv.Key, (JsonNode)kv.Value.DeepClone()))),
                }).ToArray()),
                ["next_character_id"] = _nextCharacterId,
            };
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_saveFile)));
            File.WriteAllText(_saveFile, saved.ToJsonString());
        }

        /// <summary>One row per table; updatetime is a digest of the table as sent, so a changed table is fetched again.</summary>
        public JsonArray PrototypeConfig()
        {
            var rows = new JsonArray();
            int id = 1;
            foreach (var kv in _prototype)
            {
                byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Table(kv.Key).ToJsonString()));
                rows.Add(new JsonObject { ["id"] = id++, ["name"] = kv.Key, ["updatetime"] = Convert.ToHexString(hash, 0, 8), ["ver"] = "1" });
            }
            return rows;
        }

        public JsonNode Table(string name) => _prototype.TryGetValue(name, out var node) ? Fill(node, WorldValues) : null;

        public Account CreateAccount(string name, string password)
        {
            if (name == "[auto]")
                name = "guest" + (_accounts.Count + 1).ToString("D4");
            if (FindAccount(name) != null)
                return null;
            var account = new Account { Id = _accounts.Count + 1, Name = name, Password = password, Token = NewToken() };
            _accounts.Add(account);
            return account;
        }

        public Account FindAccount(string name) => _accounts.FirstOrDefault(a => a.Name == name);

        public Account AccountByToken(string token) => string.IsNullOrEmpty(token) ? null : _accounts.FirstOrDefault(a => a.Token == token);

        public Character Character(int id) => _characters.TryGetValue(id, out var ch) ? ch : null;

        public void DeleteCharacter(Character ch) => _characters.Remove(ch.Id);

        public Character CharacterByToken(string token) => string.IsNullOrEmpty(token) ? null : _characters.Values.FirstOrDefault(c => c.Token == token);

        public IEnumerable<Character> CharactersOf(Account acc) => _characters.Values.Where(c => c.AccountId == acc.Id).OrderBy(c => c.Id);

        /// <summary>A new character from character.json; null when the name is taken.</summary>
        public Character CreateCharacter(Account acc, string name, string avatar, int career)
        {
            if (_characters.Values.Any(c => (string)c.Row("character_info")["name"] == name))
                return null;
            var ch = new Character { Id = _nextCharacterId++, AccountId = acc.Id };
            var values = new Dictionary<string, string>
            {
                ["char"] = ch.Id.ToString(), ["account"] = acc.Id.ToString(), ["now"] = Now(),
                ["name"] = name, ["avatar"] = avatar, ["career"] = career.ToString(), ["profession"] = (career * 100 + 1).ToString(),
            };
            foreach (var kv in _template)
            {
                string[] key = kv.Key.Split('@');
                if (key.Length > 1 && key[1] != career.ToString())
                    continue;
                var rows = kv.Value is JsonArray ? (JsonArray)Fill(kv.Value, values) : new JsonArray(Fill(kv.Value, values));
                if (ch.Records.TryGetValue(key[0], out var have))
                    foreach (var row in rows.ToArray()) { rows.Remove(row); have.Add(row); }
                else
                    ch.Records[key[0]] = rows;
            }
            _characters[ch.Id] = ch;
            return ch;
        }

        public IEnumerable<string> ReplyKeys(string protocol)
        {
            if (!Protocols.TryGetPropertyValue(protocol, out var entry))
                return Enumerable.Empty<string>();
            var keys = entry is JsonArray ? entry.AsArray() : entry["reply"]?.AsArray() ?? new JsonArray();
            return keys.Select(k => (string)k);
        }

        /// <summary>The "add" rows and "set" fields of the protocol's entry, filled from the request.</summary>
        public void Apply(Character ch, string protocol, Dictionary<string, string> fields)
        {
            foreach (var kv in Protocols.ToList())
            {
                // "Name?field=value" entries apply only to requests with that field value.
                string[] key = kv.Key.Split('?', '=');
                if (key[0] == protocol && kv.Value is JsonObject entry
                    && (key.Length == 1 || key.Length == 3 && fields.GetValueOrDefault(key[1]) == key[2]))
                    Apply(ch, entry, fields);
            }
        }

        /// <summary>The "error" ({"code", "desc"}) the request is refused with: the last one its entries name; null lifts it.</summary>
        public JsonObject Error(string protocol, Dictionary<string, string> fields)
        {
            JsonObject error = null;
            foreach (var kv in Protocols.ToList())
            {
                string[] key = kv.Key.Split('?', '=');
                if (key[0] == protocol && kv.Value is JsonObject entry && entry.TryGetPropertyValue("error", out var e)
                    && (key.Length == 1 || key.Length == 3 && fields.GetValueOrDefault(key[1]) == key[2]))
                    error = e as JsonObject;
            }
            return error;
        }

        void Apply(Character ch, JsonObject entry, Dictionary<string, string> fields)
        {
            var ci = ch.Row("character_info");
            var values = new Dictionary<string, string>(fields)
            {
                ["char"] = ch.Id.ToString(), ["account"] = ch.AccountId.ToString(), ["now"] = Now(),
                ["char_name"] = (string)ci["name"], ["char_avatar"] = (string)ci["avatar"], ["char_guild"] = ci["guild_id"]?.ToString(),
            };
            if (entry["remove"] is JsonArray remove)
            {
                foreach (var selector in remove)
                {
                    string[] key = ((string)selector).Split('?', '=');
                    if (ch.Records.TryGetValue(key[0], out var rows))
                        foreach (var row in rows.Where(r => Holds(r, key, values)).ToList())
                            rows.Remove(row);
                }
            }
            if (entry["add"] is JsonObject add)
            {
                foreach (var kv in add)
                {
                    if (!ch.Records.TryGetValue(kv.Key, out var rows))
                        ch.Records[kv.Key] = rows = new JsonArray();
                    var row = (JsonObject)Fill(kv.Value, values);
                    if (!row.ContainsKey("id"))
                        row["id"] = NextId(rows);
                    rows.Add(row);
                }
            }
            if (entry["set"] is JsonObject set)
            {
                foreach (var kv in set)
                {
                    // "table?field=value" sets the rows whose field holds the value ("*": every row); "table" the first row.
                    string[] key = kv.Key.Split('?', '=');
                    if (!ch.Records.TryGetValue(key[0], out var rows) || rows.Count == 0)
                        continue;
                    var targets = key.Length < 3 ? new List<JsonNode> { rows[0] } : rows.Where(r => Holds(r, key, values)).ToList();
                    foreach (var row in targets)
                        foreach (var field in (JsonObject)Fill(kv.Value, values))
                            row[field.Key] = Change(row[field.Key], field.Value, values);
                }
            }
        }

        /// <summary>StoryComplete's id_str ("11,12,") records each story not yet recorded, under its chapter (story_config).</summary>
        public void StoryComplete(Character ch, Dictionary<string, string> fields)
        {
            var stories = ((JsonArray)_prototype["story_config"]).Select(n => (JsonObject)n).ToList();
            var rows = ch.Records["story_info"];
            foreach (string id in fields.GetValueOrDefault("id_str", "").Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                var story = stories.FirstOrDefault(s => Int(s["id"]).ToString() == id);
                if (story == null || rows.Any(r => Int(r["story_id"]) == Int(story["id"])))
                    continue;
                rows.Add(new JsonObject
                {
                    ["id"] = NextId(rows), ["character_id"] = ch.Id,
                    ["story_id"] = Int(story["id"]), ["chapter_id"] = Int(story["chapter"]), ["finish_time"] = Now(),
                });
            }
        }

        static int Int(JsonNode n) => n == null ? 0 : int.Parse(n.ToJsonString());

        static string Text(JsonNode n) => n == null ? string.Empty : n.ToJsonString().Trim('"');

        /// <summary>Whether the row's field holds the value of a "table?field=value" key ("*": any value).</summary>
        static bool Holds(JsonNode row, string[] key, Dictionary<string, string> values) =>
            key[2] == "*" || Text(Fill(JsonValue.Create(key[2]), values)).Split(',').Contains(Text(row[key[1]]));

        /// <summary>
        /// The protocol's "filter": {key: "field=value"} keeps, of the key's rows, those whose field holds the request's
        /// value, and those without the field (an empty value keeps every row).
        /// </summary>
        public JsonNode Filter(string protocol, string key, JsonNode rows, Dictionary<string, string> fields)
        {
            if (!(rows is JsonArray array) || !(Protocols[protocol] is JsonObject entry) || !(entry["filter"]?[key] is JsonValue filter))
                return rows;
            string[] selector = (key + "?" + (string)filter).Split('?', '=');
            var values = fields ?? new Dictionary<string, string>();
            if (Text(Fill(JsonValue.Create(selector[2]), values)) == "")
                return rows;
            return new JsonArray(array.Where(r => !((JsonObject)r).ContainsKey(selector[1]) || Holds(r, selector, values)).Select(r => r.DeepClone()).ToArray());
        }

        /// <summary>The field's new value: "+=n" / "-=n" (n a number or "#x") add to or take from the old number.</summary>
        static JsonNode Change(JsonNode old, JsonNode value, Dictionary<string, string> values)
        {
            if (value is JsonValue v && v.TryGetValue(out string s) && s.Length > 2 && (s.StartsWith("+=") || s.StartsWith("-=")))
            {
                int n = int.Parse(Text(Fill(JsonValue.Create(s.Substring(2)), values)));
                return JsonValue.Create(Int(old) + (s[0] == '+' ? n : -n));
            }
            return value?.DeepClone();
        }

        /// <summary>
        /// A reply key's records: the character's own table (both_ stripped; a dict_ table holds other players' rows
        /// about the character), or the world's (other players', world.json) when the character has none.
        /// </summary>
        public JsonNode Resolve(Character ch, string key)
        {
            string bare = key.StartsWith("both_") ? key.Substring(5) : key;
            if (ch.Records.TryGetValue(bare, out var rows))
                return rows.DeepClone();
            return _world.TryGetPropertyValue(key, out var node) ? Fill(node, WorldValues) : null;
        }

        static JsonNode Fill(JsonNode node, Dictionary<string, string> values)
        {
            switch (node)
            {
                case JsonObject obj:
                    var o = new JsonObject();
                    foreach (var kv in obj)
                        o[kv.Key] = Fill(kv.Value, values);
                    return o;
                case JsonArray arr:
                    return new JsonArray(arr.Select(n => Fill(n, values)).ToArray());
                case JsonValue v when v.TryGetValue(out string s) && s.Length > 1 && values.TryGetValue(s.Substring(1), out var text):
                    if (s[0] == '$')
                        return JsonValue.Create(text);
                    if (s[0] == '#' && long.TryParse(text, out long number))
                        return JsonValue.Create(number);
                    return v.DeepClone();
                default:
                    return node?.DeepClone();
            }
        }
    }
}
