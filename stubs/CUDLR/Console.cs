// Stand-in for the CUDLR plug-in: the console that runs [Command] methods from a typed line (no HTTP server).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace CUDLR
{
    public static class Console
    {
        static List<KeyValuePair<CommandAttribute, MethodInfo>> m_commands;

        /// <summary>
        /// Runs the command whose name is the longest whole-word prefix of the line (case-insensitive);
        /// the remaining words are its arguments. Returns whether a command ran.
        /// </summary>
        public static bool Run(string line)
        {
            if (m_commands == null)
            {
                RegisterCommands();
            }
            string[] words = (line ?? string.Empty).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            MethodInfo best = null;
            int bestLength = 0;
            foreach (var pair in m_commands)
            {
                string[] name = pair.Key.m_command.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (name.Length == 0 || name.Length > words.Length || name.Length <= bestLength)
                {
                    continue;
                }
                bool match = true;
                for (int i = 0; i < name.Length && match; i++)
                {
                    match = string.Equals(name[i], words[i], StringComparison.OrdinalIgnoreCase);
                }
                if (match)
                {
                    best = pair.Value;
                    bestLength = name.Length;
                }
            }
            if (best == null)
            {
                return false;
            }
            string[] args = new string[words.Length - bestLength];
            Array.Copy(words, bestLength, args, 0, args.Length);
            object[] parameters = best.GetParameters().Length == 0 ? null : new object[] { args };
            // The command runs at once on the caller's thread and m_runOnMainThread is never read,
            // unlike CUDLR, which queues main-thread commands and runs them from its update.
            best.Invoke(null, BindingFlags.DoNotWrapExceptions, null, parameters, null);
            return true;
        }

        static void RegisterCommands()
        {
            m_commands = new List<KeyValuePair<CommandAttribute, MethodInfo>>();
            foreach (Type type in typeof(Console).Assembly.GetTypes())
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                {
                    CommandAttribute attr = method.GetCustomAttribute<CommandAttribute>();
                    if (attr != null)
                    {
                        m_commands.Add(new KeyValuePair<CommandAttribute, MethodInfo>(attr, method));
                    }
                }
            }
        }
    }
}
