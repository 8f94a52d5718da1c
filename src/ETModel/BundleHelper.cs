/*
 * Static entry points for the startup update flow; when Define.IsAsync is false, every one of them
 * returns true without doing anything. DownloadBundle checks the network, obtains the scene's
 * BundleDownloaderComponent, and loads version info into VersionManager if it is missing. The
 * hot-fix mode then decides whether a full app update stops the flow. DownloadResBundle runs the
 * component's config fetch and queue download and registers the common and game manifests.
 * DownloadCodeBundleAsync handles the code package through a separate CodeDownloaderComponent.
 * Failures raise named events for the UI and return false.
 */
using System.IO;
using System.Threading.Tasks;
using Eldeto;
using Eldeto.Util;

namespace ETModel
{
    public static class BundleHelper
    {
        /// <summary>
        /// When true, the optional full-app update prompt is skipped and the resource download goes
        /// ahead.
        /// </summary>
        public static bool ContinueGameWhileAppFullForceUpdate = false;

        /// <summary>
        /// 下载bundle，并比较MD5，如果不一致则重下bundle
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> DownloadBundle()
        {
            // If the network check fails, this returns false with code 211001 and performs no
            // download.
            if (!CommonManager.CheckNetWork(211001))
            {
                return false;
            }
            
            if (Define.IsAsync)
            {
                try
                {
                    // An existing component is reused, so its queue and configs carry over between
                    // calls.
                    BundleDownloaderComponent cmp = Game.Scene.GetComponent<BundleDownloaderComponent>() ??
                                                    Game.Scene.AddComponent<BundleDownloaderComponent>();

                    // Version files are fetched only when either record is missing; once both are
                    // set on VersionManager, later calls skip this step.
                    if (Eldeto.Singleton<VersionManager>.Instance.RemoteVersionInfo == null ||
                        Eldeto.Singleton<VersionManager>.Instance.LocalVersionInfo == null)
                    {
                        // 等待下载远程配置完成
                        WebRequestResponse versionResponse = await cmp.DownloadAppVersionAsync();
                        if (!versionResponse.success)
                        {
                            CommonManager.HttpDownloadError(versionResponse, 210000);//下载版本文件失败
                            return false;
                        }
                        Eldeto.Singleton<VersionManager>.Instance.RemoteVersionInfo = cmp.remoteVersionInfo;
                        Eldeto.Singleton<VersionManager>.Instance.LocalVersionInfo = cmp.localVersionInfo;
                    }

                    HotFixMode hfMode = Eldeto.Singleton<VersionManager>.Instance.GetHotFixMode();

                    // A forced full update always stops here. An optional one stops only while
                    // ContinueGameWhileAppFullForceUpdate is false.
                    if (hfMode == HotFixMode.HasFullApp_ForceUpdate)
                    {
                        Game.EventSystem.Run("AppFullForceUpdate");
                        Game.EventSystem.Run("ShowConfirmView", "AppFullForceUpdate");
                        return false;
                    }
                    else if (hfMode == HotFixMode.HasFullApp_AlternativeUpdate)
                    {
                        if (!BundleHelper.ContinueGameWhileAppFullForceUpdate)
                        {
                            Game.EventSystem.Run("AppFullAlterUpdate");
                            Game.EventSystem.Run("ShowConfirmView", "AppFullAlterUpdate");
                            return false;
                        }
                    }

                    bool resRst = await DownloadResBundle();
                    // These configs are copied even when resRst is false, so they may hold
                    // whatever the component last parsed.
                    Eldeto.Singleton<VersionManager>.Instance.RemoteCommonResConfig = cmp.resConfig;
                    Eldeto.Singleton<VersionManager>.Instance.RemoteGameResConfig = cmp.gameResConfig;
                    return resRst;
                }
                catch (System.Exception e)
                {
                    Log.Exp("DownloadBundle exp:", e);
                    
                    Game.EventSystem.Run("DownloadBundleFlowExp");
                    Game.EventSystem.Run("ShowConfirmView2", "DownloadBundleFlowExp", e.ToString());
                    return false;
                }
            }

            return true;
        }
        
