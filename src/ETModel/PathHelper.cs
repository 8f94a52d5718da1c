/*
 * Builds download URLs and local storage paths for resources from a few shared pieces: the server
 * prefix from VersionManager, a platform folder name, the channel name and a version number. The
 * URL helpers fill {$PREFIX}, {$ID}, {$PATHNAME} and {$NAME} placeholders in template strings, and
 * {$PREFIX} is always expanded to the prefix/platform/channel/version path without a trailing
 * slash. The local paths hang off Unity's persistent data path, which is cached in a static field
 * on first read. The common and game hotfix folders and the streaming-assets root are cached the
 * same way, so a value read once stays fixed for the process.
 */
using System;
using System.IO;
using Brivolio;
using Eldeto;
using Eldeto.Util;
using UnityEngine;

namespace ETModel
{
    // 路径和资源相关的辅助类，所有方法和变量全部为静态
    [LuaCallCS]
    public static class PathHelper
    {
        /// <summary>
        /// 获取子游戏大厅的资源目录
        /// DownloadUrlPrefix/平台/tbs资源版本(StreamingAssets/Version.txt中指定的)/resources/www/games/子游戏英文名/
        /// </summary>
        /// <param name="url"></param>
        /// <param name="subLobbyId"></param>
        /// <param name="fileName"></param>
        /// <param name="pathName"></param>
        /// <returns></returns>
        public static string SubLobbyResUrl(string url, int subLobbyId, string fileName, string pathName)
        {
            // {$PREFIX} becomes prefix + platform + channel + current version code with no
            // trailing slash, so the template supplies its own '/' after it; e.g. for Android,
            // channel C and version code 12 the prefix part ends in 'android/C/12'.
            url = url.Replace("{$PREFIX}", PathHelper.AppConfigUrlNoSlash(HelperPlatform.GetVersionCode()));
            // Placeholders missing from the template are left as they are, since Replace then
            // returns the string unchanged.
            url = url.Replace("{$ID}", subLobbyId.ToString());
            url = url.Replace("{$PATHNAME}", pathName);
            url = url.Replace("{$NAME}", fileName);
            return url;
        }

        public static string GameResUrl(string url, string fileName, string pathName)
        {
            url = url.Replace("{$PREFIX}", PathHelper.AppConfigUrlNoSlash(HelperPlatform.GetVersionCode()));
            url = url.Replace("{$PATHNAME}", pathName);
            url = url.Replace("{$NAME}", fileName);
            return url;
        }

        public static string CommonResUrl(string url, string fileName)
        {
            url = url.Replace("{$PREFIX}", PathHelper.AppConfigUrlNoSlash(HelperPlatform.GetVersionCode()));
            url = url.Replace("{$NAME}", fileName);
            return url;
        }

        public static string LuaGameUrl(string url)
        {
            url = url.Replace("{$PREFIX}", PathHelper.AppConfigUrlNoSlash(HelperPlatform.GetVersionCode()));
            return url;
        }

        #region 通用资源操作

        /// <summary>
        /// 获取ResBundle数据Bundle名称
        /// </summary>
        /// <returns>ab名称</returns>
        public static string GetBundleName(string prefix, string path, string name)
        {
            // Slashes are turned into double underscores before the lower-case step, e.g. prefix
            // 'ui/', path 'main/', name 'Login' give 'ui__main__Login' before
            // UtilString.ConvertToLower is applied.
            return UtilString.ConvertToLower((prefix + path + name).Replace("/", "__"));
        }

        #endregion

        /// <summary>
        /// 获取平台路径
        /// </summary>
        /// <returns></returns>
        public static string GetRuntimePlatform()
        {
            // Maps the running Unity platform to the folder name used in download URLs; a platform
            // not listed returns an empty string, which makes Platform_ChannelPath start with '/'.
            if (Application.platform == RuntimePlatform.Android)
            {
                return PathHelper.PlatformAndroid;
            }
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return PathHelper.PlatformIOS;
            }
            if ((Application.platform == RuntimePlatform.WindowsPlayer) || (Application.platform == RuntimePlatform.WindowsEditor))
            {
                return PathHelper.PlatformWin;
            }
            if ((Application.platform == RuntimePlatform.OSXEditor) || (Application.platform == RuntimePlatform.OSXPlayer))
            {
                return PathHelper.PlatformWin;
            }
            return string.Empty;
        }

