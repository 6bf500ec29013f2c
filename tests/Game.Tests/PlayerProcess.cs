using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>
/// Runs the game as its player does (stubs/Player, with its own stand-in server) on typed commands,
/// and gives back what it printed: the commands' output on Out, the game and server logs on Log.
/// </summary>
public sealed class PlayerProcess
{
    public string Out;
    public string Log;

    /// <summary>The commands that take a new player from the launch to the lobby as a guest.</summary>
    public static readonly string[] ToLobby =
    {
        "frames 450",
        "click UIRoot/UI_LoginMain/Btn_LoginByAnonymous",
        "frames 100",
        "type UIRoot/UI_Login_Chara_Create/Ipt_Naming Hero1",
        "click UIRoot/UI_Login_Chara_Create/Btn_FinishRegister",
        "frames 600",
    };

    /// <summary>Plays the commands after those that take a new player to the lobby.</summary>
    public static PlayerProcess FromLobby(params string[] commands) => Play(ToLobby.Concat(commands).ToArray());

    /// <summary>How many times the part stands in the text.</summary>
    public static int Count(string text, string part) => System.Text.RegularExpressions.Regex.Matches(text, System.Text.RegularExpressions.Regex.Escape(part)).Count;

    /// <summary>Gold and diamonds on the top bar, screen by screen: gold, diamonds, gold, diamonds ...</summary>
    public int[] Money() => System.Text.RegularExpressions.Regex.Matches(Out, @"UI_CommonTop/Lst_Currency/UI_ItemCurrency(?:#2)?/Btn_Charge\]\n\s*Txt_Num  ""(\d+)""")
        .Select(m => int.Parse(m.Groups[1].Value)).ToArray();

    public static PlayerProcess Play(params string[] commands)
    {
        return PlayWith("", commands);
    }

    /// <summary>The same, the player started with options (e.g. "--with TestCommand").</summary>
    public static PlayerProcess PlayWith(string options, params string[] commands)
    {
        return PlayAt(null, options, commands);
    }

    /// <summary>The same, the stand-in server's clock (GAME_SERVER_TIME) set to the time for this run alone; null: the machine's.</summary>
    public static PlayerProcess PlayAt(string time, string options, params string[] commands)
    {
        var info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Player.dll") + "\" " + options)
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        if (time != null)
            info.Environment["GAME_SERVER_TIME"] = time;
        using var process = Process.Start(info);
        var output = process.StandardOutput.ReadToEndAsync();
        var log = process.StandardError.ReadToEndAsync();
        foreach (string command in commands.Append("quit"))
            process.StandardInput.WriteLine(command);
        process.StandardInput.Close();
        if (!process.WaitForExit(180000))
        {
            process.Kill(true);
            throw new TimeoutException("the player did not stop: " + string.Join(" | ", commands));
        }
        return new PlayerProcess { Out = output.Result, Log = log.Result };
    }
}