        /// <summary>
        /// Expects the component to have been added already, as DownloadBundle does, and throws
        /// otherwise; the catch turns that into a DownloadResBundleExp event.
        /// </summary>
        private static async Task<bool> DownloadResBundle()
	    {
		    if (Define.IsAsync)
		    {
			    try
			    {
				    BundleDownloaderComponent downloadCmp = Game.Scene.GetComponent<BundleDownloaderComponent>();
				    if (downloadCmp == null)
				    {
					    throw new System.Exception("BundleDownloaderComponent is null");
				    }

				    WebRequestResponse response = await downloadCmp.StartResVersionAsync();
				    if (!response.success)
				    {
					    CommonManager.HttpDownloadError(response, 210005);//下载res配置错误
					    return false;
				    }

					Log.Debug("start run LoadingBegin");
                    Game.EventSystem.Run("DownloadingBegin"); //通知显示加载进度

                    // The finish notification and event below fire whether or not the download
                    // succeeded.
                    bool rst = await downloadCmp.DownloadAsync();
					// 提示信息->后台下载完成
					NotifyManager.Notify("Com_DownloadingFinish");

				    Log.Debug("start run LoadingFinish");
                    Game.EventSystem.Run("DownloadingFinish"); //通知加载完成
				    if (!rst)
				    {
					    return false;
				    }

				    ResourcesComponent resources = Game.Scene.GetComponent<ResourcesComponent>();
				    
				    string bundleName = "common";
					// The common manifest is registered only when the remote version carries a
					// ResConfig, while the game manifest lookup always runs. Each manifest found
					// is added to a static list.
					if (downloadCmp.remoteVersionInfo.ResConfig != null)
				    {
					    var commonManifest = (UnityEngine.AssetBundleManifest)resources.GetAsset(bundleName, "AssetBundleManifest");
					    if (commonManifest != null)
					    {
						    ResourcesComponent.AssetBundleManifestObjectList.Add(commonManifest);
						    Log.Info($"AssetBundleManifestObjectList add: {bundleName}");
					    }
				    }

				    var gameBundleName = "game";
				    var gameManifest = (UnityEngine.AssetBundleManifest)resources.GetGameAsset("AssetBundleManifest", gameBundleName);
				    if (gameManifest != null)
				    {
					    ResourcesComponent.GameAssetBundleManifestObjectList.Add(gameManifest);
					    Log.Info($"AssetBundleManifestObjectList add: {gameBundleName}");
				    }

				    return true;
			    }
			    catch (System.Exception e)
			    {
				    Log.Exp("DownloadResBundle exp:", e);
				    
                    Game.EventSystem.Run("DownloadResBundleExp");
				    Game.EventSystem.Run("ShowConfirmView2", "DownloadResBundleExp", e.ToString());
				    return false;
			    }
		    }

		    return true;
	    }

		/// <summary>
		/// A missing file logs an error and returns an empty string. Callers compare that against
		/// the remote hash, so the file is then treated as needing a download.
		/// </summary>
		public static string GetBundleMD5(string dir, string bundleName)
		{
			string bundlePath = Path.Combine(dir, bundleName);
			
			if (File.Exists(bundlePath))
			{
				return UtilMD5.FileMD5(bundlePath);
			}
			Log.Error("GetBundleMD5 fail: exist = false, " + bundlePath);
			return "";
		}
		
		/// <summary>
		/// The config argument is not used: the lookup always targets the common res folder, and a
		/// missing file returns an empty string without logging.
		/// </summary>
		public static string GetBundleMD5(VersionConfig streamingVersionConfig, string bundleName)
		{
			string bundlePath = Path.Combine(PathHelper.AppHotfixCommonResPath, bundleName);

			if (File.Exists(bundlePath))
			{
				return UtilMD5.FileMD5(bundlePath);
			}

			return "";
		}

		/// <summary>
		/// Fetches code.json through CodeDownloaderComponent and downloads the code package when
		/// that fetch failed or CheckNeedDownloadCode asks for it. The component is disposed on
		/// both paths that do not throw.
		/// </summary>
		public static async Task<bool> DownloadCodeBundleAsync()
		{
			if (Define.IsAsync)
			{
				try
				{
					CodeDownloaderComponent bundleDownloaderComponent = Game.Scene.GetComponent<CodeDownloaderComponent>() ?? Game.Scene.AddComponent<CodeDownloaderComponent>();
                    WebRequestResponse cr = await bundleDownloaderComponent.DownloadCodeJsonAsync();
                    // A failed json fetch still leads to a download attempt here, not an early
                    // return.
                    if (!cr.success || bundleDownloaderComponent.CheckNeedDownloadCode())
                    {
                        Game.EventSystem.Run("DownloadingBegin");
                        var wr = await bundleDownloaderComponent.DownloadAsync();
                        bundleDownloaderComponent.Dispose();
                        Game.EventSystem.Run("DownloadingFinish");
                        Log.Error("needDownload DownloadCodeBundleAsync finish dispose");
                        return wr.success;
                    }
                    else
                    {
                        bundleDownloaderComponent.Dispose();
                        Log.Error("DownloadCodeJsonAsync finish dispose");
                        return true;
                    }

				}
				catch (System.Exception e)
				{
					Log.Exp("CodeBundleDownloadExp exp:", e);
					
					Game.EventSystem.Run("CodeBundleDownloadExp");
					Game.EventSystem.Run("ShowConfirmView", "CodeBundleDownloadExp");
					return false;
				}
			}

			return true;
		}

    }
}
