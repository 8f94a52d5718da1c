/*
 * Works out which hot-update files on the device differ from the server copies and downloads them
 * one at a time. DownloadAppVersionAsync reads the remote Version.json and loads or rewrites the
 * local one. StartResVersionAsync resets the shared state, fetches the common, code and game
 * configs, and queues every file whose local MD5 differs. DownloadAsync then drains that queue and
 * writes each file to its target folder. The progress readers divide the bytes already finished,
 * plus the bytes of the request in flight, by the queued total, and ClearRBundle resets all of
 * that state between runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Linq;
using System.Text;
using Eldeto;
using Eldeto.Util;
using UnityEngine;

namespace ETModel
{
    public class BundleDownloaderComponent : Component
    {
        /// <summary>
        /// Parsed from the server's Version.json by DownloadAppVersionAsync; BundleHelper copies
        /// this and localVersionInfo into VersionManager.
        /// </summary>
        public VersionInfo remoteVersionInfo;
        public VersionInfo localVersionInfo;
        /// <summary>
        /// Set from common.json only after every entry's Url, ToPath and flags have been rewritten;
        /// gameResConfig is filled the same way from game.json.
        /// </summary>
        public ResConfig resConfig;
        public ResConfig gameResConfig;
        
        // code
        FileVersionInfo codeFileInfo;
        FileVersionInfo gameFileInfo;
        
        /// <summary>
        /// Files still to fetch, in FIFO order. CheckResAB, CheckCodeAndGameAB and
        /// CheckOneLuaGameAB fill it, and DownloadAsync empties it.
        /// </summary>
        Queue<FileVersionInfo> bundles;
        /// <summary>
        /// Sum of Size over every queued entry and the denominator of all progress values; zero
        /// makes them report 0.
        /// </summary>
        private long TotalSize;
        public HashSet<string> downloadedBundles;//已下载的bundle
        /// <summary>
        /// Keyed by File. Dictionary.Add throws on a repeated key, so two queued entries with the
        /// same file name raise an exception; inside StartResVersionAsync that surfaces as code
        /// 210004.
        /// </summary>
        public Dictionary<string, long> bundleSize;
        /// <summary>
        /// Entry currently being fetched; it is set back to null after each file finishes, fails or
        /// is skipped at the end.
        /// </summary>
        public FileVersionInfo DownloadingBundleInfo;
        /// <summary>
        /// Request in flight, read by the progress getters for partial bytes; it is disposed and
        /// nulled after each file.
        /// </summary>
        public UnityWebRequestAsync webRequest;

        /// <summary>
        /// Creates the collections that every other method uses without null checks, so it must run
        /// before them.
        /// </summary>
        public void Awake()
        {
            bundles = new Queue<FileVersionInfo>();
            bundleSize = new Dictionary<string, long>();
            downloadedBundles = new HashSet<string>();
            DownloadingBundleInfo = null;
        }
        /// <summary>
        /// Fetches Version.json for the installed version code and parses it into
        /// remoteVersionInfo, then loads localVersionInfo. A failed request or any exception
        /// returns a failed response with extendCode 210000; otherwise the download response is
        /// returned unchanged.
        /// </summary>
        public async Task<WebRequestResponse> DownloadAppVersionAsync()
        {
            string versionUrl = "";
            UnityWebRequestAsync webRequestAsync = null;
            WebRequestResponse response = new WebRequestResponse(true, 0, "");
            
            try
            {
                // The using block disposes the request on every exit, including the early return
                // below.
                using (webRequestAsync = ComponentFactory.Create<UnityWebRequestAsync>())
                {
                    versionUrl = PathHelper.AppConfigUrl(HelperPlatform.GetVersionCode(), "Version.json");
                    response = await webRequestAsync.DownloadAsync(versionUrl);

                    if (!response.success)
                    {
                        response.extendCode = 210000;
                        return response;
                    }

                    remoteVersionInfo = HelperJson.ToObject<VersionInfo>(webRequestAsync.Request.downloadHandler.text);
                    // The local copy lives in the persistent res folder; LoadLocalVersionInfo
                    // creates or rewrites it there.
                    string localVersionFileFullPath = Path.Combine(PathHelper.AppResPersistentPath, "Version.json");
                    localVersionInfo = LoadLocalVersionInfo(localVersionFileFullPath);
                }
            }
            catch (Exception e)
            {
                Log.Exp($"DownloadAppVersionAsync ({versionUrl}) exp: ", e);
                
                webRequestAsync?.Dispose();
                webRequestAsync = null;
                response.success = false;
                response.extendCode = 210000;
            }

            return response;
        }
        
        /// <summary>
        /// Runs three config downloads in order: common (210003), code (210001) and game (210002).
        /// Each has its own try, and any failure returns at once, so later configs are not fetched.
        /// Only after all three succeed are the local files compared and the queue built; an
        /// exception in that step returns 210004.
        /// </summary>
        public async Task<WebRequestResponse> StartResVersionAsync()
        {
            string downloadUrl = "";
            ClearRBundle(); // the component is reused by every DownloadResAndInit: start from empty queues
            
            WebRequestResponse response = new WebRequestResponse(true, 0, "");
            
            UnityWebRequestAsync webRequestAsyncCommon = null;
            try
            {
                using (webRequestAsyncCommon = ComponentFactory.Create<UnityWebRequestAsync>())
                {
                    downloadUrl = PathHelper.Platform_DownloadVersionPathWithSlash + "common/common.json";
                    response = await webRequestAsyncCommon.DownloadAsync(downloadUrl);
                    if (!response.success)
                    {
                        response.extendCode = 210003;
                        return response;
                    }
                    // This local variable shadows the field; the field is assigned only after the
                    // loop has rewritten every entry.
                    ResConfig resConfig = HelperJson.ToObject<ResConfig>(webRequestAsyncCommon.Request.downloadHandler.text);
                    
                    // Common files are plain files with CanIgnore true, so DownloadAsync skips a
                    // failed one instead of aborting. Each is saved under AppHotfixCommonResPath.
                    foreach (FileVersionInfo bundle in resConfig.FileInfoDict.Values)
                    {
                        bundle.IsZip = false;
                        bundle.CanIgnore = true;
                        string url = PathHelper.SubLobbyResUrl(resConfig.Url, resConfig.Id, bundle.File, "common");
                        bundle.Url = url;
                        bundle.ToPath = PathHelper.AppHotfixCommonResPath;
                    }

                    this.resConfig = resConfig;
                }
            }
            catch (Exception e)
            {
                Log.Exp($"CommonConfig download ({downloadUrl}) exp: ", e);
                
                webRequestAsyncCommon?.Dispose();
                webRequestAsyncCommon = null;
                response.success = false;
                response.extendCode = 210003;
                return response;
            }

            try
            {
                using (webRequestAsyncCommon = ComponentFactory.Create<UnityWebRequestAsync>())
                {
                    downloadUrl = PathHelper.Platform_DownloadVersionPathWithSlash + "code/code.json";
                    response = await webRequestAsyncCommon.DownloadAsync(downloadUrl);
                    if (!response.success)
                    {
                        response.extendCode = 210001;
                        return response;
                    }
                    // The raw code.json text is kept on VersionManager as well as being parsed
                    // here.
                    VersionManager.Instance.CodeJson = webRequestAsyncCommon.Request.downloadHandler.text;
                    Log.Info(VersionManager.Instance.CodeJson);
                    FileVersionInfo codeBundle = HelperJson.ToObject<FileVersionInfo>(VersionManager.Instance.CodeJson);
                    // CanIgnore false means a failed code download aborts the whole DownloadAsync
                    // run. The file is fetched from code/<File> under the version path and saved
                    // to the persistent res folder.
                    this.codeFileInfo = new FileVersionInfo()
                    {
                        File = codeBundle.File,
                        IsZip = false,
                        MD5 = codeBundle.MD5,
                        Size = codeBundle.Size,
                        CanIgnore = false,
                        Url = PathHelper.Platform_DownloadVersionPathWithSlash + "code/" + codeBundle.File,
                        ToPath = PathHelper.AppResPersistentPath
                    };
                }
            }
            catch (Exception e)
            {
                Log.Exp($"CodeConfig download ({downloadUrl}) exp:",e);
                webRequestAsyncCommon?.Dispose();
                webRequestAsyncCommon = null;
                response.success = false;
                response.extendCode = 210001;
                return response;
            }

            try
            {
                using (webRequestAsyncCommon = ComponentFactory.Create<UnityWebRequestAsync>())
                {
                    downloadUrl = PathHelper.Platform_DownloadVersionPathWithSlash + "game/game.json";
                    response = await webRequestAsyncCommon.DownloadAsync(downloadUrl);
                    if (!response.success)
                    {
                        response.extendCode = 210002;
                        return response;
                    }
                    ResConfig gameResConfig = HelperJson.ToObject<ResConfig>(webRequestAsyncCommon.Request.downloadHandler.text);
                    // Game files get the same treatment as common ones, but their URL comes from
                    // GameResUrl and they are saved under AppHotfixGameResPath.
                    foreach (FileVersionInfo bundle in gameResConfig.FileInfoDict.Values)
                    {
                        bundle.IsZip = false;
                        bundle.CanIgnore = true;
                        string url = PathHelper.GameResUrl(gameResConfig.Url, bundle.File, "game");
                        bundle.Url = url;
                        bundle.ToPath = PathHelper.AppHotfixGameResPath;
                    }

                    this.gameResConfig = gameResConfig;
                }
            }
            catch (Exception e)
            {
                Log.Exp($"GameConfig download ({downloadUrl}) exp:",e);
                webRequestAsyncCommon?.Dispose();
                webRequestAsyncCommon = null;
                response.success = false;
                response.extendCode = 210002;
                return response;
            }

            try
            {
                // Enqueue order is common, then game, then the code file, and DownloadAsync
                // fetches them in that order.
                CheckResAB(PathHelper.AppHotfixCommonResPath, resConfig.FileInfoDict);
                CheckResAB(PathHelper.AppHotfixGameResPath, gameResConfig.FileInfoDict);
                CheckCodeAndGameAB();
            }
            catch (Exception e)
            {
                Log.Exp("Add AssetBundle res queue exp: ", e);
                
                response.success = false;
                response.extendCode = 210004;
                // Only this failure path copies extendCode into code as well.
                response.code = response.extendCode;
                return response;
            }
            return response;
        }

        /// <summary>
        /// Empties the queue, the totals and the progress bookkeeping, and disposes any request in
        /// flight. The stored configs and version info are left as they are.
        /// </summary>
        public void ClearRBundle()
        {
            bundles.Clear();
            TotalSize = 0;
            downloadedBundles.Clear();
            bundleSize.Clear();
            DownloadingBundleInfo = null;
            webRequest?.Dispose();
            webRequest = null;
        }
        
        /// <summary>
        /// GetBundleMD5 returns an empty string for a missing file, and that never matches a
        /// non-empty remote hash, so a missing code file is queued. The comparison ignores case, so
        /// for example "AB12" and "ab12" count as equal and nothing is queued.
        /// </summary>
        private void CheckCodeAndGameAB()
        {
            string local =  BundleHelper.GetBundleMD5(PathHelper.AppResPersistentPath, codeFileInfo.File);

            if (Eldeto.Util.UtilString.ConvertToLower(codeFileInfo.MD5) != Eldeto.Util.UtilString.ConvertToLower(local))
            {
                bundles.Enqueue(codeFileInfo);
                TotalSize += codeFileInfo.Size;
                bundleSize.Add(codeFileInfo.File, codeFileInfo.Size);
                Log.Debug($"CheckCodeAB:{PathHelper.AppResPersistentPath}{codeFileInfo.File}:{local},ftp:{codeFileInfo.MD5}, size = {codeFileInfo.Size},TotalSize={TotalSize}");
            }
            
        }
        
        /// <summary>
        /// Deletes top-level files in the folder whose names are not keys in the remote dictionary,
        /// or creates the folder if it is absent. It then queues each remote entry whose MD5
        /// differs from the local file's, ignoring case.
        /// </summary>
        public void CheckResAB(string appHotFixResPath, Dictionary<string, FileVersionInfo> remote)
        {
            DirectoryInfo localDirInfo = new DirectoryInfo(appHotFixResPath);
            if (localDirInfo.Exists)
            {
                FileInfo[] fileInfos = localDirInfo.GetFiles();
                foreach (var fileInfo in fileInfos)
                {
                    // Deletion is decided by the dictionary key, while the hash check below uses
                    // each entry's File.
                    if (!remote.ContainsKey(fileInfo.Name))
                    {
                        fileInfo.Delete();
                    }
                }
            }
            else
            {
                localDirInfo.Create();
            }            
            
            foreach (var fileVersionInfo in remote.Values)
            {
                Log.Debug("remote assetbundle:"+fileVersionInfo.File);
                string localMD5 = BundleHelper.GetBundleMD5(appHotFixResPath, fileVersionInfo.File);
                if (Eldeto.Util.UtilString.ConvertToLower(fileVersionInfo.MD5) != Eldeto.Util.UtilString.ConvertToLower(localMD5))
                {
                    Log.Debug($"CheckCommonAB:{appHotFixResPath}_{fileVersionInfo.File}:{localMD5},ftp:{fileVersionInfo.MD5}");
                    bundles.Enqueue(fileVersionInfo);
                    TotalSize += fileVersionInfo.Size;
                    bundleSize.Add(fileVersionInfo.File, fileVersionInfo.Size);
                }
            }
        }
        
        /// <summary>
        /// Queues a Lua sub-game zip when its asset file is missing, or when the file exists and
        /// the cached version is lower than the remote one. For example, cache 3 with remote 4 is
        /// queued, but 4 with 4 is not. If the file exists and cache is null, nothing is queued.
        /// </summary>
        public void CheckOneLuaGameAB(GameInfo remote, GameInfo cache)
        {
            Log.Error("CheckOneLuaGameAB ================== " + remote.EngName);
            // 检查lua包子游戏资源是否需要下载
            string persistentDataPath4Game = PathManager.GetAssetBundlePathForGame(remote.EngName);
            bool needDownLoadGame = false;
            //本地持久化目录有重新拷贝或者下载的文件
            if (File.Exists(persistentDataPath4Game))
            {
                //本地缓存的版本比服务器上lua配置表里存储的游戏版本低，需要重新下载资源
                if (cache != null)
                {
                    int pVersion = cache.Version;
                    if (pVersion < remote.Version)
                    {
                        needDownLoadGame = true;
                    }
                }
            }
            else
            {
                Log.Debug("needDownLoad");
                needDownLoadGame = true;
            }

            if (needDownLoadGame)
            {
                string url = PathHelper.LuaGameUrl(remote.Url);
                Log.Error(url);
                string toPath = PathHelper.AppHotfixLuaGamePath(remote.EngName);
                // No MD5 is set, so DownloadAsync writes this zip without a hash check. The file
                // name is the lowercased EngName plus ".zip".
                FileVersionInfo bundle = new FileVersionInfo()
                {
                    File = remote.EngName.ToLower()+".zip",
                    IsZip = true,
                    Url = url,
                    Size = remote.Size,
                    ToPath = toPath
                };
                bundles.Enqueue(bundle);
                TotalSize += bundle.Size;
                bundleSize.Add(bundle.File, bundle.Size);
            }
        }

        /// <summary>
        /// 读取目录下的配置文件文本
        /// </summary>
        /// <param name="fileFullPath"></param>
        /// <returns></returns>
        public string LoadConfigTextFromDir(string fileFullPath)
        {
            // A missing file gives an empty string, and so does an empty file. Otherwise the lines
            // are rejoined with AppendLine, which normalises line endings and adds a trailing
            // newline.
            if (File.Exists(fileFullPath))
            {
                StringBuilder sb = new StringBuilder();
                var configAllLines = File.ReadAllLines(fileFullPath);
                if (configAllLines.Length > 0)
                {
                    configAllLines.ToList().ForEach(item =>
                    {
                        sb.AppendLine(item);
                    });
                }
                return sb.ToString();
            }
            return string.Empty;
        }
        
        /// <summary>
        /// Builds the local version record for the running app. A missing or empty file gets a
        /// fresh record written. An unreadable one gets a fresh record returned without saving. A
        /// stored AppVersion lower than the app's is replaced by a fresh record; for example,
        /// stored 5 and app 6 gives the fresh record. An equal value keeps the stored record, and a
        /// higher one gets a new record carrying only AppVersion.
        /// </summary>
        public VersionInfo LoadLocalVersionInfo(string fileFullPath)
        {
            int versionCode = HelperPlatform.GetVersionCode();
            VersionInfo versionInfo = new VersionInfo()
            {
                Version = UnityEngine.Application.version,
                AppVersion = versionCode
            };

            // Any exception is swallowed, and whatever versionInfo holds at that point is
            // returned.
            try
            {
                string configText = LoadConfigTextFromDir(fileFullPath);
                if (string.IsNullOrEmpty(configText)) //本地路径下没有Version.json这个文件
                {
                    HelperJson.SaveEncyptJson(versionInfo, fileFullPath);
                }
                else //本地路径下存在Version.json文件
                {
                    var localVersionInfo = HelperJson.DecyptToObject<VersionInfo>(configText);
                    if (localVersionInfo == null)
                    {
                        return versionInfo;
                    }

                    if (versionCode > localVersionInfo.AppVersion) //当前App最新版本号大于本地Version.json记录的
                    {
                        versionInfo.AppVersion = versionCode;
                    }
                    else if (versionCode == localVersionInfo.AppVersion) //当前App版本号等于本地Version.json记录的
                    {
                        versionInfo = localVersionInfo;
                    }
                    else //当前App版本号低于本地
                    {
                        versionInfo = new VersionInfo();
                        versionInfo.AppVersion = versionCode;
                    }

                    // Every saved record has its Version forced to the running application version
                    // before it is re-encrypted to disk.
                    versionInfo.Version = UnityEngine.Application.version;
                    HelperJson.SaveEncyptJson(versionInfo, fileFullPath);
                }
            }
            catch (Exception)
            {

            }
            
            return versionInfo;
        }

        /// <summary>
        /// Returns a truncated percentage: finished file sizes plus partial bytes, over TotalSize.
        /// For example, TotalSize 2000, a finished file of 500 and 300 bytes in flight give 40. The
        /// result is not clamped to 100.
        /// </summary>
        public int GetProgress(out long alreadyDownloadBytes, out long totalSize)
        {
            alreadyDownloadBytes = 0;
            totalSize = this.TotalSize;
            if (this.TotalSize == 0)
            {
                Log.Error("GetProgress TotalSize = 0");
                return 0;
            }

            foreach (var downloadedBundleKey in downloadedBundles)
            {
                // This would throw for a name missing from bundleSize, but both collections are
                // filled from the same File values within one run.
                long bundleSizeCount = this.bundleSize[downloadedBundleKey];
                alreadyDownloadBytes += bundleSizeCount;
            }

            if (webRequest != null && webRequest.Request != null)
            {
                Log.Info($"GetProgress|downloadedBundle:{alreadyDownloadBytes},webRequest.Request.downloadedBytes:{(long)webRequest.Request.downloadedBytes}");
                alreadyDownloadBytes += (long)webRequest.Request.downloadedBytes;
            }
                
            // Multiplying by 100f first keeps the fraction, where integer division would give 0
            // until the download completes.
            int i = (int)(alreadyDownloadBytes * 100f / this.TotalSize);
            return i;
        }

        /// <summary>
        /// Gives the same value as GetProgress, without the out values or logging.
        /// </summary>
        public int Progress
        {
            get
            {
                if (this.TotalSize == 0)
                {
                    return 0;
                }

                long alreadyDownloadBytes = 0;
                foreach (var downloadedBundleKey in downloadedBundles)
                {
                    long bundleSizeCount = this.bundleSize[downloadedBundleKey];
                    alreadyDownloadBytes += bundleSizeCount;
                }

                if (webRequest != null && webRequest.Request != null)
                {
                    alreadyDownloadBytes += (long)webRequest.Request.downloadedBytes;
                }
                
                int i = (int)(alreadyDownloadBytes * 100f / this.TotalSize);
                return i;
            }
        }
        
        /// <summary>
        /// When hasSubLobby is false, finished files are left out and only the bytes of the file in
        /// flight count against the total of all queued files.
        /// </summary>
        public int GetLuaGameProgress(bool hasSubLobby = false)
        {
            if (this.TotalSize == 0)
                {
                    return 0;
                }

                long alreadyDownloadBytes = 0;
                if (hasSubLobby)
                {
                    foreach (var downloadedBundleKey in downloadedBundles)
                    {
                        long bundleSizeCount = this.bundleSize[downloadedBundleKey];
                        alreadyDownloadBytes += bundleSizeCount;
                    }
                }


                if (webRequest != null && webRequest.Request != null)
                {
                    alreadyDownloadBytes += (long)webRequest.Request.downloadedBytes;
                }
                
                int i = (int)(alreadyDownloadBytes * 100f / this.TotalSize);
                return i;
        }

        /// <summary>
        /// Downloads queued entries in order, overwriting each target file and checking its MD5
        /// when one is given, then records its name as finished. A failure on a CanIgnore entry
        /// moves on to the next entry. Any other failure reports 210006, or 210007 for zips, and
        /// returns false with the rest of the queue left in place.
        /// </summary>
        public async Task<bool> DownloadAsync()
        {
            if (bundles.Count == 0)
            {
                // With an empty queue but a leftover DownloadingBundleInfo that has a Url, control
                // falls through; the loop then breaks at once and the state is cleared before
                // returning true.
                if (DownloadingBundleInfo == null || DownloadingBundleInfo.Url == "")
                {
                    return true;
                }
            }
            WebRequestResponse response = new WebRequestResponse(true, 0, "");
            while (true)
            {
                if (bundles.Count == 0)
                {
                    break;
                }

                DownloadingBundleInfo = bundles.Dequeue();

                try
                {
                    using (webRequest = ComponentFactory.Create<UnityWebRequestAsync>())
                    {
                        response = await webRequest.DownloadAsync(DownloadingBundleInfo.Url);

                        if (!response.success)
                        {
                            if (DownloadingBundleInfo.CanIgnore)
                            {
                                // Continuing leaves the using block, which disposes the request.
                                // The skipped file is never added to downloadedBundles, so its
                                // size stays in TotalSize without ever counting as downloaded.
                                continue;
                            }
                            response.extendCode = 210006;
                            CommonManager.HttpDownloadError(response, 210006);
                            webRequest?.Dispose();
                            DownloadingBundleInfo = null;
                            webRequest = null;
                            return false;
                        }

                        // The whole body is held in memory before it is written out.
                        byte[] data = webRequest.Request.downloadHandler.data;
                        string toPath = DownloadingBundleInfo.ToPath;
                        string downBundleFile = Path.Combine(toPath, DownloadingBundleInfo.File);
                        if (!Directory.Exists(toPath))
                        {
                            Directory.CreateDirectory(toPath);
                        }

                        using (FileStream fs = new FileStream(downBundleFile, FileMode.Create))
                        {
                            fs.Write(data, 0, data.Length);
                        }

                        // Entries without an MD5, such as Lua zips, are written without a hash
                        // check.
                        if (!string.IsNullOrEmpty(DownloadingBundleInfo.MD5))
                        {
                            string downloadedMD5 = BundleHelper.GetBundleMD5(toPath, DownloadingBundleInfo.File);
                            if (Eldeto.Util.UtilString.ConvertToLower(DownloadingBundleInfo.MD5) != Eldeto.Util.UtilString.ConvertToLower(downloadedMD5))
                            {
                                File.Delete(downBundleFile);
                                // This exception is handled by the catch below, where CanIgnore
                                // decides between skipping the file and aborting the run.
                                throw new Exception($"downloaded bundle md5 mismatch: {DownloadingBundleInfo.File}, local:{downloadedMD5}, remote:{DownloadingBundleInfo.MD5}");
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.Exp($"download bundle exp: {DownloadingBundleInfo}", e);
                    if (DownloadingBundleInfo.CanIgnore)
                    {
                        continue;
                    }

                    // If the request itself succeeded, the failure came from writing or verifying,
                    // so it goes into code and error. Otherwise the request error is already
                    // there, and this exception is recorded in the extend fields.
                    if (DownloadingBundleInfo.IsZip)
                    {
                        if (response.success)
                        {
                            response.success = false;
                            response.code = 210007;
                            response.error = e.Message;
                        }
                        else
                        {
                            response.extendCode = 210007;
                            response.extendError = e.Message;
                        }
                        CommonManager.HttpDownloadError(response, 210007);
                    }
                    else
                    {
                        if (response.success)
                        {
                            response.success = false;
                            response.code = 210006;
                            response.error = e.Message;
                        }
                        else
                        {
                            response.extendCode = 210006;
                            response.extendError = e.Message;
                        }
                        CommonManager.HttpDownloadError(response, 210006);
                    }

                    webRequest?.Dispose();
                    DownloadingBundleInfo = null;
                    webRequest = null;
                    return false;
                }

                // Reached only after the file has been written and, where an MD5 exists, verified;
                // the name feeds the progress sums.
                this.downloadedBundles.Add(DownloadingBundleInfo.File);
                
                webRequest?.Dispose();
                DownloadingBundleInfo = null;
                webRequest = null;
            }

            webRequest?.Dispose();
            DownloadingBundleInfo = null;
            webRequest = null;
            return true;
        }

        /// <summary>
        /// A second call returns early, so base cleanup runs only once.
        /// </summary>
        public override void Dispose()
        {
            if (this.IsDisposed)
            {
                return;
            }

            base.Dispose();
        }

        /// <summary>
        /// Downloads the full app package from RemoteVersionInfo.Url to dir/apkName, reusing the
        /// queue fields so the progress getters work. There is no MD5 check. A network check
        /// failure returns false straight away; request failures and exceptions report 211002.
        /// </summary>
        public async Task<bool> DownloadAppAsync(string dir, string path, string apkName)
        {
            if (!CommonManager.CheckNetWork(211002))
            {
                return false;
            }
            string url = "";
            ClearRBundle(); // a retry downloads the same apk again on this component
            WebRequestResponse response = new WebRequestResponse();
            // If an exception occurs before the request returns, the report sent at the end
            // carries this -100 code.
            response.code = -100;

            try
            {
                url = VersionManager.Instance.RemoteVersionInfo.Url;
                FileVersionInfo bundle = new FileVersionInfo();
                bundle.Url = url;
                bundle.IsZip = false;
                bundle.File = apkName;
                bundle.Size = VersionManager.Instance.RemoteVersionInfo.AppSize;
                bundle.MD5 = "";
                bundle.ToPath = dir;
                // After ClearRBundle this makes TotalSize equal to the app size alone.
                this.TotalSize += bundle.Size;
                this.bundleSize.Add(bundle.File, bundle.Size);
                this.DownloadingBundleInfo = bundle;

                using (webRequest = ComponentFactory.Create<UnityWebRequestAsync>())
                {
                    Log.Info("DownloadAppAsync DownloadAsync start");
                    response = await webRequest.DownloadAsync(DownloadingBundleInfo.Url);
                    if (response.success)
                    {
                        byte[] data = webRequest.Request.downloadHandler.data;
                        
                        string toPath = DownloadingBundleInfo.ToPath;
                        string downBundleFile = Path.Combine(toPath, DownloadingBundleInfo.File);
                        // A new folder is created; an existing one has its files deleted first, so
                        // only the freshly written package is there.
                        if (!Directory.Exists(toPath))
                        {
                            Directory.CreateDirectory(toPath);
                        }
                        else
                        {
                            //删除toPath底下文件夹中的文件
                            UtilFile.DeleteAllFilesOfDirectory(toPath);
                        }

                        using (FileStream fs = new FileStream(downBundleFile, FileMode.Create))
                        {
                            fs.Write(data, 0, data.Length);
                        }

                        this.downloadedBundles.Add(DownloadingBundleInfo.File);
                        webRequest?.Dispose();
                        webRequest = null;
                        DownloadingBundleInfo = null;
                        return true;
                    }
                    else
                    {
                        webRequest?.Dispose();
                        webRequest = null;
                        DownloadingBundleInfo = null;
                        CommonManager.HttpDownloadError(response, 211002);
                        return false;
                    }
                    
                }
            }
            catch (Exception e)
            {
                
            }

            // Reached only through the catch above, which swallows the exception; the report then
            // uses the last response.
            DownloadingBundleInfo = null;
            webRequest?.Dispose();
            webRequest = null;
            CommonManager.HttpDownloadError(response, 211002);
            return false;
        }
    }
}
