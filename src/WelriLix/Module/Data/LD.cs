/*
 * Wraps PlayerPrefs for values kept between sessions. Its typed getters return a fixed default
 * when the key is absent: false, -1, -1.0 or an empty string.
 */
using UnityEngine;

namespace WelriLix.Module.Data
{
    /// <summary>
    /// Long-term data, may be serialized localy
    /// </summary>
    public static class LD
    {
        /// <summary>
        /// Each setter writes through PlayerPrefs only. Nothing here calls PlayerPrefs.Save.
        /// </summary>
        public static void Set(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        public static void Set(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        public static void Set(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public static void Set(string key, float value)
        {
            PlayerPrefs.SetFloat(key, value);
        }

        public static bool Has(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        public static bool GetBool(string key)
        {
            bool value = false;
            if (Has(key))
            {
                // Bools are stored as the ints 1 and 0. Any stored value other than 1 reads back
                // as false.
                value = (PlayerPrefs.GetInt(key) == 1) ? true : false;
            }
            return value;
        }

        public static int GetInt(string key)
        {
            // A stored -1 reads the same as a missing key, so use Has to tell them apart. GetFloat
            // has the same overlap with -1.0.
            int value = -1;
            if (Has(key))
            {
                value = PlayerPrefs.GetInt(key);
            }
            return value;
        }

        public static float GetFloat(string key)
        {
            float value = -1.0f;
            if (Has(key))
            {
                value = PlayerPrefs.GetFloat(key);
            }
            return value;
        }

        public static string GetString(string key)
        {
            string value = string.Empty;
            if (Has(key))
            {
                value = PlayerPrefs.GetString(key);
            }
            return value;
        }

        public static void Remove(string key)
        {
            if (Has(key))
            {
                PlayerPrefs.DeleteKey(key);
            }
        }

        public static void Clear()
        {
        }
    }
}
