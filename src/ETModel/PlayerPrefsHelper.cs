/*
 * Stores a list of strings under one key as a single comma-joined value in ObscuredPrefs and reads
 * it back by splitting on commas, so an item that itself contains a comma comes back as several
 * items. The add and remove helpers read the list, change it and write it back through the save
 * method; add skips items already present, so the key behaves like a small set.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;

namespace ETModel
{
    public static class PlayerPrefsHelper
    {
        public static void SaveStringArrayToPlayerPrefs(string key, params string[] args)
        {
            // Returns without writing for a null or empty array or key, so the stored value is
            // left as it was rather than cleared.
            if ((args == null) || (args.Length == 0) || string.IsNullOrEmpty(key))
                return;

            StringBuilder sb = new StringBuilder();
            foreach (string arg in args)
                sb.Append(arg).Append(',');

            // TrimEnd drops every trailing comma, so trailing empty items vanish too: ['a',''] is
            // built as 'a,,' and stored as 'a'.
            var value = sb.ToString().TrimEnd(',');
            ObscuredPrefs.SetString(key, value);
        }

        public static List<string> GetStringListFromPlayerPrefs(string key)
        {
            string[] save = GetStringArrayFromPlayerPrefs(key);

            if (save == null)
                return null;

            return save.ToList<string>();
        }

        public static string[] GetStringArrayFromPlayerPrefs(string key)
        {
            if (string.IsNullOrEmpty(key))
                return null;

            // For a non-empty key this never yields an empty array: an empty stored value splits
            // into [''].
            string[] save = ObscuredPrefs.GetString(key).Split(',');
            return save;
        }

        public static bool IsContainsValueFromPlayerPrefs(string key, string value)
        {
            if (string.IsNullOrEmpty(key))
                return false;

            string[] save = ObscuredPrefs.GetString(key).Split(',');
            foreach (string str in save)
            {
                // CompareTo is a culture-sensitive comparison, not an ordinal one.
                if (str.CompareTo(value) == 0)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// 移除字符串项
        /// </summary>
        /// <param name="key"></param>
        /// <param name="remove"></param>
        public static void RemoveStringFromPlayerPrefs(string key, string remove)
        {
            if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(remove))
                return;

            var list = GetStringListFromPlayerPrefs(key);
            // The list is non-null because key was checked above; List.Remove takes out only the
            // first matching item.
            if (list.Contains(remove))
            {
                list.Remove(remove);
                // An empty result is written directly as an empty string, because
                // SaveStringArrayToPlayerPrefs returns early on an empty array and would keep the
                // old value.
                if (list.Count == 0)
                    ObscuredPrefs.SetString(key, string.Empty);
                else
                    SaveStringArrayToPlayerPrefs(key, list.ToArray());
            }
        }

        /// <summary>
        /// 添加字符串项
        /// </summary>
        /// <param name="key"></param>
        /// <param name="add"></param>
        public static void AddStringToPlayerPrefs(string key, string add)
        {
            if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(add))
                return;

            var list = GetStringListFromPlayerPrefs(key);

            // The list is never null here because key is non-empty. If the stored value is empty,
            // the list starts as [""]; that entry is dropped so a first add of "x" stores "x".
            list.Remove("");
            // New items are appended at the end, so stored order follows insertion order.
            if (!list.Contains(add))
            {
                list.Add(add);
                SaveStringArrayToPlayerPrefs(key, list.ToArray());
            }
        }
    }
}