        /// <summary>
        /// Not cached: the channel name is fetched on every read, e.g. Android with channel C gives
        /// 'android/C/'.
        /// </summary>
        public static string Platform_ChannelPath
        {
            get
            {
                var channel = HelperPlatform.GetChannelName();
                return GetRuntimePlatform() + "/" + channel + "/";
            }
        }

        public static string Platform_Channel_VerPath(int appVersion)
        {
            var channel = HelperPlatform.GetChannelName();
            return GetRuntimePlatform() + "/" + channel + "/" + appVersion + "/";
        }

        public static string AppConfigUrl(int appVersion)
        {
            // This and AppConfigUrlNoSlash differ only by the final '/'; here the caller passes
            // the version, whereas the {$PREFIX} helpers above always use
            // HelperPlatform.GetVersionCode().
            return Singleton<VersionManager>.Instance.DownloadUrlPrefix + PathHelper.Platform_ChannelPath + appVersion + "/";
        }
        //去掉　/ 号
        public static string AppConfigUrlNoSlash(int appVersion)
        {
            return Singleton<VersionManager>.Instance.DownloadUrlPrefix + PathHelper.Platform_ChannelPath + appVersion ;
        }

        /// <summary>
        /// 根据资源的版本号，返回资源的文件下载路径
        /// </summary>
        /// <param name="appVersion">当前资源的版本号</param>
        /// <param name="configName">要下载的配置表的名称</param>
        /// <returns></returns>
        public static string AppConfigUrl(int appVersion, string configName)
        {
            return AppConfigUrl(appVersion) + configName;
        }

        /// <summary>
        /// 返回通用配置的资源路径
        /// </summary>
        public static string AppCommonConfigUrl(int appVersion, string configName)
        {
            // Common configs sit in a 'common/' subfolder of the versioned folder.
            return AppConfigUrl(appVersion) + "common/" + configName;
        }

        /// <summary>
        /// 下载的必要条件: 版本号,字符串, 文件名.
        /// 1. DownloadUrlPrefix.
        /// 2. 获取平台路径(安卓/IOS).
        /// 3. 获取DownloadVersion的副本.
        /// 4. 返回带通配符的路径.
        /// </summary>
        /// <returns>The path with down load version and slash.</returns>
        public static string Platform_DownloadVersionPathWithSlash
        {
            get
            {
                // Gives the same string as AppConfigUrl(HelperPlatform.GetVersionCode()), rebuilt
                // on each read.
                return Singleton<VersionManager>.Instance.DownloadUrlPrefix
                    + PathHelper.Platform_ChannelPath
                    + HelperPlatform.GetVersionCode() + "/";
            }
        }

        /// <summary>
        /// 获取下载路径
        /// </summary>
        /// <returns>The down load version path.</returns>
        /// <param name="fileName">Filename.</param>
        public static string GetDownloadVersionPath(string fileName)
        {
            return Platform_DownloadVersionPathWithSlash + fileName;
        }

        /// <summary>
        /// app配置文件访问地址 带通配符
        /// </summary>
        public static string AppSubConfigUrl(string url)
        {
            // Strips the prefix placeholder together with its slash, so a template such as
            // '{$PREFIX}/common/a.txt' becomes the relative path 'common/a.txt'; any other
            // placeholders stay in place.
            return url.Replace("{$PREFIX}/", "");
        }

        /// <summary>
        /// Gets the app hotfix common resource path.
        /// </summary>
        /// <value>The app hotfix common resource path.</value>
        public static string AppHotfixCommonResPath
        {
            get
            {
                // Built once from the persistent path and then returned from the cache on later
                // reads.
                if (string.IsNullOrEmpty(s_AppHotfixCommonResPath))
                {
                    s_AppHotfixCommonResPath = AppResPersistentPath + "/common/";
                }
                return s_AppHotfixCommonResPath;
            }
        }

        /// <summary>
        /// 返回游戏资源在本地的路径
        /// </summary>
        public static string AppHotfixGameResPath
        {
            get
            {
                if (string.IsNullOrEmpty(s_AppHotfixGameResPath))
                {
                    s_AppHotfixGameResPath = AppResPersistentPath  + "/game/";
                }
                return s_AppHotfixGameResPath;
            }
        }

