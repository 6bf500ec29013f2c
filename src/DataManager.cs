/*
 * Turns server JSON responses and cached files into the static stores on PrototypeStorage.Instance
 * and DataStorage.Instance, matching JSON member names to types and fields through reflection,
 * then broadcasts change notices through NotifyMgr. parseServerData handles responses; generic
 * helpers such as getDictFromJson, FilterFromJson and AppendArrayToDictFromJson are reached
 * through non-generic wrappers that bind the type argument at runtime. Prototype start-up is a
 * chain: initPrototype loads cached files and requests the config, its success callback
 * compareAndRequest requests only changed sets, and that request's success callback
 * savePrototypeConfig writes the config back. The boardcast flag, localConfig and data_change_log
 * are static state shared by these calls, and this class only ever appends to data_change_log.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using LitJson;
using System.Linq;
using System.Reflection;
using WelriLix.Util.Notify;



public class DataManager : MonoBehaviour
{
    /// <summary>
    /// When true, the init chain broadcasts Server_PrototypeInit_Progress values; initPrototype
    /// sets it from its argument and savePrototypeConfig sets it back to true at the end.
    /// </summary>
    public static bool boardcast = true;

    /// <summary>
    /// Each delegate is created on first use and cached, so repeated init runs hand ProtocolManager
    /// the same instances.
    /// </summary>
    private static CustomCallbackDelegate customCompareAndRequestCallback;
    private static CustomCallbackDelegate customFailedCallback;
    private static CustomCallbackDelegate savePrototypeCallback;
    private static CustomCallbackDelegate customErrorCallback;

    public static string data_change_log = string.Empty;
    /// <summary>
    /// Replaced whenever a response carries an error_code member; its code becomes
    /// parseServerData's return value.
    /// </summary>
    public static error_code s_LastError = new error_code();
    /// <summary>
    /// Prototype configs keyed by name, copied from the cached files before the server config
    /// arrives, so compareAndRequest can compare updatetime per name.
    /// </summary>
    public static Dictionary<string, prototype_config> localConfig = new Dictionary<string, prototype_config>();

    public static error_code getLastError
    {
        get
        {
            return s_LastError;
        }
    }
    public static string my_account_token
    {
        get
        {
            return DataStorage.Instance.my_account_info.account_token;
        }
    }
    public static string my_access_token
    {
        get
        {
            return DataStorage.Instance.my_character_info.access_token;
        }
    }
    /// <summary>
    /// Returns 0 when no character info is loaded; checkKeyValueFromData compares record keys
    /// against this value.
    /// </summary>
    public static int my_character_id
    {
        get
        {
            if (DataStorage.Instance.my_character_info != null)
            {
                return DataStorage.Instance.my_character_info.id;
            }
            return 0;
        }
    }
    public static int my_guild_id
    {
        get
        {
            if (DataStorage.Instance.my_character_info != null)
            {
                return DataStorage.Instance.my_character_info.guild_id;
            }
            return 0;
        }
    }

    /// <summary>
    /// Parses a JSON object whose member names are type names and applies each member to every
    /// matching storage field. Returns 404 when parsing throws JsonException or yields null;
    /// otherwise returns the code from the last error_code member processed, or 0. Notice names are
    /// collected while members are applied and broadcast only after the loop, so listeners see the
    /// store fully updated. parameters is not read here.
    /// </summary>
    public static int parseServerData(string data, string protocol_name = "", Dictionary<string, string> parameters = null)
    {
        int ret = 0;

        List<string> notifyArr = new List<string>();

        JsonData jsondata = null;
        try
        {
            jsondata = JsonMapper.ToObject(data);
        }
        catch (JsonException)
        {
            jsondata = null;
        }
        if (jsondata == null)
        {
            data_change_log += "Php error: " + data;

            Debug.LogError(data_change_log);
            return 404;
        }

        foreach (KeyValuePair<string, JsonData> item in jsondata)
        {
            string member_name = item.Key;
            string json_data = item.Value.ToString();

            // filter the data that is only for php by 'dict_' prefix
            int whoAcquired = 0;
            // Both prefixes are five characters, so Substring(5) strips either. whoAcquired gates
            // only the my_ fields (allowed for 0 and 1) and the DataStorage dict_..._arr field
            // (allowed for 1 and 2). For example, "dict_character_info" becomes "character_info"
            // with whoAcquired 2, which fills no my_ field.
            if (member_name.StartsWith("dict_"))
            {
                member_name = member_name.Substring(5);
                whoAcquired = 2; // 2: only for php
            }
            else if (member_name.StartsWith("both_"))
            {
                member_name = member_name.Substring(5);
                whoAcquired = 1; // 1: both for client & php
            }

            if (json_data == string.Empty)
            {
                continue;
            }

            // checkingKey names the record field that must match my character or guild id, and
            // core_name names the identity field of list entries; both stay empty when the maps
            // have no entry for this member.
            string checkingKey = string.Empty;
            string core_name = string.Empty;
            if (DataStorage.Instance.KeyForStorage.ContainsKey(member_name))
            {
                checkingKey = DataStorage.Instance.KeyForStorage[member_name];
            }
            if (DataStorage.Instance.CoreForStorage.ContainsKey(member_name))
            {
                core_name = DataStorage.Instance.CoreForStorage[member_name];
            }
            // With an unqualified name, Type.GetType looks only in the executing assembly and the
            // core library, so members not named exactly like such a type are ignored.
            Type type = System.Type.GetType(member_name);
            if (type != null)
            {
                // One member may fill several fields: s_X for a single prototype object, dict_X
                // for prototypes by id, my_X for my own record, DataStorage dict_X for records of
                // many owners, my_X_arr for my list, and dict_X_arr for lists per owner. A field
                // that does not exist is null and skipped.
                FieldInfo s_field = PrototypeStorage.Instance.GetType().GetField("s_" + member_name);
                FieldInfo dict_field = PrototypeStorage.Instance.GetType().GetField("dict_" + member_name);
                FieldInfo my_filed = DataStorage.Instance.GetType().GetField("my_" + member_name); // DataStorage 对象参数
                FieldInfo dict_ds_field = DataStorage.Instance.GetType().GetField("dict_" + member_name);
                FieldInfo my_array_dist_field = DataStorage.Instance.GetType().GetField("my_" + member_name + "_arr");
                FieldInfo dict_ds_array_filed = DataStorage.Instance.GetType().GetField("dict_" + member_name + "_arr");

                // refresh static error_code object
                if (member_name == "error_code")
                {
                    // ret only reflects error_code members already processed, so the
                    // character_info branch below is skipped only when an earlier member carried a
                    // nonzero code. This notice is broadcast immediately rather than queued.
                    s_LastError = JsonUtility.FromJson<error_code>(json_data);
                    ret = s_LastError.code;

                    data_change_log += "(" + ret.ToString() + ")" + s_LastError.desc + "\n";

                    NotifyMgr.Broadcast<int>("Storage_error_code", ret);
                }

                if (member_name == "character_info")
                {
                    // For these two protocols only, my_character_info is replaced outright and a
                    // notice is queued for each special notify path under character_info; for
                    // example "character_info.gold" becomes "Storage_my_character_info_gold". The
                    // later my_ step then compares against this new object.
                    if (protocol_name == "EnterCharacter" || protocol_name == "GMTimeForward")
                    {
                        if (ret == 0)
                        {
                            character_info ch_info = (character_info)FilterFromJson<character_info>(json_data, string.Empty);

                            DataStorage.Instance.my_character_info = ch_info;

                            foreach (string special in SpecialNotify.m_speical_nofity_arr)
                            {
                                if (special.Contains("character_info."))
                                {
                                    // Storage_my_character_info_gold
                                    notifyArr.Add("Storage_my_" + special.Replace(".", "_"));
                                }
                            }
                        }
                    }
                }

                // put updated response data to prototype storage
                if (s_field != null && !JsonHelper.isJsonArray(json_data))
                {
                    // A non-array value goes into the s_ field and is also written to
                    // Storage/s_X.txt so LoadPrototype can restore it on the next start.
                    s_field.SetValue(PrototypeStorage.Instance, JsonUtility.FromJson(json_data, type));

                    SavePrototype(s_field.Name, "Storage", json_data);
                }

                if (dict_field != null && JsonHelper.isJsonArray(json_data))
                {
                    // An array replaces the whole dict_ field with a dictionary keyed by id.
                    // prototype_config is not written here; savePrototypeConfig writes it only
                    // after GetPrototypeStorage succeeds, so if that request fails the file keeps
                    // the old updatetime values.
                    dict_field.SetValue(PrototypeStorage.Instance, getDictFromJson(json_data, type, "id"));

                    if (member_name != "prototype_config")
                    {
                        SavePrototype(dict_field.Name, "Storage", json_data);
                    }
                    notifyArr.Add("Storage_dict_" + type);
                }

                // FilterFromJson returns the object itself for non-array JSON, or the first array
                // record whose checkingKey matches my id. A null result means no record is mine,
                // and the field keeps its old value.
                if (whoAcquired <= 1 && my_filed != null)
                {
                    object value = FilterFromJson(json_data, type, checkingKey);
                    if (value != null)
                    {
                        object src = my_filed.GetValue(DataStorage.Instance);

                        my_filed.SetValue(DataStorage.Instance, value);
                        MemberInfo[] memberInfo = value.GetType().GetMembers();

                        if (src == null)
                        {
                            notifyArr.Add("Storage_my_" + member_name);
                        }
                        else
                        {
                            bool isSpecialNotify = false;
                            bool isRegularNotify = false;
                            // Equals is called on each new field value, so every public field of
                            // the new object must be non-null. Fields holding arrays or lists
                            // compare by reference, so a freshly parsed one always counts as
                            // changed. Example: if only gold changed and it is listed in
                            // SpecialNotify, the notices are Storage_my_character_info_gold and
                            // Storage_my_character_info; any unlisted change adds
                            // Storage_my_character_info_other.
                            foreach (FieldInfo field in value.GetType().GetFields())
                            {
                                object src_value = src.GetType().GetField(field.Name).GetValue(src);
                                object dest_value = field.GetValue(value);
                                if (!dest_value.Equals( src_value ))
                                {
                                    if (SpecialNotify.checkSpeicialNofity(member_name + "." + field.Name))
                                    {
                                        isSpecialNotify = true;
                                        notifyArr.Add("Storage_my_" + member_name + "_" + field.Name);
                                    }
                                    else
                                    {
                                        isRegularNotify = true;
                                    }
                                }
                            }

                            if (isRegularNotify)
                            {
                                notifyArr.Add("Storage_my_" + member_name + "_other");
                            }
                            if (isSpecialNotify || isRegularNotify)
                            {
                                notifyArr.Add("Storage_my_" + member_name);
                            }
                        }
                    }
                }

                // Merges records into the existing dictionary by checkingKey (character_id when
                // empty), replacing entries with the same key and keeping the rest. This step
                // ignores whoAcquired, and the notice is queued even when nothing was merged.
                if (dict_ds_field != null)
                {
                    object src = dict_ds_field.GetValue(DataStorage.Instance);
                    dict_ds_field.SetValue(DataStorage.Instance, AppendToDictFromJson(src, json_data, type, checkingKey));
                    notifyArr.Add("Storage_dict_" + member_name);
                }

                // Replaces my list with every record that passes checkKeyValueFromData; an empty
                // checkingKey keeps them all.
                if (whoAcquired <= 1 && my_array_dist_field != null)
                {
                    object src = my_array_dist_field.GetValue(DataStorage.Instance);
					//设置成员属性
                    my_array_dist_field.SetValue(DataStorage.Instance, FilterArrayFromJson(json_data, type, checkingKey));
					//通知属性修改
                    notifyArr.Add("Storage_my_" + member_name + "_arr");
                }

                // Every owner key present in the response gets its list rebuilt from this response
                // only; owners absent from the response keep their lists.
                if (whoAcquired >= 1 && dict_ds_array_filed != null)
                {
                    object src = dict_ds_array_filed.GetValue(DataStorage.Instance);
                    dict_ds_array_filed.SetValue(DataStorage.Instance, AppendArrayToDictFromJson(dict_ds_array_filed.GetValue(DataStorage.Instance), json_data, type, checkingKey, core_name));
					notifyArr.Add("Storage_dict_" + member_name + "_arr");
                }
            }
        }

        data_change_log += "\nNotify:\n";

        // notifyArr is not deduplicated, so a name queued twice is broadcast twice, in the order
        // it was queued.
        foreach (string notify in notifyArr)
        {
            NotifyMgr.Broadcast(notify);
            data_change_log += (notify + "\n");
        }

        if (HttpManager.Instance.log_result)
        {
            Debug.Log(data_change_log);
        }

        return ret;
    }


    /// <summary>
    /// Loads every PrototypeStorage field from Storage files or Resources, then copies the loaded
    /// configs into localConfig by name. Dictionary.Add throws on a repeated name, so config names
    /// must be unique. localConfig has to be filled before GetPrototypeConfig, because the response
    /// replaces dict_prototype_config and the comparison needs the cached values. compareAndRequest
    /// is registered as the success callback.
    /// </summary>
    public static void initPrototype(bool _boardcast = true)
    {
        GameDebug.BeginSample("initPrototype");
        boardcast = _boardcast;
        if (boardcast)
        {
            NotifyMgr.Broadcast<float>("Server_PrototypeInit_Progress", 0.1f);
        }

        LoadAllPrototype("Storage");

        localConfig.Clear();
        foreach (KeyValuePair<int, prototype_config> config in PrototypeStorage.Instance.dict_prototype_config)
        {
            localConfig.Add(config.Value.name, config.Value);
        }

        if (boardcast)
        {
            NotifyMgr.Broadcast<float>("Server_PrototypeInit_Progress", 0.2f);
        }

        Protocol_prototype.GetPrototypeConfig();
        if (customCompareAndRequestCallback == null)
        {
            customCompareAndRequestCallback = delegate ()
            {
                compareAndRequest();
            };
        }
        CustomCallbackDelegate customSuccessCallback = customCompareAndRequestCallback;
        if (customFailedCallback == null)
        {
            customFailedCallback = delegate ()
            {
                Debug.Log("Get Prototype Config Failed");
            };
        }
        ProtocolManager.SetHttpCallback(customSuccessCallback, customFailedCallback);
        GameDebug.EndSample();
    }

    /// <summary>
    /// Joins with "|" the names of configs that are new or whose updatetime differs from
    /// localConfig. For example, local {item:5, skill:7} against server {item:5, skill:8, quest:1}
    /// gives skill and quest joined as "skill|quest". When nothing changed, the request is still
    /// sent with an empty string. savePrototypeConfig is registered as the success callback.
    /// </summary>
    public static void compareAndRequest()
    {
        if (boardcast)
        {
            NotifyMgr.Broadcast<float>("Server_PrototypeInit_Progress", 0.4f);
        }

        string updatedConfigNames = string.Empty;
        foreach (KeyValuePair<int, prototype_config> config in PrototypeStorage.Instance.dict_prototype_config)
        {
            if (localConfig.ContainsKey(config.Value.name) && localConfig[config.Value.name].updatetime == config.Value.updatetime)
            {
                continue;
            }
            if (updatedConfigNames != string.Empty)
            {
                updatedConfigNames += "|";
            }
            updatedConfigNames += config.Value.name;
        }
        Protocol_prototype.GetPrototypeStorage(updatedConfigNames);

        if (savePrototypeCallback == null)
        {
            savePrototypeCallback = delegate ()
            {
                savePrototypeConfig();
            };
        }
        CustomCallbackDelegate customSuccessCallback = savePrototypeCallback;
        if (customErrorCallback == null)
        {
            customErrorCallback = delegate ()
            {
                Debug.Log("GetPrototypeStorage Failed");
            };
        }
        ProtocolManager.SetHttpCallback(customSuccessCallback, customErrorCallback);

        if (boardcast)
        {
            NotifyMgr.Broadcast<float>("Server_PrototypeInit_Progress", 0.6f);
        }
    }

    /// <summary>
    /// Writes the current config dictionary as a JSON array to Storage/dict_prototype_config.txt,
    /// the file parseServerData skips, so the next initPrototype builds localConfig from the
    /// versions now held. Resetting boardcast to true means initPrototype(false) mutes progress
    /// notices for one run only.
    /// </summary>
    public static void savePrototypeConfig()
    {
        if (boardcast)
        {
            NotifyMgr.Broadcast<float>("Server_PrototypeInit_Progress", 0.8f);
        }

        Type type = System.Type.GetType("prototype_config");
        string json_str = DictionaryToJson(PrototypeStorage.Instance.dict_prototype_config, type);
        SavePrototype("dict_prototype_config", "Storage", json_str);

        if (boardcast)
        {
            NotifyMgr.Broadcast<float>("Server_PrototypeInit_Progress", 1f);
            NotifyMgr.Broadcast("Server_PrototypeComplete_Progress");
        }
        boardcast = true;
    }

    /// clear cached data from my server
    public static void ClearMyStorageData()
    {
        // Resets every public my_ field except those whose name contains account_info. An _arr
        // field gets a fresh instance of its current value's runtime type, so it must be non-null
        // and have a parameterless constructor; other fields become null, which makes
        // my_character_id and my_guild_id return 0.
        FieldInfo[] fields = DataStorage.Instance.GetType().GetFields();
        foreach (FieldInfo item in fields)
        {
            if (item.Name.StartsWith("my_") && !item.Name.Contains("account_info"))
            {
                if (item.Name.EndsWith("_arr"))
                {
                    object o = Activator.CreateInstance(item.GetValue(DataStorage.Instance).GetType());
                    item.SetValue(DataStorage.Instance, o);
                }
                else
                {
                    item.SetValue(DataStorage.Instance, null);
                }
            }
        }
    }

    /// get cache dict instance from json data
    public static Dictionary<int, T> getDictFromJson<T>(string data, string keyname = "id")
    {
        T[] datas = JsonHelper.getJsonArray<T>(data);
        Dictionary<int, T> dict = new Dictionary<int, T>();
        
        foreach (var item  in datas)
        {
            int key = getKeyValueFromData(item, keyname);
            if (key > 0)
            {
                if (!dict.ContainsKey(key))
                {
                    dict.Add(key, item);
                }
            }
            
        }
        return dict;
    }
    public static object getDictFromJson(string data, Type type, string keyname = "id")
    {
        // The two-string signature matches only the generic overload, and MakeGenericMethod binds
        // T to the runtime type.
        MethodInfo method = typeof(DataManager).GetMethod("getDictFromJson", new Type[2] { typeof(string), typeof(string) }).MakeGenericMethod(type);
        return method.Invoke(null, new object[] { data, keyname });
    }

    /// <summary>
    /// The named public field must hold an int. A missing field gives -1, which callers that
    /// require key &gt; 0 skip.
    /// </summary>
    public static int getKeyValueFromData(object o, string keyname = "id")
    {
        FieldInfo kfield = o.GetType().GetField(keyname);
        if (kfield != null)
        {
            return (int)kfield.GetValue(o);
        }

        return -1;
    }

    /// check key value(ex. character_id) of json data equals to my character id
    public static bool checkKeyValueFromData(object o, string keyname)
    {
        // Key names containing "guild", and guild_info or guild_daily_info records, are matched
        // against my_guild_id; all others against my_character_id. An empty key name accepts every
        // record.
        if (keyname == string.Empty) // special case(ex.activity)
            return true;
        int key = getKeyValueFromData(o, keyname);
        if (keyname.Contains("guild") || o.GetType().Name == "guild_info" || o.GetType().Name == "guild_daily_info")
        {
            return key == my_guild_id;
        }
        return key == my_character_id;
    }

    /// compare two objects
    public static Dictionary<string, string> CompareObject(object src, object dest)
    {
        // Maps each differing public field name to "old=>new", for example {"hp": "10=>12"}. The
        // result is empty when src is null. src must have a public field for every field of dest.
        Dictionary<string, string> result = new Dictionary<string, string>();

        if (src != null)
        {
            foreach (FieldInfo item in dest.GetType().GetFields())
            {
                object src_value = src.GetType().GetField(item.Name).GetValue(src);
                object dest_value = item.GetValue(dest);
                if (!dest_value.Equals(src_value))
                {
                    result.Add(item.Name, src_value.ToString() + "=>" + dest_value.ToString());
                }
            }
        }

        return result;
    }

    /// compare list object
    public static Dictionary<string, string> CompareListObject<T>(object src, object dest, string core_name)
    {
        /// default 'id' is core name of list
        if (core_name == string.Empty)core_name = "id";

        Dictionary<string, string> result = new Dictionary<string, string>();

        List<T> src_old_data = (List<T>)src;
        List<T> src_comparing = new List<T>(src_old_data.ToArray());

        // compare dest to src obj
        List<T> dest_data = (List<T>)dest;
        foreach (T d in dest_data)
        {
            int dest_core_value = getKeyValueFromData(d, core_name);
            bool is_finded = false; // flag to checking ds if it's modified.

            foreach (T s in src_comparing)
            {
                int src_core_value = getKeyValueFromData(s, core_name);
                if (dest_core_value == src_core_value)
                {
                    Dictionary<string, string> diff = CompareObject(s, d);
                    foreach (KeyValuePair<string, string> item in diff)
                    {
                        int added = 0;
                        // A repeated key gets a numeric suffix before the field part: if two dest
                        // entries with id 5 both change hp, the keys are "[id=5].hp" and
                        // "[id=5]_1.hp".
                        string core_diff = "[" + core_name + "=" + dest_core_value.ToString() + "]";
                        string key_name = core_diff + "." + item.Key;
                        while (result.ContainsKey(key_name))
                        {
                            added++;
                            key_name = core_diff + "_" + added.ToString() + "." + item.Key;
                        }

                        result.Add(key_name, item.Value);
                    }

                    is_finded = true;
                    src_comparing.Remove(s);
                    break;
                }
            }

            if (!is_finded)
            {
                int added = 0;
                string core_added = "[" + core_name + "=" + dest_core_value.ToString() + "]";
                string key_name = core_added;
                while (result.ContainsKey(key_name))
                {
                    added++;
                    key_name = core_added + "_" + added.ToString();
                }

                result.Add(key_name, "Added");
            }
        }

        foreach (T s in src_comparing)
        {
            int src_core_value = getKeyValueFromData(s, core_name);

            int removed = 0;
            string core_added = "[" + core_name + "=" + src_core_value.ToString() + "]";
            string key_name = core_added;
            while (result.ContainsKey(key_name))
            {
                removed++;
                key_name = core_added + "_" + removed.ToString();
            }

            result.Add(key_name, "Removed");
        }

        return result;
    }
    public static object CompareListObject(object src, object dest,Type type, string core_name)
    {
        // Binds T for the generic overload chosen by its three-parameter signature.
        MethodInfo method = typeof(DataManager).GetMethod("CompareListObject", new Type[3] { typeof(object), typeof(object),  typeof(string) }).MakeGenericMethod(type);
        return method.Invoke(null, new object[] { src, dest, core_name });
    }

    /// filter 
    public static Dictionary<int, T> AppendToDictFromJson<T>(object source, string data, string keyname = "character_id")
    {
        // Updates and returns the given dictionary itself, which must be a Dictionary<int, T>. On
        // a duplicate key the last record wins, and records with key 0 or less are skipped.
        Dictionary<int, T> src = (Dictionary<int, T>)source;
        T[] datas = JsonHelper.getJsonArray<T>(data);
        if (keyname == string.Empty) keyname = "character_id";

        foreach (var item in datas)
        {
            int key = getKeyValueFromData(item, keyname);
            if (key > 0)
            {
                if (src.ContainsKey(key))
                {
                    src[key] = item;
                }
                else
                {
                    src.Add(key, item);
                }
            }
        }

        return src;
    }
    public static object AppendToDictFromJson(object source, string data, Type type, string keyname = "character_id")
    {
        MethodInfo method = typeof(DataManager).GetMethod("AppendToDictFromJson", new Type[3] { typeof(object), typeof(string), typeof(string) }).MakeGenericMethod(type);
        return method.Invoke(null, new object[] { source, data, keyname });
    }

    /// key: character_id , value: list of same character stat, ex. bag 
    public static Dictionary<int, List<T>> AppendArrayToDictFromJson<T>(object source, string data, string keyname = "character_id", string corename = "id")
    {
        // Two passes: the first clears or creates the list for each key in the response, and the
        // second appends the records, so a key's list holds exactly this response's records. For
        // example, {7:[a,b], 9:[c]} plus records d and e for key 7 gives {7:[d,e], 9:[c]}. The
        // returned dictionary is new but holds the same List objects as source, so clearing a list
        // also empties it in source.
        Dictionary<int, List<T>> src = (Dictionary<int, List<T>>)source;
        Dictionary<int, List<T>> dest = new Dictionary<int, List<T>>();
        T[] datas = JsonHelper.getJsonArray<T>(data);
        string typeName = string.Empty;

        //src deep copy
        foreach (KeyValuePair<int, List<T>> item in src)
        {
            dest.Add(item.Key, item.Value);
        }

        foreach (var item in datas)
        {
            int key = getKeyValueFromData(item, keyname);
            if (key > 0)
            {

                if (dest.ContainsKey(key))
                {
                    dest[key].Clear();
                }
                else
                {
                    dest.Add(key, new List<T>());
                }
            }
        }


        foreach (var item in datas)
        {
            typeName = item.GetType().ToString();
            int key = getKeyValueFromData(item, keyname);
            if (key > 0)
            {
                dest[key].Add(item);
            }
        }

        return dest;
    }
    public static object AppendArrayToDictFromJson(object source, string data, Type type, string keyname = "character_id", string corename = "id")
    {
        MethodInfo method = typeof(DataManager).GetMethod("AppendArrayToDictFromJson", new Type[4] { typeof(object), typeof(string), typeof(string), typeof(string) }).MakeGenericMethod(type);
        return method.Invoke(null, new object[] { source, data, keyname, corename });
    }
    /// <summary>
    /// Non-array JSON is deserialized without any key check. For an array, the first record passing
    /// checkKeyValueFromData is returned, or null when none passes.
    /// </summary>
    public static object FilterFromJson<T>(string data, string keyname = "character_id")
    {
        if (!JsonHelper.isJsonArray(data))
        {
            return (T)JsonUtility.FromJson<T>(data);
        }
        else
        {
            T[] datas = JsonHelper.getJsonArray<T>(data);
            foreach (var item in datas)
            {
                if (checkKeyValueFromData(item, keyname))
                    return item;
            }
        }

        return null;
    }
    public static object FilterFromJson(string data, Type type, string keyname = "character_id")
    {
        MethodInfo method = typeof(DataManager).GetMethod("FilterFromJson", new Type[2] { typeof(string), typeof(string) }).MakeGenericMethod(type);
        return method.Invoke(null, new object[] { data, keyname });
    }

    /// <summary>
    /// Returns every record that passes the key check, or an empty list when none does.
    /// </summary>
    public static List<T> FilterArrayFromJson<T>(string data, string keyname = "character_id")
    {
        List<T> result = new List<T>();
        {
            T[] datas = JsonHelper.getJsonArray<T>(data);
            foreach (var item in datas)
            {
                if (checkKeyValueFromData(item, keyname))
                    result.Add(item);
            }
        }
        return result;
    }
    public static object FilterArrayFromJson(string data, Type type, string keyname = "character_id")
    {
        MethodInfo method = typeof(DataManager).GetMethod("FilterArrayFromJson", new Type[2] { typeof(string), typeof(string) }).MakeGenericMethod(type);
        return method.Invoke(null, new object[] { data, keyname });
    }

    /// <summary>
    /// Copies the values into an array in the dictionary's enumeration order, and every value must
    /// be a T. An empty dictionary gives "[]" without calling JsonHelper.
    /// </summary>
    public static string DictionaryToJson<T>(IDictionary f_obj)
    {
        int cnt = f_obj.Count;
        if (cnt > 0)
        {
            T[] arr = new T[cnt];
            int i = 0;
            foreach (var item in f_obj.Values)
            {
                arr[i] = (T)item;
                i++;
            }
            return JsonHelper.ArrayToJson<T>(arr);
        }

        return "[]";
    }
    public static string DictionaryToJson(IDictionary f_obj, Type t)
    {
        MethodInfo method = typeof(DataManager).GetMethod("DictionaryToJson", new Type[1] { typeof(IDictionary) }).MakeGenericMethod(t);
        return (string)method.Invoke(null, new object[] { f_obj });
    }


    //---------------------file read-----------------------  
    public static bool savetofile<T>(T obj, string dirname, string filename)
    {
        JsonData json = new JsonData();

        FieldInfo[] fields = obj.GetType().GetFields();
        foreach (FieldInfo item in fields)
        {
            object temp = item.GetValue(obj);
            if (temp is IDictionary)
            {
                String f_obj_str = item.Name;
                if (f_obj_str.StartsWith("dict_"))
                {
                    f_obj_str = f_obj_str.Replace("dict_", string.Empty);
                }
                Type type = System.Type.GetType(f_obj_str);

                string sub_json = DictionaryToJson((IDictionary)temp,type );
                json[item.Name] = sub_json;
            }
            else if (temp is double || temp is long || temp is int || temp is string)
            {
                json[item.Name] = temp.ToString();
            }
            else
            {
                json[item.Name] = JsonUtility.ToJson(temp);
            }
        }

        string jsonstr = json.ToJson();

        string dataPath = Application.persistentDataPath;
        string folderPath = dataPath + "/" + dirname;
        string filePath = dataPath + "/" + dirname + "/" + filename;

        if (!Directory.Exists(folderPath))
            Directory.CreateDirectory(folderPath);

        // Checked again so a directory that could not be created is reported instead of failing in
        // StreamWriter.
        if (!Directory.Exists(folderPath))
        {
            Debug.LogWarning("error: DataManager.savetofile CreateDirectory failed");
            return false;
        }

        using (StreamWriter outf = new StreamWriter(filePath, false))
        {
            outf.Write(jsonstr);
            outf.Close();
        }

        return true;
    }
    /// <summary>
    /// Returns false when the file is missing. For each member, it strips s_ or dict_ to find the
    /// type, skips empty, "null" and "[]" values, and writes the parsed value into the matching
    /// field of PrototypeStorage.Instance.
    /// </summary>
    public static bool Loadfromfile<T>(ref T obj, string filepath)
    {
        FileInfo info = new FileInfo(filepath);
        if (info.Exists == false)
        {
            Debug.LogWarning("DataManager.Loadfromfile file does not exist");
            return false;
        }

        FieldInfo[] fields = obj.GetType().GetFields();
        Dictionary<string, FieldInfo> obj_fields = new Dictionary<string, FieldInfo>();
        foreach (FieldInfo item in fields)
        {
            obj_fields.Add(item.Name, item);
        }

        using (StreamReader inf = new StreamReader(filepath))
        {
            string jsonstr = inf.ReadToEnd();
            JsonData json = JsonMapper.ToObject(jsonstr);
            foreach (KeyValuePair<string, JsonData> item in json)
            {
                string json_data = item.Value.ToString();
                string member_name = item.Key;
                if (member_name.StartsWith("s_"))   // PrototypeStorage.Instance.s_
                {
                    member_name = member_name.Replace("s_", string.Empty);
                }
                if (member_name.StartsWith("dict_")) // PrototypeStorage.Instance.dict_
                {
                    member_name = member_name.Replace("dict_", string.Empty);
                }
                Type type = System.Type.GetType(member_name);
                if (type != null && json_data != string.Empty && json_data != "null" && json_data != "[]")
                {
                    FieldInfo s_field = obj.GetType().GetField("s_" + member_name);
                    FieldInfo dict_field = obj.GetType().GetField("dict_" + member_name);
                    if (s_field != null)
                    {
                        s_field.SetValue(PrototypeStorage.Instance, JsonUtility.FromJson(json_data, type));
                    }
                    if (dict_field != null)
                    {
                        dict_field.SetValue(PrototypeStorage.Instance, getDictFromJson(json_data, type, "id"));
                    }
                }
            }
            inf.Close();
        }

        return true;
    }
    /// <summary>
    /// Loads each public PrototypeStorage field from the file named after it, and returns true
    /// whatever the individual loads return.
    /// </summary>
    public static bool LoadAllPrototype(string dirname)
    {
        FieldInfo[] fields = PrototypeStorage.Instance.GetType().GetFields();
        int cnt = fields.Length;
        int i = 0;
        foreach (FieldInfo item in fields)
        {
            LoadPrototype(item.Name, dirname);
            i++;
        }

        return true;
    }
    /// <summary>
    /// Writes data verbatim to persistentDataPath/dirname/name.txt, overwriting any earlier file;
    /// returns false only if the folder still does not exist.
    /// </summary>
    public static bool SavePrototype(string name, string dirname, string data)
    {
        string folderPath = Application.persistentDataPath + "/" + dirname;
        string filePath = Application.persistentDataPath + "/" + dirname + "/" + name + ".txt";

        if (!Directory.Exists(folderPath))
            Directory.CreateDirectory(folderPath);

        if (!Directory.Exists(folderPath))
        {
            Debug.LogWarning("error: DataManager.savetofile CreateDirectory failed");
            return false;
        }

        using (StreamWriter outf = new StreamWriter(filePath, false))
        {
            outf.Write(data);
            outf.Close();
        }

        return true;
    }
    /// <summary>
    /// Prefers a file written by SavePrototype, otherwise uses the Resources text asset at
    /// Prototype/name. Returns false when neither gives text, leaving the field unchanged. An s_
    /// name is parsed as one object, and a dict_ name as a dictionary by id; for example,
    /// dict_prototype_config resolves the type prototype_config.
    /// </summary>
    public static bool LoadPrototype(string name, string dirname)
    {
        string folderPath = Application.persistentDataPath + "/" + dirname + "/" + name + ".txt";
        string file_data = string.Empty;
        if (File.Exists(folderPath))
        {
            using (StreamReader inf = new StreamReader(folderPath))
            {
                file_data = inf.ReadToEnd();
                inf.Close();
            }
        }
        else
        {
            folderPath = "Prototype/" + name;
            TextAsset tex = (TextAsset)Resources.Load(folderPath, typeof(TextAsset));
            if (tex != null)
            {
                file_data = tex.text;
            }
        }

        if (file_data == string.Empty)
        {
            return false;
        }
        FieldInfo s_field = PrototypeStorage.Instance.GetType().GetField(name);
        FieldInfo dict_field = PrototypeStorage.Instance.GetType().GetField(name);
        if (s_field != null)
        {
            if (name.StartsWith("s_"))   // PrototypeStorage.Instance.s_
            {
                string type_name = name.Remove(0, 2);
                Type type = System.Type.GetType(type_name);
                s_field.SetValue(PrototypeStorage.Instance, JsonUtility.FromJson(file_data, type));
            }
            if (name.StartsWith("dict_")) // PrototypeStorage.Instance.dict_
            {
                string type_name = name.Remove(0, 5);
                Type type = System.Type.GetType(type_name);
                s_field.SetValue(PrototypeStorage.Instance, getDictFromJson(file_data, type, "id"));
            }
        }

        return true;
    }

}
