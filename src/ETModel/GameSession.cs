/*
 * Keeps one persistent GameSession object that loads a game's asset bundle, holds loaded assets by
 * name and serves Lua script bytes. Instance creates the host GameObject on first read, and Awake
 * keeps it across scene loads. During the bundle load LoadGame reports progress from 0 to 0.7,
 * OnLoadGameSceneProgress carries it from 0.7 to 1.0, and OnLoadGameSceneComplete drops the
 * callback. Assets enter assetsDict through AddAsset. LoadGameLua and LoadBytesFromGameSession
 * cache script bytes in gameLuaDict so repeat requests skip the lookup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using ETModel;
using Eldeto;
using Eldeto.UI;
using Brivolio;

namespace ETModel
{
    /// <summary>
    /// Loader for game specify assets and script.
    /// 游戏会话；负责从游戏包中加载指定游戏的资源及脚本
    /// </summary>
    public class GameSession : MonoBehaviour
    {
        private static object _locker = new object();

        private static GameSession _instance;
        public static GameSession Instance {
            get
            {
                // Builds a GameObject carrying this component when none exists yet; later reads
                // return that same component.
                if (_instance == null)
                {
                    lock (_locker)
                    {
                        _instance = new GameObject("Brivolio.GameSession").AddComponent<GameSession>();
                    }

                }
                return _instance;
            }
        }

        /// <summary>
        /// 资源加载进度回调方法定义。
        /// </summary>
        /// <param name="progress">Progress.</param>
        public delegate void LoadGameProgressHandler(float progress);

        /// <summary>
        /// 表示游戏名
        /// </summary>
        public string gameName { get; private set; }
        
        /// <summary>
        /// 游戏逻辑入口文件名
        /// </summary>
        public string gameLuaMain { get; private set; }

        /// <summary>
        /// 游戏场景名称
        /// </summary>
        public string gameSceneName { get; private set; }

        public Scene gameScene { get; private set; }
        /// <summary>
        /// 指示游戏资源包是否已载入
        /// </summary>
        public bool bundleLoaded { get; private set; }

        public bool autoreleaseAssets = false;

        private uint autoreleaseCoroutineTimer;

        private Dictionary<string, UnityEngine.Object> _assetsDict;
        public Dictionary<string, UnityEngine.Object> assetsDict {
            get {
                if (_assetsDict == null)
                {
                    _assetsDict = new Dictionary<string, UnityEngine.Object>();
                }

                return _assetsDict;
            }
        }

        private Dictionary<string,byte[]> _gameLuaDict = new Dictionary<string, byte[]>();
        public Dictionary<string, byte[]> gameLuaDict {
            get {
                if (_gameLuaDict == null)
                {
                    _gameLuaDict = new Dictionary<string, byte[]>();
                }
                return _gameLuaDict;
            }
        }

        /// <summary>
        /// LoadGame sets this only when it is given a non-null handler, so an earlier handler stays
        /// in place until OnLoadGameSceneComplete clears it.
        /// </summary>
        private LoadGameProgressHandler loadGameProgressHandler;

        void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        #region public method

        /// <summary>
        /// Null assets are skipped. A new name is added. For a name already present, the entry is
        /// replaced only when the asset's runtime type name is exactly "Sprite"; otherwise the
        /// first asset with that name is kept.
        /// </summary>
        public void AddAsset(UnityEngine.Object asset)
        {
            if (assetsDict != null)
            {
                if (asset != null)
                {
                    if (assetsDict.ContainsKey(asset.name))
                    {
                        if(asset.GetType().Name == "Sprite")
                        {
                            assetsDict[asset.name] = asset;
                        }
                    }
                    else
                    {
                        this.assetsDict.Add(asset.name, asset);
                    }
                }
            }
        }

        public void GetSpriteAsset(string spriteName,string atlasName="")
        {
        }

        public T GetAssetByName<T>(string name) where T : UnityEngine.Object
        {
            UnityEngine.Object asset;
            // Missing names and stored assets that are not a T both give null, since TryGetValue
            // leaves asset null and as yields null on a type mismatch.
            this.assetsDict.TryGetValue(name, out asset);
            return asset as T;
        }
        
        /// <summary>
        /// 加载文本资源
        /// </summary>
        /// <param name="fn"></param>
        /// <returns></returns>
        private byte[] LoadBytesFromGameSession(string fn)
        {
            System.Object obj = this.GetAssetByName<TextAsset>(fn);
            TextAsset asset = obj as TextAsset;
            if (asset != null)
            {
                // Overwrites any cached bytes for fn through the indexer; null comes back when no
                // TextAsset has that exact name.
                this.gameLuaDict[fn] = asset.bytes;
                return this.gameLuaDict[fn];
            }
            return null;
        }

        public UnityEngine.Object GetAsset(string name)
        {
            UnityEngine.Object asset;
            this.assetsDict.TryGetValue(name, out asset);
            return asset;
        }
        
        /// <summary>
        /// 加载Lua脚本
        /// </summary>
        /// <returns>The game lu.</returns>
        /// <param name="fileName">File name.</param>
        public byte[] LoadGameLua(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                Log.Error("LoadGameLua| fileName =" + fileName + ", ==null");
                return null;
            }
            
            // Drops the first four characters, so a shorter name makes Remove throw:
            // "abcdfoo.bar.main" becomes "foo.bar.main", which is also the cache key.
            fileName = fileName.Remove(0, 4);
            var fn = fileName.Replace('.', '/');
            string fileDebugPath = Path.Combine(Application.dataPath, "Game/FSF/Lua" + fn + ".txt");
            string assetKey = fileName;
            if (gameLuaDict.ContainsKey(assetKey))
            {
                return gameLuaDict[assetKey];
            }
            // The bundle lookup uses only the last segment, so "foo.bar.main" gives "main". With
            // no dot it uses the part after the last slash ("dir/main" gives "main"), or the whole
            // name when there is no slash, since LastIndexOf returns -1 and slashIndex becomes 0.
            int lastIndexOfDot = fileName.LastIndexOf('.');

            if (lastIndexOfDot >= 0)
            {
                assetKey = fileName.Substring(lastIndexOfDot + 1, fileName.Length - lastIndexOfDot - 1);
            }
            else
            {
                int slashIndex = fileName.LastIndexOf('/') + 1;
                Log.Debug($"LoadGameLua| fileName={fileName}, slashIndex = {slashIndex},fileDebugPath={fileDebugPath}");
                if (slashIndex >= 0)
                    assetKey = fileName.Substring(slashIndex, fileName.Length - slashIndex);
            }

            var script = Game.Scene.GetComponent<ResourcesComponent>().GetGameAsset(assetKey, "gamelua") as TextAsset;

            if (script != null && script.bytes!=null)
            {
                // Cached under the full dotted name rather than the short key; Add cannot collide
                // here because that key was checked above.
                gameLuaDict.Add(fileName, script.bytes);
                return script.bytes;
            }
            
            Log.Info( assetKey + "   fn..........==null");
            
            return null;
        }

        /// <summary>
        /// 加载游戏包。如果包已经载入，则本方法无效。
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="luaMain">Lua main.</param>
        /// <param name="onProgress">On progress.</param>
        public void LoadGame(string name, string luaMain, LoadGameProgressHandler onProgress=null)
        {
            // An empty name only re-enables NetMsgDispatcher; nothing loads and no progress is
            // reported.
            if (String.IsNullOrEmpty(name))
            {
                NetMsgDispatcher.Active = true;
                Log.Info("GameSession: gameName cannot be empty.");
                return;
            }

        
             if (onProgress != null)
                loadGameProgressHandler = onProgress;
        
            // Asking again for the game already loaded does nothing here. bundleLoaded is cleared
            // first, so it reads false until the loader reports done.
            if (!bundleLoaded || name != gameName)
            {
                gameName = name;
                gameLuaMain = luaMain;
                // 准备参数
            
                bundleLoaded = false;
				// On error bundleLoaded stays false, and on done it turns true; otherwise progress
				// is scaled into 0 to 0.7, so 0.5 reports 0.35.
				BundleLoader.LoadBundle((done, progress, e) => {
					if (e != null) {
						Debug.LogError (e);
						return;
					}

					if (done) {
						bundleLoaded = true;
						return;
					}
					if (loadGameProgressHandler != null)
						loadGameProgressHandler (progress * 0.7f);
				});
            }
        }
        
        public string FormatException(Exception e)
        {
            // Drops the last two characters of e.Source, so a one-character Source makes Substring
            // throw; an empty or null Source prints "<no source>".
            string source = string.IsNullOrEmpty(e.Source) ? "<no source>" : e.Source.Substring(0, e.Source.Length - 2);
            return string.Format("{0}\nLua (at {1})", e.Message, source);
        }

        #endregion


        /// <summary>
        /// 加载游戏资源progress回调
        /// </summary>
        /// <param name="progress">Progress.</param>
        private void OnLoadGameSceneProgress(float progress)
        {
            Log.Info("loadScene progress:" + progress);
            // Scene progress 0 reports 0.7, 0.5 reports 0.85 and 1 reports 1.0.
            if (loadGameProgressHandler != null)
                loadGameProgressHandler(0.7f + progress * 0.3f);
        }

        /// <summary>
        /// 加载游戏完毕回调
        /// </summary>
        /// <param name="scene">场景</param>
        /// <param name="mode">模式</param>
        public void OnLoadGameSceneComplete(Scene scene, LoadSceneMode mode)
        {
            Log.Info($"AtlasLoader:{GameObject.Find("AtlasLoader") == null}");
            // After this, progress is reported only if a later LoadGame passes a new handler.
            loadGameProgressHandler =null;
        }


        /// <summary>
        /// 卸载当前游戏场景完毕的回调方法
        /// </summary>
        /// <param name="scene">场景</param>
        public void OnUnloadGameSceneComplete(Scene scene)
        {
            try
            {
                // Exceptions from Messenger.Cleanup are logged instead of reaching whatever
                // invokes this callback.
                Messenger.Cleanup();

                Log.Info("OnLoadGameSceneComplete ");
            }
            catch (Exception e)
            {
                Log.Exp("OnUnloadGameSceneComplete exp", e);
            }
        }

    }

}
