/*
 * Dictionary helpers that do not throw on a missing key: Val reads with a fallback, and Remov
 * deletes only a present key.
 */
using System.Collections.Generic;

namespace WelriLix.Util
{
    public static class DictionaryExtension
    {
        /// <summary>
        /// The value under key, or defaultValue when the key is missing.
        /// </summary>
        public static TValue Val<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key, TValue defaultValue = default(TValue))
        {
            TValue value;
            // A null key throws ArgumentNullException here; a key stored with the default value
            // returns that stored value, not defaultValue.
            if (dict.TryGetValue(key, out value))
            {
                return value;
            }
            return defaultValue;
        }

        public static void Remov<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key)
        {
            if (dict.ContainsKey(key))
            {
                dict.Remove(key);
            }
        }
    }
}
