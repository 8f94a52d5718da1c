/*
 * Drives an app update from the platform check through download and install. On iOS it opens the
 * remote version URL and quits, and on third-party channels it opens the app market. Otherwise
 * UpdateApp picks a storage folder, awaits DownloadAppAsync, and hands a downloaded file to
 * InstallApp. DownloadAppAsync raises begin and finish events around the downloader component.
 * DownloadApkFailRetry is a separate failure dialog whose buttons depend on the hot-fix mode read
 * from VersionManager.
 */
namespace ETModel
{
	using System;
	using System.IO;
	using System.Threading.Tasks;

	using ETModel.BuryingID;

	using Eldeto;

	using EldetoGame;

	using UnityEngine;

	using Debug = UnityEngine.Debug;

	public static class AppDownloadHelper
	{
		/// <summary>
		/// 更新App方法
		/// </summary>
		/// <param name="serverVersion"></param>
		public static async Task UpdateApp(int serverVersion)
		{
			/*IOS不能强推下载包!只能通过普通通道更新！*/
			if (Define.IsUnityIos)
			{
				// Nothing below runs on iOS: the app quits right after handing the remote URL to
				// the system.
				Application.OpenURL(Singleton<VersionManager>.Instance.RemoteVersionInfo.Url);
				HelperPlatform.ApplicationQuit();
				return;
			}

			/*第三方包直接打开App Store或Google Play*/
			if (ChannelSortUtil.IsThirdChannel)
			{
				// If the market cannot be opened, the user only gets a dialog whose single button
				// quits; these channels never try the download below.
				var openStoreOk = HelperPlatform.OpenApplicationMarket();
				if (!openStoreOk)
				{
					DialogMgr.ShowConfirmViewOneBtn(HelperConfig.Get("hotfix_open_market_fail"), Application.Quit);
				}

				return;
			}

			CommonManager.EventBuryingPoint(EM_ModuleId.HOTFIX, EM_ViewId.NONE, EM_EventId.HOTFIX_DOWNLOAD_APK_START, EM_ViewId.NONE);

			// Android有读写权限，则使用SDCard目录存储apk.无权限则使用Application.persistentDataPath
			string appDataPath = PathHelper.Path_apk;
			// The name joins the bundle ID and the remote version, so bundle ID b and version 7
			// give b_7.apk, and each version gets its own file.
			string apkName = ChannelSortUtil.BundleId + "_" + Singleton<VersionManager>.Instance.RemoteVersionInfo.Version + ".apk";
			string path = appDataPath + apkName;

			Log.Info("hasPermission check");
			bool canRead = HelperPlatform.CanReadExternal();
			bool canWrite = HelperPlatform.CanWriteExternal();
			//如果没有读写权限，Android直接使用沙盒内部数据文件夹，不再动态获取读写权限
			bool hasPermission = canRead && canWrite;
			Log.Info($"hasPermission({hasPermission}): canRead = {canRead}, canWrite = {canWrite}");

			bool isDownloadOk;
			// Without both permissions the folder falls back to persistentDataPath. The trailing
			// slash in "apk/" is what lets the file name be appended by plain concatenation.
			if (!hasPermission)
			{
				appDataPath = Path.Combine(Application.persistentDataPath, "apk/");
				path = appDataPath + apkName;
			}

			Log.Info($"hasPermission = {hasPermission},{path},{appDataPath}");
			isDownloadOk = await DownloadAppAsync(appDataPath, path, apkName);

			// A failed download ends here with no install; the user hears about it through the
			// events DownloadAppAsync raises.
			if (isDownloadOk)
			{
				Log.Info("DownloadAppAsync success start  InstallApp");
				InstallApp(path, apkName);
			}
		}

		/// <summary>
		/// 强推直接打开浏览器
		/// </summary>
		public static void DownloadAppWithBrowser()
		{
			HelperPlatform.UpdateApp(Singleton<VersionManager>.Instance.RemoteVersionInfo.Url, Singleton<VersionManager>.Instance.RemoteVersionInfo.Version);
		}

