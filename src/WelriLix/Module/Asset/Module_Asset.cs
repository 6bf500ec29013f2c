using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Utility;

namespace WelriLix.Module.Asset
{
    /// <summary>
    /// Kinds of asset the module loads.
    /// </summary>
    public enum Enum_AssetTyp
    {
        UI,
        Model,
    }

    /// <summary>
    /// Loads assets by name through AssetManager: from the asset bundle that holds the name, or
    /// else from Resources.
    /// </summary>
    public class Module_Asset
    {
        private static Module_Asset _instance;

        public static Module_Asset instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Module_Asset();
                }
                return _instance;
            }
        }

        /// <summary>
        /// A new instance of the named prefab, or null (logged) when there is none.
        /// </summary>
        public GameObject LoadPrefab(string name, Enum_AssetTyp typ)
        {
            GameObject prefab = AssetManager.Instance.LoadAsset(name, typeof(GameObject), true) as GameObject;
            if (prefab == null)
            {
                Debug.LogError("====== WelriLix / Module / Asset ===> " + typ + " asset not found: " + name);
                return null;
            }
            return UnityEngine.Object.Instantiate(prefab);
        }

        public GameObject LoadModel(string name)
        {
            return LoadPrefab(name, Enum_AssetTyp.Model);
        }

        /// <summary>
        /// The lines of a text asset; md5 gets a hash of its text (the first four bytes of its MD5),
        /// to tell one version of the file from another.
        /// </summary>
        public static string[] LoadText(string file, ref int md5)
        {
            TextAsset asset = AssetManager.Instance.LoadAsset(file, typeof(TextAsset), true) as TextAsset;
            if (asset == null)
            {
                Debug.LogError("====== WelriLix / Module / Asset ===> text not found: " + file);
                return new string[0];
            }
            string text = asset.text;
            using (MD5 hasher = MD5.Create())
            {
                md5 = BitConverter.ToInt32(hasher.ComputeHash(Encoding.UTF8.GetBytes(text)), 0);
            }
            return text.Replace("\r\n", "\n").Split('\n');
        }
    }
}
