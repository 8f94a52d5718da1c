/*
 * Loads key/value text configs and serves typed lookups from them. Load first looks the name up in
 * a static cache. On a miss it reads the TextAsset from the Config folder, through
 * ResourcesComponent while the game is playing and through Resources.Load otherwise, and parses
 * its bytes into a string dictionary with ByteReader. The static Get reads from the InfoConfig
 * file and formats the value. Typed getters return a default for a missing key and split list
 * values on commas; parse errors are not caught. UnLoad and ClearConfig drop cache entries, so a
 * later Load reads the file again.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ETModel
{
    /// <summary>
    /// 自定义配置类
    /// </summary>
    public class HelperConfig
    {
        private Dictionary<string, string> mConfig;
        /// <summary>
        /// Shared by all instances and overwritten each time Load reads a file, so it holds the raw
        /// text of the most recently read file, not necessarily this instance's file. LoadSdkConfig
        /// does not set it.
        /// </summary>
        private static string configStr;
        private string mName;

        /// <summary>
        /// 已加载的配置文件
        /// </summary>
        private static Dictionary<string, HelperConfig> mConfigList = new Dictionary<string, HelperConfig>();
        /// <summary>
        /// 获取格式化后的配置字符串
        /// </summary>
        public static string Get(string key, params object[] args)
        {
            // Throws if InfoConfig can't be loaded, since Load then returns null and GetString is
            // called on that null.
            string val = Load(Constant.CONFIG_String).GetString(key);
            return val.Get(args);
        }

        /// <summary>
        /// 加载配置文件
        /// </summary>
        public static HelperConfig Load(string item)
        {
            HelperConfig config;
            mConfigList.TryGetValue(item, out config);
            if (config != null)
            {
                return config;
            }
            TextAsset text = null;
            if (Application.isPlaying)
            {
                text = Game.Scene.GetComponent<ResourcesComponent>().GetAsset<TextAsset>(item, Constant.PATH_CONFIG);
            }
            else
            {
                text = Resources.Load<TextAsset>(Constant.PATH_CONFIG + item);
            }
            if (text == null)
            {
                // A missing asset is not cached, so each later call tries the read again and logs
                // again.
                Log.Error("HelperConfig, Path is error : Config/" + item);
                return null;
            }
            configStr = text.text;
            config = new HelperConfig(item, text.bytes);
            mConfigList[item] = config;
            return config;
        }

        /// <summary>
        /// 获取加载的config数据
        /// </summary>
        /// <returns></returns>
        public  string  GetConfigStr()
        {
            return configStr;
        }



        public static HelperConfig LoadSdkConfig()
        {
            HelperConfig config;
            string item = Constant.CONFIG_Sdk;
            mConfigList.TryGetValue(item, out config);
            if (config != null)
            {
                return config;
            }
            // Unlike Load, this always goes through ResourcesComponent, adding it to the scene
            // first if absent, whether or not the game is playing.
            ResourcesComponent resourcesComponent = Game.Scene.GetComponent<ResourcesComponent>() ?? Game.Scene.AddComponent<ResourcesComponent>();
            TextAsset text = resourcesComponent.GetAsset<TextAsset>(item, Constant.PATH_CONFIG);
            if (text == null)
            {
                Log.Error("HelperConfig, Path is error : Config/" + item);
                return null;
            }

            config = new HelperConfig(item, text.bytes);
            mConfigList[item] = config;
            return new HelperConfig(item, text.bytes);
        }




        /// <summary>
        /// 构建HelperConfig
        /// </summary>
        private HelperConfig(string name, byte[] data)
        {
            mName = name;
            ByteReader reader = new ByteReader(data); 
            mConfig = reader.ReadDictionary(); 
        }

        /// <summary>
        /// 获取Int值
        /// </summary>
        public int GetInt(string key)
        {
            // A missing key yields 0, which looks the same as a stored "0"; a present but
            // non-numeric value makes int.Parse throw.
            if(mConfig.ContainsKey(key))
            {
                return int.Parse(mConfig[key]);
            }
            return 0;
        }

        /// <summary>
        /// 获取Int值
        /// </summary>
        public int[] GetInts(string key)
        {
            if (mConfig.ContainsKey(key))
            {
                // A value "10,20,30" gives [10, 20, 30]. int.Parse accepts spaces around items,
                // but an empty item, such as one left by a trailing comma, throws.
                string[] res = mConfig[key].Split(',');
                List<int> intres = new List<int>();
                foreach (string re in res)
                {
                    intres.Add(int.Parse(re));
                }
                return intres.ToArray();
            }
            return new int[0];
        }
        /// <summary>
        /// 获取Int值
        /// </summary>
        public List<int> GetIntsList(string key)
        {
            // Same parsing as GetInts, but a missing key returns null rather than an empty
            // collection.
            if (mConfig.ContainsKey(key))
            {
                string[] res = mConfig[key].Split(',');
                List<int> intres = new List<int>();
                foreach (string re in res)
                {
                    intres.Add(int.Parse(re));
                }
                return intres;
            }
            return null;
        }
        /// <summary>
        /// 获取String值
        /// </summary>
        public string GetString(string key, params object[] objs)
        {
            if (mConfig.ContainsKey(key))
            {
                string resStr;
                // If the stored text has placeholders that objs can't fill, such as "{1}" with one
                // argument, string.Format throws and the raw text is returned instead.
                try
                {
                    resStr = string.Format(mConfig[key], objs);
                }
                catch (System.Exception )
                {
                    resStr = mConfig[key];
                }
                return resStr;
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取String值
        /// </summary>
        public string GetString(string key)
        {
            if (mConfig.ContainsKey(key))
            {
                return mConfig[key];
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取String值
        /// </summary>
        public string[] GetStrings(string key)
        {
            if (mConfig.ContainsKey(key))
            {
                return (mConfig[key].Split(','));
            }
            return new string[0];
        }

        /// <summary>
        /// 获取float值
        /// </summary>
        public float GetFloat(string key)
        {
            if (mConfig.ContainsKey(key))
            {
                return float.Parse(mConfig[key]);
            }
            return 0;
        }

        /// <summary>
        /// 获取float值
        /// </summary>
        public float[] GetFloats(string key)
        {
            if (mConfig.ContainsKey(key))
            {
                string[] res = mConfig[key].Split(',');
                List<float> floatres = new List<float>();
                foreach (string re in res)
                {
                    floatres.Add(float.Parse(re));
                }
                return floatres.ToArray();
            }
            return new float[0];
        }

        /// <summary>
        /// 获取color值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public Color GetColor(string key)
        {
            // Reads red, green and blue as 0–255 integers, so "255,128,0" gives (1, 0.502, 0) with
            // alpha 1. Values after the third are ignored, and fewer than three give the default
            // Color, which is all zeros and so transparent black.
            int[] colors = GetInts(key);
            if (colors.Length >= 3)
            {
                return new Color(colors[0] / 255f, colors[1] / 255f, colors[2] / 255f);
            }
            return new Color();
        }

        public void UnLoad()
        {
            // Removes only the cache entry; this instance still works for callers that hold it.
            mConfigList.Remove(mName);
        }

        public static void ClearConfig()
        {
            mConfigList.Clear();
        }
    }
}
