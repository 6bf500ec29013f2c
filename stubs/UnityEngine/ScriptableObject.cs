// Stand-in for the Unity engine: ScriptableObject, a data object living outside the scene.
using System;
using UnityEngine.Headless;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        /// <summary>
        /// Unity makes this overload public; here only code in this assembly can reach it.
        /// </summary>
        internal static ScriptableObject CreateInstance(Type type)
        {
            if (type == null || !typeof(ScriptableObject).IsAssignableFrom(type) || type.IsAbstract) return null;
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            Runtime.s_ScriptableObjects.Add(so);
            Messages.Call(so, "Awake");
            Messages.Call(so, "OnEnable");
            return so;
        }

        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }
    }
}
