/*
 * Base class for one row of a config table. Subclasses fill Id or SId in Parse, and CD stores the
 * row under GetKey. A row is valid when Id is non-negative or SId is non-empty. GetKey prefers the
 * int Id and falls back to SId when Id is negative.
 */
using System.Collections.Generic;

namespace WelriLix.Module.Data
{
    /// <summary>
    /// 配置数据集抽象类
    /// </summary>
    public abstract class ConfigSet
    {
        public ConfigSet()
        {
            Id = -1;
            SId = string.Empty;
        }
        public int Id { get; protected set; }
        public string SId { get; protected set; }
        public bool IsValid { get { return Id >= 0 || !string.IsNullOrEmpty(SId); }}
        public abstract void Parse(string[] _itemList, Dictionary<string, int> _idxOf);
        public object GetKey() { return Id < 0 ? SId : (object)Id; }

        /// <summary>
        /// The first occurrence of a duplicate column name wins, and later ones are logged and
        /// ignored. Null input gives an empty map.
        /// </summary>
        public static Dictionary<string, int> ParseIndex(string[] _itemList)
        {
            Dictionary<string, int> idxOf = new Dictionary<string, int>();
            if (_itemList != null)
            {
                for (int i = 0; i < _itemList.Length; ++i)
                {
                    if (!idxOf.ContainsKey(_itemList[i]))
                    {
                        idxOf.Add(_itemList[i], i);
                    }
                    else
                    {
                        UnityEngine.Debug.LogError("Duplicate column found: " + _itemList[i] + " at: " + i);
                    }
                }
            }
            return idxOf;
        }

        public override string ToString()
        {
            return "Id: " + Id;
        }
    }
}