		/// <summary>
		/// 更新apk失败按钮响应
		/// </summary>
		public static void DownloadApkFailRetry(string errCode)
		{
			string rightBtnStr = HelperConfig.Get("btn_cancle");
			string leftBtnStr = HelperConfig.Get("btn_confirm");
			string titleStr = HelperConfig.Get("title_updateFail");
			HelperConfig.Get("hotfix_download_fail_retry");

			HotFixMode mode = Singleton<VersionManager>.Instance.GetHotFixMode();
			if (mode == HotFixMode.HasFullApp_AlternativeUpdate)
			{
				// The error code is formatted into the tip, and for this optional update the
				// confirm button is relabeled as a go-to button.
				string tipStr = HelperConfig.Get("hotfix_http_goto_down", errCode); //下载失败,请联网后重试！错误码：{0}
				leftBtnStr = HelperConfig.Get("btn_goto");
				DialogMgr.ShowConfirmViewTwoBtn(tipStr, () =>
				{
					CommonManager.ButtonBuryingClickAccount(EM_ModuleId.HOTFIX, EM_ViewId.TIP, EM_ButtonId.TIP_alternate_update_apk_fail_retry_click_goto_website, "可选包更新失败：选择去官网下载更新包");
					Application.OpenURL(HelperConfig.Get("download_url"));
					Application.Quit();
				}, () =>
				{
					CommonManager.ButtonBuryingClickAccount(EM_ModuleId.HOTFIX, EM_ViewId.TIP, EM_ButtonId.TIP_alternate_update_apk_fail_retry_click_cancle, "可选包更新失败：选择继续游戏");
					//取消老包继续游游戏 
					BundleHelper.ContinueGameWhileAppFullForceUpdate = true;
				}, titleStr, rightBtnStr, leftBtnStr, true);
			}
			else if (mode == HotFixMode.HasFullApp_ForceUpdate)
			{
				string tipStr = HelperConfig.Get("hotfix_http_goto_down", errCode); //下载失败,请联网后重试！错误码：{0}
				// In force mode the cancel button becomes a quit button, and both choices end the
				// app.
				rightBtnStr = HelperConfig.Get("btn_quit");

				DialogMgr.ShowConfirmViewTwoBtn(tipStr, () =>
				{
					CommonManager.ButtonBuryingClickAccount(EM_ModuleId.HOTFIX, EM_ViewId.TIP, EM_ButtonId.TIP_force_update_apk_fail_retry_click_goto_website, "选择去官网下载更新包");
					Application.OpenURL(HelperConfig.Get("download_url"));
					HelperPlatform.ApplicationQuit();
				}, () =>
				{
					CommonManager.ButtonBuryingClickAccount(EM_ModuleId.HOTFIX, EM_ViewId.TIP, EM_ButtonId.TIP_force_update_apk_fail_retry_click_cancle, "选择退出游戏，不去官网下载更新包");
					//取消删除包并退出游戏
					Eldeto.Util.UtilFile.DeleteAllFilesOfDirectory(PathHelper.Path_apk);
					HelperPlatform.ApplicationQuit();
				}, titleStr, rightBtnStr, leftBtnStr, true);
			}
		}

		/// <summary>
		/// 安装下载好的apk，安装失败则让客户选择重试或退出
		/// </summary>
		/// <param name="path">path:apk文件路径（例如：C://xx.apk）</param>
		private static void InstallApp(string path, string apkName)
		{
			Log.Info("InstallApp:" + path + "," + apkName);
			//对应安装操作
			if (Define.IsUnityAndroid)
			{
				// Installing happens only on Android. A failed install shows a dialog whose first
				// action calls InstallApp again with the same file, so each failed retry shows a
				// fresh dialog; the second action quits.
				bool hasInstall = HelperPlatform.InstallApk(path, apkName);
				if (hasInstall == false)
				{
					DialogMgr.ShowConfirmViewTwoBtn(HelperConfig.Get("hotfix_install_fail"), () =>
					{
						// 继续安装
						InstallApp(path, apkName);
					}, HelperPlatform.ApplicationQuit, "", "退出");
					Log.Error("Install failed：" + path);
				}
				else
				{
					HelperPlatform.ApplicationQuit();
				}
			}
		}

		/// <summary>
		/// 判断apk是否下载成功
		/// </summary>
		/// <returns></returns>
		private static async Task<bool> DownloadAppAsync(string dir, string path, string apkName)
		{
			bool isDownloadSuccess;
			// When Define.IsAsync is false, nothing is downloaded and the result is true, so
			// UpdateApp goes straight to InstallApp.
			if (Define.IsAsync)
			{
				try
				{
					BundleDownloaderComponent dowloader = Game.Scene.GetComponent<BundleDownloaderComponent>();

					// CheckNetWork has already raised its HttpDownloadResult event with this code,
					// so this returns false without the begin or finish events.
					if (!CommonManager.CheckNetWork(211002))
					{
						return false;
					}

					// If the await throws, the finish events are skipped, and the catch raises
					// AppDownloadExp and a ShowConfirmView request instead.
					Game.EventSystem.Run("DownloadingBegin");
					isDownloadSuccess = await dowloader.DownloadAppAsync(dir, path, apkName);
					NotifyManager.Notify("Com_DownloadingFinish");
					Game.EventSystem.Run("DownloadingFinish");
					return isDownloadSuccess;
				}
				catch (Exception e)
				{
					Log.Exp("DownloadAppAsync exp, send EventIdType.AppDownloadExp:", e);
					Game.EventSystem.Run("AppDownloadExp");
					Game.EventSystem.Run("ShowConfirmView", "AppDownloadExp");
				}
				return false;
			}
			else
			{
				isDownloadSuccess = true;
			}

			return isDownloadSuccess;
		}
	}
}
