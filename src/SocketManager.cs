using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;
using UnityEngine;
using WelriLix.Util.Notify;

/// <summary>
/// The chat connection to a room's gateway (chat_room_info.gateway_address, "host:port"), one JSON object
/// per line each way. The client sends {"cmd":"login",...} and {"cmd":"say",...}; the gateway answers in
/// the reply format of the HTTP protocols: {"room_id":"5"} once a room is entered, "chat_message_info" rows
/// for messages. Lines are read on a background thread and handled in Update, on the main thread. Each command
/// the client sends is answered by one line to it; as the headless player waits for an HTTP reply within its frame,
/// Update waits for the lines still owed, so that a run of frames gives the same result however busy the machine is.
/// </summary>
public class SocketManager : MonoBehaviour
{
    static SocketManager _instance;

    public static SocketManager Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("SocketManager");
                _instance = go.AddComponent<SocketManager>();
                DontDestroyOnLoad(go);
            }
            return _instance;
        }
    }

    public bool connected = false;

    TcpClient _client;
    StreamWriter _writer;
    // A null line marks the end of the connection.
    readonly Queue<string> _received = new Queue<string>();
    // Lines owed to the commands sent.
    int _awaited;

    public void Open(string address)
    {
        Close();
        try
        {
            string[] parts = address.Split(':');
            _client = new TcpClient(parts[0], int.Parse(parts[1]));
            _writer = new StreamWriter(_client.GetStream(), new UTF8Encoding(false));
            _writer.AutoFlush = true;
            StreamReader reader = new StreamReader(_client.GetStream(), Encoding.UTF8);
            Thread thread = new Thread(() => Receive(reader));
            thread.IsBackground = true;
            thread.Start();
            connected = true;
        }
        catch (Exception e)
        {
            Debug.LogError("SocketManager.Open " + address + " failed: " + e.Message);
            connected = false;
        }
    }

    void Receive(StreamReader reader)
    {
        try
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                lock (_received)
                {
                    _received.Enqueue(line);
                    Monitor.PulseAll(_received);
                }
            }
        }
        catch (IOException)
        {
        }
        catch (ObjectDisposedException)
        {
        }
        lock (_received)
        {
            _received.Enqueue(null);
            Monitor.PulseAll(_received);
        }
    }

    public void Login(int room_id)
    {
        JsonData msg = new JsonData();
        msg["cmd"] = "login";
        msg["room_id"] = room_id;
        msg["access_token"] = DataManager.my_access_token;
        Send(msg);
    }

    public void Say(string content, int recevier_id, string message_type)
    {
        JsonData msg = new JsonData();
        msg["cmd"] = "say";
        msg["content"] = content;
        msg["recevier_id"] = recevier_id;
        msg["message_type"] = message_type;
        Send(msg);
    }

    public void Close()
    {
        connected = false;
        if (_client != null)
        {
            _client.Close();
            _client = null;
        }
    }

    void Send(JsonData msg)
    {
        if (!connected)
            return;
        try
        {
            _writer.WriteLine(msg.ToJson());
            lock (_received)
                _awaited++;
        }
        catch (IOException e)
        {
            Debug.LogError("SocketManager.Send failed: " + e.Message);
            Close();
        }
    }

    /// <summary>
    /// A room entry is broadcast as Storage_room_id (UIFeatureChat enters the room); messages go through
    /// DataManager into my_chat_message_info_arr, which UIFeatureChat takes on Server_GetOfflineMessage.
    /// </summary>
    void Update()
    {
        while (true)
        {
            string line;
            lock (_received)
            {
                if (_received.Count == 0 && _awaited > 0 && connected)
                    Monitor.Wait(_received, TimeSpan.FromSeconds(10));
                if (_received.Count == 0)
                {
                    _awaited = 0;
                    break;
                }
                line = _received.Dequeue();
                if (_awaited > 0)
                    _awaited--;
            }
            if (line == null)
            {
                connected = false;
                continue;
            }
            JsonData data = JsonMapper.ToObject(line);
            if (data.Keys.Contains("room_id"))
            {
                NotifyMgr.Broadcast<int>("Storage_room_id", int.Parse(data["room_id"].ToString()));
            }
            else
            {
                NotifyMgr.Broadcast<int>("Server_GetOfflineMessage", DataManager.parseServerData(line, "Chat"));
            }
        }
    }
}
