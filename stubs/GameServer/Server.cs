// Stand-in for the game's server: answers the client's POST /<Protocol>.php requests on 127.0.0.1 from in-memory records.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.BZip2;

namespace GameServer
{
    /// <summary>One request as it came in: the protocol, its form fields and the answer's error code.</summary>
    public sealed class LoggedRequest
    {
        public string Protocol;
        public Dictionary<string, string> Fields;
        public string AccessToken;
        public int ErrorCode;

        public override string ToString()
        {
            var sb = new StringBuilder("POST /" + Protocol + ".php");
            foreach (var kv in Fields)
                sb.Append(' ').Append(kv.Key).Append('=').Append(kv.Value);
            if (!string.IsNullOrEmpty(AccessToken))
                sb.Append(" [character_access_token=").Append(AccessToken).Append(']');
            return sb.Append(" -> ").Append(ErrorCode).ToString();
        }
    }

    /// <summary>
    /// Listens on 127.0.0.1 only. Each reply is one JSON object whose values are JSON texts held in strings
    /// (the client reads each top-level value with LitJson's JsonData.ToString(), which gives a string's text
    /// but not an object's), error_code first; it is sent as Base64 of BZip2 of UTF-8, or as plain JSON when
    /// the form has ignore_bz=1.
    /// </summary>
    public sealed class Server : IDisposable
    {
        public const int ErrorNotLoggedIn = 1;
        public const int ErrorUnknownProtocol = 2;
        public const int ErrorWrongPassword = 1001;
        public const int ErrorAccountExists = 1002;
        public const int ErrorNameTaken = 1003;
        public const int ErrorNoCharacter = 1004;
        public const int ErrorNameEmpty = 1005;
        public const int ErrorAccountFull = 1006;
        public const int ErrorUnpaid = 3001;
        /// <summary>An item request the character's records do not allow (too few items, gold short).</summary>
        public const int ErrorRefused = 3101;

        internal static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        readonly HttpListener _listener = new HttpListener();
        readonly List<LoggedRequest> _requests = new List<LoggedRequest>();
        readonly object _lock = new object();
        readonly Store _store;
        ChatGateway _chat;
        Task _loop;

        /// <summary>Where each request line is also written (the player's console); null writes nowhere.</summary>
        public TextWriter Log;

        /// <summary>ShopBuyIAP answers unpaid unless the caller (a test) sets this.</summary>
        public bool GrantPurchases;

        public int Port { get; }
        public string BaseUrl => "http://127.0.0.1:" + Port + "/";

        /// <param name="port">0 picks a free port.</param>
        /// <param name="saveFile">Keeps the accounts and characters in this file across runs (null: in memory only).</param>
        public Server(int port = 0, string saveFile = null)
        {
            _store = Store.Load(saveFile);
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            _listener.Prefixes.Add(BaseUrl);
        }

        public void Start()
        {
            _chat = new ChatGateway(_store, _lock, line => Log?.WriteLine(line));
            _store.WorldValues["gateway"] = _chat.Address;
            _listener.Start();
            _loop = Task.Run(Loop);
        }

        public void Dispose()
        {
            _chat?.Dispose();
            try { _listener.Stop(); _listener.Close(); } catch (ObjectDisposedException) { }
        }

        /// <summary>Every request so far, oldest first.</summary>
        public List<LoggedRequest> Requests
        {
            get { lock (_lock) return new List<LoggedRequest>(_requests); }
        }

        async Task Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await _listener.GetContextAsync(); }
                catch (Exception) { return; }
                try { Handle(ctx); }
                catch (Exception e)
                {
                    Log?.WriteLine("GameServer: " + e);
                    ctx.Response.StatusCode = 500;
                    ctx.Response.Close();
                }
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath.TrimStart('/');
            if (ctx.Request.HttpMethod != "POST" || !path.EndsWith(".php"))
            {
                ctx.Response.StatusCode = 404;
                ctx.Response.Close();
                return;
            }
            string body;
            using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            var fields = ParseForm(body);
            var req = new LoggedRequest { Protocol = path.Substring(0, path.Length - 4), Fields = fields, AccessToken = ctx.Request.Headers["character_access_token"] };

            Reply reply;
            lock (_lock)
            {
                reply = Answer(req.Protocol, fields, req.AccessToken);
                if (reply.Code == 0)
                    _store.Save();
                req.ErrorCode = reply.Code;
                _requests.Add(req);
            }
            Log?.WriteLine(req.ToString());

