// Stand-in for the Unity engine: Resources (loads the JSON asset formats from the output's Resources folder), TextAsset, ResourceRequest.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine.Headless;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path) { return Assets.Load(path, typeof(Object)); }

        public static Object Load(string path, Type systemTypeInstance) { return Assets.Load(path, systemTypeInstance ?? typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return (T)Assets.Load(path, typeof(T)); }

        public static Object[] LoadAll(string path, Type systemTypeInstance) { return Assets.LoadAll(path, systemTypeInstance).ToArray(); }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            var list = new List<T>();
            foreach (var o in Assets.LoadAll(path, typeof(T))) list.Add((T)o);
            return list.ToArray();
        }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var req = new ResourceRequest();
            req.m_Asset = Assets.Load(path, type ?? typeof(Object));
            // The asset is loaded at once and the request is already complete when returned,
            // unlike Unity, which loads in the background over later frames.
            req.Complete();
            return req;
        }

    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;

        internal ResourceRequest() { }

        public Object asset { get { return m_Asset; } }
    }

    public class TextAsset : Object
    {
        internal byte[] m_Bytes = new byte[0];

        internal TextAsset() { }

        public string text
        {
            get
            {
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }

        public override string ToString() { return text; }
    }
}
