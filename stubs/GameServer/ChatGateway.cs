// Stand-in for the game's chat gateway: rooms on a loopback TCP port, one JSON object per line each way (SocketManager's format).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace GameServer
{
    /// <summary>
    /// {"cmd":"login","room_id":n,"access_token":t} enters a room and is answered {"room_id":"n"};
    /// {"cmd":"say","content":c,"recevier_id":r,"message_type":m} sends a chat_message_info row to the room
    /// (or to the receiver and the sender when r is a character id). Answers use the HTTP reply format.
    /// </summary>
    sealed class ChatGateway : IDisposable
    {
        sealed class Connection
        {
            public StreamWriter Writer;
            public Character Character;
            public int Room;
        }

        readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        readonly List<Connection> _connections = new List<Connection>();
        readonly Store _store;
        readonly object _storeLock;
        readonly Action<string> _log;
        int _nextMessageId = 1;

        public ChatGateway(Store store, object storeLock, Action<string> log)
        {
            _store = store;
            _storeLock = storeLock;
            _log = log;
            _listener.Start();
            Task.Run(Accept);
        }

        public string Address => "127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port;

        public void Dispose() => _listener.Stop();

        async Task Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = await _listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Serve(client));
            }
        }

        void Serve(TcpClient client)
        {
            var conn = new Connection { Writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true } };
            lock (_connections) _connections.Add(conn);
            try
            {
                var reader = new StreamReader(client.GetStream(), Encoding.UTF8);
                string line;
                while ((line = reader.ReadLine()) != null)
                    Handle(conn, JsonNode.Parse(line).AsObject());
            }
            catch (IOException) { }
            finally
            {
                lock (_connections) _connections.Remove(conn);
                client.Close();
            }
        }

        void Handle(Connection conn, JsonObject msg)
        {
            string cmd = (string)msg["cmd"];
            _log?.Invoke("CHAT " + cmd + " " + msg.ToJsonString());
            if (cmd == "login")
            {
                lock (_storeLock) conn.Character = _store.CharacterByToken((string)msg["access_token"]);
                if (conn.Character == null)
                {
                    Send(conn, Reply(Server.ErrorNotLoggedIn, "Please log in again.", null, null));
                    return;
                }
                conn.Room = (int)msg["room_id"];
                Send(conn, Reply(0, "", "room_id", JsonValue.Create(conn.Room.ToString())));
            }
            else if (cmd == "say" && conn.Character != null)
            {
                var ci = conn.Character.Row("character_info");
                int receiver = (int)msg["recevier_id"];
                var row = new JsonObject
                {
                    ["id"] = _nextMessageId++, ["sender_id"] = conn.Character.Id, ["recevier_id"] = receiver, ["recevier_group_id"] = conn.Room,
                    ["type"] = receiver > 0 ? "private" : "world", ["sender_avatar"] = ci["avatar"]?.DeepClone(), ["sender_name"] = ci["name"]?.DeepClone(),
                    ["message_type"] = (string)msg["message_type"], ["content"] = (string)msg["content"], ["timestamp"] = _store.Now(),
                };
                string line = Reply(0, "", "chat_message_info", new JsonArray(row));
                List<Connection> targets;
                lock (_connections)
                    targets = _connections.Where(c => c.Character != null && (receiver > 0 ? c.Character.Id == receiver || c == conn : c.Room == conn.Room)).ToList();
                foreach (var c in targets)
                    Send(c, line);
            }
        }

        static string Reply(int code, string desc, string key, JsonNode value)
        {
            var obj = new JsonObject { ["error_code"] = new JsonObject { ["code"] = code, ["desc"] = desc }.ToJsonString(Server.JsonOptions) };
            if (key != null)
                obj[key] = value is JsonValue v && v.TryGetValue(out string s) ? s : value.ToJsonString(Server.JsonOptions);
            return obj.ToJsonString(Server.JsonOptions);
        }

        static void Send(Connection conn, string line)
        {
            lock (conn) conn.Writer.WriteLine(line);
        }
    }
}
