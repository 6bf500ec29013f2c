using System;
using UnityEngine;

/// <summary>
/// JSON arrays through JsonUtility, which reads and writes only objects: the array is wrapped
/// as the field of an object.
/// </summary>
public static class JsonHelper
{
    [Serializable]
    private class Wrapper<T>
    {
        public T[] array;
    }

    public static bool isJsonArray(string json)
    {
        return json != null && json.TrimStart().StartsWith("[");
    }

    public static T[] getJsonArray<T>(string json)
    {
        Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>("{\"array\":" + json + "}");
        return wrapper.array;
    }

    public static string ArrayToJson<T>(T[] array)
    {
        Wrapper<T> wrapper = new Wrapper<T>();
        wrapper.array = array;
        string json = JsonUtility.ToJson(wrapper);
        // {"array":[...]} -> [...]
        int start = json.IndexOf(':') + 1;
        return json.Substring(start, json.LastIndexOf('}') - start);
    }
}
