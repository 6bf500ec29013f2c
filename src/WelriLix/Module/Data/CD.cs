/*
 * Holds parsed configuration tables in memory, one dictionary per ConfigSet subtype, stored under
 * that type. ParseData loads a text file through Module_Asset and reads column names from its
 * second line and rows from the fourth line on. It builds one T per row and stores the valid rows
 * under their key. Get, TryGet, Find, ContainsKey and Count then read from that table. Keys are Id
 * or SId boxed as object, so a lookup must use the same key type: an int Id is not found by its
 * string form.
 */
using System;
using System.Collections.Generic;
using WelriLix.Module.Asset;

namespace WelriLix.Module.Data
{

    /// <summary>
    /// 配置数据表DataSet
    /// </summary>
    public static class CD
    {
        /// <summary>
        /// Maps each ConfigSet type to a boxed Dictionary&lt;object, T&gt;, which GetConfigSet
        /// casts back.
        /// </summary>
        static Dictionary<Type, object> DataSets = new Dictionary<Type, object>();

        public static int GameConfigHash= 0;    //配置文件MD5值
        public static int AllConfigHash = 0;    //配置文件夹MD5值(如果分版本的话，比如amazon版本的配置md5文件需要不同)

        /// <summary>
        /// 解析原始数据
        /// </summary>
        /// <param name="_file">文件名/资源文件路径</param>
        ///<param name="_doClear">如果原来有数据，是否将原数据清除</param>
        /// <returns>文件哈希值</returns>
        public static int ParseData<T>(string _file, bool _doClear = true) where T:ConfigSet, new()
        {
            int md5 = 0;
            // md5 is filled in by LoadText and returned unchanged as the file hash.
            string[] lines = Module_Asset.LoadText(_file, ref md5);
            if (_doClear)
            {
                // Clearing drops the whole table for T. With _doClear false, a row whose key
                // already exists keeps its earlier value, because Add never overwrites.
                Clear<T>();
            }
            // Element 1 holds the column names, which ParseIndex maps to column numbers for
            // T.Parse. Elements 0 and 2 are not read, and a file with fewer than two lines throws
            // here.
            Dictionary<string, int> indexOf = ConfigSet.ParseIndex(lines[1].Split(new char[] { ',' }));
            // Data rows start at element 3 and are split on plain commas.
            for (int i = 3; i < lines.Length; i++)
            {
                var itemList = lines[i].Split(new char[] { ',' });
                T _cs = new T();
                _cs.Parse(itemList, indexOf);
                // A row with neither a non-negative Id nor a non-empty SId is logged and dropped.
                if (_cs.IsValid)
                {
                    Add<T>(_cs.GetKey(), _cs);
                }
                else
                {
                    UnityEngine.Debug.LogError("Failed to parse!");
                }
            }
            return md5;
        }

        /// <summary>
        /// 获取key-value配置数据集合
        /// </summary>
        public static Dictionary<object, T> GetConfigSet<T>() where T:ConfigSet
        {
            if (DataSets.ContainsKey(typeof(T)))
            {
                // as gives null if the stored dictionary is of another type.
                return DataSets[typeof(T)] as Dictionary<object, T>;
            }
            return null;
        }

        /// <summary>
        /// 添加一条数据记录，如果当前已经存在_key,
        /// 则保留原值，不覆盖
        /// </summary>
        /// <param name="_key">key</param>
        /// <param name="_dataset">数据</param>
        public static void Add<T>(object _key, T _dataset) where T:ConfigSet, new()
        {
            Dictionary<object, T> dict = GetConfigSet<T>();
            // The table for T is created on its first insert.
            if (dict == null)
            {
                dict = new Dictionary<object, T>();
                AddDataSet<T>(dict);
            }
            if(dict !=null && !dict.ContainsKey(_key))
            {
                dict.Add(_key, _dataset);
            }
        }

        /// <summary>
        /// 添加一份声明数据
        /// </summary>
        /// <param name="_data"></param>
        static void AddDataSet<T>(object _data) where T : ConfigSet
        {
            if (_data != null && !DataSets.ContainsKey(typeof(T)))
            {
                DataSets.Add(typeof(T), _data);
            }
        }

        public static T Get<T>(object _id) where T:ConfigSet, new()
        {
            // Stays null when the table for T or the key is missing.
            T t = null;
            Dictionary<object, T> dict = GetConfigSet<T>();
            if (dict != null)
                if (!dict.TryGetValue(_id, out t))
                {
                }
            return t;
        }

        /// <summary>
        /// Tests every row of T in dictionary order. Returns an empty list when no table exists.
        /// </summary>
        public static List<T> Find<T>(Predicate<T> _pre) where T : ConfigSet, new()
        {
            List<T> lst = new List<T>();
            Dictionary<object, T> dict = GetConfigSet<T>();
            if (dict != null)
            {
                foreach(var kv in dict)
                {
                    if(_pre(kv.Value))
                    {
                        lst.Add(kv.Value);
                    }
                }
            }
            return lst;
        }

        public static bool TryGet<T>(object _id, out T _out) where T : ConfigSet, new()
        {
            _out = Get<T>(_id);
            return _out != null;
        }

        public static bool ContainsKey<T>(object _id) where T:ConfigSet, new()
        {
            bool contained = false;
            Dictionary<object, T> dict = GetConfigSet<T>();
            if(dict != null)
            {
                contained = dict.ContainsKey(_id);
            }
            return contained;
        }

        public static int Count<T>() where T:ConfigSet, new()
        {
            int cnt = 0;
            Dictionary<object, T> dict = GetConfigSet<T>();
            if (dict != null)
            {
                cnt = dict.Count;
            }
            return cnt;
        }

        public static void Clear<T>() where T:ConfigSet, new()
        {
            if (DataSets.ContainsKey(typeof(T)))
            {
                DataSets.Remove(typeof(T));
            }
        }
    }
}
