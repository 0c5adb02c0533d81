// Replacement of the anti-cheat kit's ObscuredPrefs: a store of ints and strings kept in the
// engine's PlayerPrefs under keys of their own, so a PlayerPrefs key and an ObscuredPrefs key of
// the same name are separate values (as with the kit). DeleteAll clears only these keys; their
// names are listed under one more PlayerPrefs key.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        private const string KeyPrefix = "ObscuredPrefs/";
        private const string KeyListKey = "ObscuredPrefs#keys";

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(KeyPrefix + key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            RememberKey(key);
            PlayerPrefs.SetInt(KeyPrefix + key, value);
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(KeyPrefix + key, defaultValue);
        }

        public static void SetString(string key, string value)
        {
            RememberKey(key);
            PlayerPrefs.SetString(KeyPrefix + key, value);
        }

        public static void DeleteAll()
        {
            foreach (string key in PlayerPrefs.GetString(KeyListKey, "").Split('\n'))
            {
                if (key.Length > 0)
                {
                    PlayerPrefs.DeleteKey(KeyPrefix + key);
                }
            }
            PlayerPrefs.DeleteKey(KeyListKey);
        }

        // Adds the key to the list DeleteAll reads, once.
        private static void RememberKey(string key)
        {
            string list = PlayerPrefs.GetString(KeyListKey, "");
            if (!("\n" + list).Contains("\n" + key + "\n"))
            {
                PlayerPrefs.SetString(KeyListKey, list + key + "\n");
            }
        }
    }
}