            string json = reply.ToJson();
            string text = fields.TryGetValue("ignore_bz", out var bz) && bz == "1" ? json : Encode(json);
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            ctx.Response.ContentType = "text/plain; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        static Dictionary<string, string> ParseForm(string body)
        {
            var fields = new Dictionary<string, string>();
            foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
                fields[key] = eq < 0 ? string.Empty : WebUtility.UrlDecode(pair.Substring(eq + 1));
            }
            return fields;
        }

        /// <summary>Base64 of BZip2 of the UTF-8 text, as HttpManager.DeCompress reads it.</summary>
        public static string Encode(string json)
        {
            var mem = new MemoryStream();
            using (var bz = new BZip2OutputStream(mem))
            {
                byte[] raw = Encoding.UTF8.GetBytes(json);
                bz.Write(raw, 0, raw.Length);
            }
            return Convert.ToBase64String(mem.ToArray());
        }

        /// <summary>Keys in order, each value a JSON text; error_code is always the first key.</summary>
        sealed class Reply
        {
            public int Code;
            readonly List<KeyValuePair<string, JsonNode>> _items = new List<KeyValuePair<string, JsonNode>>();

            public Reply(int code = 0, string desc = "")
            {
                Code = code;
                _items.Add(new KeyValuePair<string, JsonNode>("error_code", new JsonObject { ["code"] = code, ["desc"] = desc }));
            }

            public Reply Add(string key, JsonNode value)
            {
                if (value != null)
                    _items.Add(new KeyValuePair<string, JsonNode>(key, value));
                return this;
            }

            public string ToJson()
            {
                var obj = new JsonObject();
                foreach (var kv in _items)
                    obj[kv.Key] = kv.Value.ToJsonString(JsonOptions);
                return obj.ToJsonString(JsonOptions);
            }
        }

        Reply Answer(string protocol, Dictionary<string, string> f, string token)
        {
            string Field(string name) => f.TryGetValue(name, out var v) ? v : string.Empty;
            switch (protocol)
            {
                case "GetPrototypeConfig":
                    return new Reply().Add("prototype_config", _store.PrototypeConfig());
                case "GetPrototypeStorage":
                {
                    var reply = new Reply();
                    foreach (string name in Field("filter").Split('|', StringSplitOptions.RemoveEmptyEntries))
                        reply.Add(name, _store.Table(name));
                    return reply;
                }
                case "CreateAccount":
                {
                    var account = _store.CreateAccount(Field("account_name"), Field("password"));
                    if (account == null)
                        return new Reply(ErrorAccountExists, "This account name is taken.");
                    return new Reply().Add("account_info", account.Info(_store.Now()));
                }
                case "LoginAccount":
                {
                    var account = _store.FindAccount(Field("account_name"));
                    if (account == null || account.Password != Field("password"))
                        return new Reply(ErrorWrongPassword, "Wrong account name or password.");
                    account.Token = Store.NewToken();
                    return new Reply().Add("account_info", account.Info(_store.Now()));
                }
            }

            // Account calls carry account_token; once a character is entered, the character_access_token header.
            var acc = _store.AccountByToken(Field("account_token"));
            switch (protocol)
            {
                case "GetCharacters":
                    if (acc == null)
                        return new Reply(ErrorNotLoggedIn, "Please log in again.");
                    return CharacterList(acc);
                case "CreateCharacter":
                {
                    if (acc == null)
                        return new Reply(ErrorNotLoggedIn, "Please log in again.");
                    int.TryParse(Field("career"), out int career);
                    if (Field("name") == "")
                        return new Reply(ErrorNameEmpty, "Please enter a name.");
                    if (_store.CharactersOf(acc).Count() >= Store.CharacterSlots)
                        return new Reply(ErrorAccountFull, "This account has no free character slot.");
                    if (_store.CreateCharacter(acc, Field("name"), Field("avatar"), career) == null)
                        return new Reply(ErrorNameTaken, "This name is taken.");
                    return CharacterList(acc);
                }
                case "DeleteCharacter":
                {
                    int.TryParse(Field("character_id"), out int id);
                    var ch = acc == null ? null : _store.Character(id);
                    if (ch == null || ch.AccountId != acc.Id)
                        return new Reply(ErrorNoCharacter, "This character does not exist.");
                    _store.DeleteCharacter(ch);
                    return CharacterList(acc);
                }
                case "EnterCharacter":
                {
                    int.TryParse(Field("character_id"), out int id);
                    var ch = acc == null ? null : _store.Character(id);
                    if (ch == null || ch.AccountId != acc.Id)
                        return new Reply(ErrorNoCharacter, "This character does not exist.");
                    ch.Enter(Store.NewToken(), _store.Now());
                    _store.NewDay(ch);
                    return Records(new Reply(), ch, protocol);
                }
            }

            var me = _store.CharacterByToken(token);
            if (me == null)
                return new Reply(ErrorNotLoggedIn, "Please log in again.");
            if (protocol == "ShopBuyIAP" && !GrantPurchases)
                return new Reply(ErrorUnpaid, "The payment was not confirmed.");
            if (!_store.Protocols.ContainsKey(protocol))
                return new Reply(ErrorUnknownProtocol, "Unknown request " + protocol + ".");
            var error = _store.Error(protocol, f);
            if (error != null)
                return new Reply((int)error["code"], (string)error["desc"]);
            // The temp bag holds what this request yields, and nothing from earlier ones.
            me.List("temp_bag_info").Clear();
            // a day passed since the last request starts the new day's records before any rule reads them
            _store.NewDay(me);
            if (protocol == "StoryComplete")
                _store.StoryComplete(me, f);
            string refused = _store.Items(me, protocol, f) ?? _store.Daily(me, protocol, f) ?? _store.Shop(me, protocol, f)
                ?? _store.Social(me, protocol, f) ?? _store.Battle(me, protocol, f);
            if (refused != null)
                return new Reply(ErrorRefused, refused);
            _store.Apply(me, protocol, f);
            return Records(new Reply(), me, protocol, f);
        }

        /// <summary>character_info rows of the account's characters, with their items and equipment slots for the select screen.</summary>
        Reply CharacterList(Account acc)
        {
            var rows = new JsonArray();
            var items = new JsonArray();
            var slots = new JsonArray();
            foreach (var ch in _store.CharactersOf(acc))
            {
                rows.Add(ch.Row("character_info").DeepClone());
                foreach (var n in ch.List("item_info")) items.Add(n.DeepClone());
                foreach (var n in ch.List("equipslot_info")) slots.Add(n.DeepClone());
            }
            return new Reply().Add("character_info", rows).Add("dict_item_info", items).Add("dict_equipslot_info", slots);
        }

        /// <summary>The reply keys protocols.json lists for the protocol, from the character's records or the world's.</summary>
        Reply Records(Reply reply, Character ch, string protocol, Dictionary<string, string> fields = null)
        {
            foreach (string key in _store.ReplyKeys(protocol))
                reply.Add(key, _store.Filter(protocol, key, _store.Resolve(ch, key), fields));
            return reply;
        }
    }
}
