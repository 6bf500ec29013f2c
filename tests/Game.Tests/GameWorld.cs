using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine.Headless;
using WelriLix.Util.Notify;

/// <summary>
/// A fresh game in this process, as a new start of the program would have it: the engine's objects gone, no listener
/// left on the notification hub, and the game's lazily made singletons forgotten so that they are made again.
/// </summary>
static class GameWorld
{
    public static void Reset(string persistentDataPath = null)
    {
        Engine.Reset(persistentDataPath);
        ((IDictionary)typeof(NotifyMgr).GetField("listeners", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        foreach (var type in typeof(NotifyMgr).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
            foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (field.FieldType == type && !field.IsInitOnly && !field.IsLiteral)
                    field.SetValue(null, null);
    }
}