        public static string AppHotfixSubResPath(int subId)
        {
            // Unlike the common and game folders this path is rebuilt on each call because it
            // depends on subId, e.g. subId 3 gives '<persistent>/sublobby/3/'.
            string url = AppResPersistentPath;
            return $"{url}/sublobby/{subId}/";

        }

        /// <summary>
        /// 返回Lua游戏资源的保存路径
        /// </summary>
        public static string AppHotfixLuaGamePath(string engName)
        {
            // Lower-casing lets 'Poker' and 'poker' share the folder '<persistent>/Games/poker/';
            // a null engName throws here.
            engName = engName.ToLower();
            return AppResPersistentPath + "/Games/" + engName + "/";
        }

        /// <summary>
        /// 返回缓存资源在本地的路径
        /// </summary>
        public static string AppHotfixCachePath
        {
            get { return AppResPersistentPath + "/Cache/"; }
        }

        /// <summary>
        /// 返回图片资源在本地的保存路径
        /// </summary>
        public static string AppHotfixImagePath
        {
            get { return AppResPersistentPath + "/Image/"; }
        }

        /// <summary>
        /// 返回资源最终的保存路径
        /// Android: /storage/sdcard0/Android/data/包名/file/
        /// IOS: /var/mobile/Containers/Data/Application/GUID/Documents
        /// </summary>
        public static string AppResPersistentPath
        {
            get
            {
                // Unity's persistentDataPath is read once and kept; the cached common and game
                // folders are derived from this value.
                if (string.IsNullOrEmpty(s_PersistentDataPath))
                {
                    s_PersistentDataPath = Application.persistentDataPath;
                }
                return s_PersistentDataPath;
            }
        }

        public static string GetStreamingPath(string Path = null)
        {
            // The root is resolved only while the cache is null; a platform not listed in the
            // switch leaves it null, so the switch runs again on each call.
            if (mStreamingPath == null)
            {
                switch (Application.platform)
                {
                    case RuntimePlatform.Android:
                        mStreamingPath = Application.streamingAssetsPath;

                        // Android's streaming path is made to end in '/' so Path can be appended
                        // directly; the other cases already add the slash.
                        if (!mStreamingPath.EndsWith("/"))
                        {
                            mStreamingPath = mStreamingPath + "/";
                        }
                        break;

                    case RuntimePlatform.WindowsEditor:
                    case RuntimePlatform.WindowsPlayer:
                    case RuntimePlatform.OSXEditor:
                        mStreamingPath = Application.dataPath + "/StreamingAssets/";
                        break;
                    case RuntimePlatform.IPhonePlayer:
                        // The iOS player keeps StreamingAssets content under Data/Raw inside the
                        // app bundle.
                        mStreamingPath = Application.dataPath + "/Raw/";
                        break;
                }

            }
            // Path is appended without a separator, e.g. 'a/b.txt' on Windows gives
            // '<dataPath>/StreamingAssets/a/b.txt'.
            return Path != null ? mStreamingPath + Path : mStreamingPath;
        }
        public static string Format(string path)
        {
            // Turns Windows separators into '/', e.g. 'a\b' becomes 'a/b', to match the '/'-joined
            // paths built above.
            return path.Replace("\\", "/");
        }

        /// <summary>
        /// Defaults to 'FSF/' and can be reassigned at runtime through the setter.
        /// </summary>
        public static string GameLuaPathPrefix
        {
            get { return gameLuaPathPrefix; }
            set { gameLuaPathPrefix = value; }
        }


        /// <summary>
        /// These are public mutable fields; GetRuntimePlatform reads the platform names at call
        /// time, so changing them changes every URL built afterwards.
        /// </summary>
        public static string AssetSuffix = ".assetbundle";
        public static string SceneSuffix = ".unity3d";
        public static string PlatformWin = "windows";
        public static string PlatformOSX = "osx";
        public static string PlatformAndroid = "android";
        public static string PlatformIOS = "ios";
        public static string Path_apk = "/sdcard/fsf/apk/";


        /// <summary>
        /// Lazy caches for the getters above; null or empty means the value has not been computed
        /// yet.
        /// </summary>
        private static string s_AppHotfixCommonResPath;
        private static string s_AppHotfixGameResPath;
        private static string s_PersistentDataPath;
        static string mStreamingPath;
        static string gameLuaPathPrefix = "FSF/";
    }
}
