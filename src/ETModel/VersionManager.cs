/*
 * Holds version state for the app as a singleton. VersionSetter is loaded from Resources on first
 * use and cached, and the remote and local VersionInfo, resource configs and JSON strings are set
 * from outside. ShowVersion is computed on first read and then cached, so later changes to the
 * version infos show only after RefreshShowVersion is called. GetHotFixMode compares app versions
 * to choose between a full-app update and a resource update.
 */
using Eldeto;
using UnityEngine;

namespace ETModel
{
    /// <summary>
    /// 版本信息：打包设置(VersionSetting)、远程与本地的Version.json、资源列表
    /// </summary>
    public class VersionManager : Singleton<VersionManager>
    {
        private static VersionSetting versionSetter;

        /// <summary>
        /// Resources/VersionSetting，首次访问时加载
        /// </summary>
        public static VersionSetting VersionSetter
        {
            get
            {
                if (versionSetter == null)
                {
                    versionSetter = Resources.Load<VersionSetting>("VersionSetting");
                }
                return versionSetter;
            }
        }

        public VersionInfo RemoteVersionInfo { get; set; }
        public VersionInfo LocalVersionInfo { get; set; }
        public ResConfig RemoteCommonResConfig { get; set; }
        public ResConfig RemoteGameResConfig { get; set; }
        public string CodeJson { get; set; }
        public string GameJson { get; set; }
        public GameFileVersionInfo GameInfo { get; set; }

        private string showVersion;

        public string ShowVersion
        {
            get
            {
                return showVersion ?? RefreshShowVersion();
            }
        }

        /// <summary>
        /// 下载根地址，以"/"结尾
        /// </summary>
        public string DownloadUrlPrefix
        {
            get
            {
                // For example, a prefix of "cdn/res//" becomes "cdn/res/", and "cdn/res" also
                // becomes "cdn/res/".
                return VersionSetter.UrlPrefix.TrimEnd('/') + "/";
            }
        }

        /// <summary>
        /// 显示的版本号：本地App版本.资源版本（有远程版本时取远程的资源版本）
        /// </summary>
        public string RefreshShowVersion()
        {
            VersionInfo res = RemoteVersionInfo ?? LocalVersionInfo;
            string version = LocalVersionInfo?.Version ?? Application.version;
            showVersion = res == null ? version : version + "." + res.ResVersion;
            return showVersion;
        }

        /// <summary>
        /// 远程App版本号更高时整包更新：强更标记或本地版本低于最低兼容版本时强制，否则可选；其余为资源更新
        /// </summary>
        public HotFixMode GetHotFixMode()
        {
            if (RemoteVersionInfo == null || LocalVersionInfo == null)
            {
                return HotFixMode.Error;
            }

            // For example, with local AppVersion 3 and remote AppVersion 5: MinCapableVersion 4
            // forces the update, while MinCapableVersion 3 without ForceUpdate makes it optional.
            // A remote AppVersion equal to or below the local one gives ResUpdateMode.
            if (RemoteVersionInfo.AppVersion > LocalVersionInfo.AppVersion)
            {
                if (RemoteVersionInfo.ForceUpdate || LocalVersionInfo.AppVersion < RemoteVersionInfo.MinCapableVersion)
                {
                    return HotFixMode.HasFullApp_ForceUpdate;
                }
                return HotFixMode.HasFullApp_AlternativeUpdate;
            }

            return HotFixMode.ResUpdateMode;
        }

        /// <summary>
        /// 外网测试：正式下载地址换成测试地址
        /// </summary>
        public string ReplaceUrlForOuterBeta(string url)
        {
            // Every occurrence of the prefix is replaced, and a URL without it comes back
            // unchanged.
            return url.Replace(VersionSetter.UrlPrefix, VersionSetter.UrlPrefix_BETA);
        }
    }
}
