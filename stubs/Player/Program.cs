// Stand-in for the Unity player: starts the game server stand-in, builds the first scene and runs the engine loop on
// the commands typed on stdin (click, type, key, button, frames N, screen, help, quit), printing each one's output.
//
// The game advances only on `frames N` (N frames of 1/30 s game time; an HTTP reply is waited for within its frame),
// so a person reading the screen and a script piping commands see the same, repeatable run:
//     printf 'frames 450\nscreen\n' | dotnet run --project stubs/Player
// (about 450 frames bring the login screen). `key` and `button` take effect in the frames run after them.
// End of input or `quit` stops.
// Settings: --server URL (or GAME_SERVER_URL) uses that game server instead of starting the stand-in on a free
// 127.0.0.1 port; --data DIR (or GAME_DATA_DIR) is Application.persistentDataPath, where the stand-in server keeps its
// accounts and characters too (GameServer.json), so a later run with the same folder comes back to them (default: a new
// folder under the system temp folder, removed at the end); --with A,B puts the game's test
// MonoBehaviours A and B in the first scene, as a developer drops them in (TestCommand: the console line; ProtocolTest,
// ProtocolTestManual: the protocol test panels).
// Game and server logs go to stderr, command output to stdout.
using System;
using System.IO;
using UnityEngine.Headless;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string serverUrl = Setting(args, "--server", "GAME_SERVER_URL");
            string dataPath = Setting(args, "--data", "GAME_DATA_DIR");
            string with = Setting(args, "--with", null);
            bool ownData = dataPath == null;
            if (ownData)
            {
                dataPath = Path.Combine(Path.GetTempPath(), "game-player-" + Guid.NewGuid().ToString("N"));
            }

            GameServer.Server server = null;
            if (serverUrl == null)
            {
                server = new GameServer.Server(0, ownData ? null : Path.Combine(dataPath, "GameServer.json"));
                server.Log = Console.Error;
                server.Start();
                serverUrl = server.BaseUrl;
            }

            try
            {
                Engine.Reset(dataPath);
                Scene.Start(serverUrl, with == null ? new string[0] : with.Split(','));
                Console.WriteLine("game server " + serverUrl + ", data " + dataPath);
                Console.WriteLine("the game moves only on 'frames N' (30 a second); 'help' lists the commands");
                bool prompt = !Console.IsInputRedirected;
                while (true)
                {
                    if (prompt) Console.Write("> ");
                    string line = Console.ReadLine();
                    if (line == null || line.Trim() == "quit") break;
                    string output = Engine.Command(line);
                    if (line.Trim() == "help") output += "\nquit                stop the game";
                    if (output.Length > 0) Console.WriteLine(output);
                }
                Engine.Quit();
            }
            finally
            {
                if (server != null) server.Dispose();
                if (ownData && Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
            }
            return 0;
        }

        static string Setting(string[] args, string option, string variable)
        {
            int i = Array.IndexOf(args, option);
            if (i >= 0 && i + 1 < args.Length) return args[i + 1];
            string value = variable == null ? null : Environment.GetEnvironmentVariable(variable);
            return string.IsNullOrEmpty(value) ? null : value;
        }
    }
}
