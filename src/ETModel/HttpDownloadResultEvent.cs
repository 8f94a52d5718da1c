/*
 * Handles the "HttpDownloadResult" event, which carries a download result and a numeric code.
 * Every event is first sent as a custom analytics event. The code then picks a handler, and the
 * handler usually shows an error dialog through CommonManager.ShowHttpError. That dialog's button
 * quits the application, retries the download, or restarts resource download and init. For codes
 * or results that no case lists, only the analytics event is sent.
 */
using System;
using System.Collections.Generic;
using EldetoGame;
using Eldeto;
using ETHotfix;
using ETModel;

namespace ETModel
{
    [Event("HttpDownloadResult")]
    public class HttpDownloadResultEvent :AEvent<HttpDownloadResultInfo,int> 
    {
        public override void Run(HttpDownloadResultInfo info, int code)
        {
            // The numeric values are turned into text by appending an empty string, so code 211002
            // is stored as "211002".
            Singleton<TalkingDataManager>.Instance.OnCustomEvent("update_http_result", new Dictionary<string, object>()
            {
                {"mac", UserInfo.MachineNumber},
                {"uuid", UserInfo.UUID},
                {"version", Singleton<VersionManager>.Instance.ShowVersion},
                {"code",code+""},
                {"errCode",info.ErrCode+""},
                {"statusCode",info.StatusCode+""},
                {"result", info.Result+""},
                {"des", info.Info},
            });
            // Codes 210000 and 211001 share the bundle handler; any code not listed here gets no
            // dialog.
            switch (code)
            {
                case 210000://资源下载
                    DownloadBundleFail(info);
                    break;
                case 211001://服务器生成补丁
                    DownloadBundleFail(info);
                    break;
                case 211002://全量包下载
                    DownloadAppFail(info); 
                    break;
                case 210007://下载客户端大更新
                    DownloadLobbyGameFail(info); 
                    break;
                case 210006:
                    DownloadCodeABFail(info);
                    break;
                case 210005:
                    DownloadBundleConfigFail(info);
                    break;

            }
        }

        /// <summary>
        /// The handlers for codes 210005, 210006 and 210007 are identical. Each shows the error
        /// with a "确定" button that quits the application, so none of them offers a retry.
        /// </summary>
        private void DownloadBundleConfigFail(HttpDownloadResultInfo result)
        {
            CommonManager.ShowHttpError(result, true, HelperPlatform.ApplicationQuit, "确定");
        }
        private void DownloadCodeABFail(HttpDownloadResultInfo result)
        {
            CommonManager.ShowHttpError(result, true, HelperPlatform.ApplicationQuit, "确定");
        }
        private void DownloadLobbyGameFail(HttpDownloadResultInfo result)
        {
            CommonManager.ShowHttpError(result, true, HelperPlatform.ApplicationQuit, "确定");
        }
       
        /// <summary>
        /// Used for code 211002. It records a burying point, then either lets the user re-run the
        /// app update or hands off to the APK retry helper.
        /// </summary>
        private void DownloadAppFail(HttpDownloadResultInfo result)
        {
     
            // This is logged before the switch, so the result is recorded even when the switch
            // below shows nothing.
            CommonManager.EventBuryingPoint(BuryingID.EM_ModuleId.HOTFIX, BuryingID.EM_ViewId.NONE,
                BuryingID.EM_EventId.HOTFIX_DOWNLOAD_APK_FAIL, BuryingID.EM_ViewId.NONE,
                "扩展参数：下载全量包apk失败原因：" + result.Result, result.Result);
            // Results not listed in any case leave the user with no dialog after the burying
            // point.
            switch (result.Result)
            {
                case HttpDownloadResult.NoNetwork: //完全没网
                    // The dialog's button logs its click, then starts the app update again with
                    // the AppVersion from the remote version info.
                    CommonManager.ShowHttpError(result, true,
                        () =>
                        {
                            CommonManager.ButtonBuryingClickAccount(BuryingID.EM_ModuleId.HOTFIX,
                                BuryingID.EM_ViewId.TIP,
                                BuryingID.EM_ButtonId.TIP_retry_update_apk_because_no_net_click_ok,
                                "没有网络导致下载失败：重新下载");
                            AppDownloadHelper.UpdateApp(Singleton<VersionManager>.Instance.RemoteVersionInfo.AppVersion);
                        }, "确定");
                    break;
                case HttpDownloadResult.NotStartHttp:
                case HttpDownloadResult.TimeOut:
                case HttpDownloadResult.Exception:
                case HttpDownloadResult.MD5Fail:
                case HttpDownloadResult.WebNotFound:
                case HttpDownloadResult.WebException:
                case HttpDownloadResult.ConnectionTimeOut:
                    Log.Info(string.Format("DownloadAppFail:{0}", result)); //下载失败了
                    // The retry tag is "<response code>_<numeric Result>"; for example, response
                    // code 404 with a Result whose value is 5 gives "404_5".
                    AppDownloadHelper.DownloadApkFailRetry(string.Format("{0}_{1}", result.Response.code, (int)result.Result));
                   
                    break;
            }

        }

        /// <summary>
        /// Used for codes 210000 and 211001. It separates results worth retrying from ones that end
        /// the app.
        /// </summary>
        private void DownloadBundleFail(HttpDownloadResultInfo result)
        {

            switch (result.Result)
            {
                case HttpDownloadResult.NoNetwork: //完全没网
                case HttpDownloadResult.NotStartHttp: //完全没网
                case HttpDownloadResult.TimeOut:
                case HttpDownloadResult.Exception:
                case HttpDownloadResult.MD5Fail:
                case HttpDownloadResult.ConnectionTimeOut:
                    // For these results the button calls Init.Instance.DownloadResAndInit, which
                    // restarts resource download and init instead of quitting.
                    CommonManager.ShowHttpError(result, true, Init.Instance.DownloadResAndInit, "确定");
                    break;
                case HttpDownloadResult.WebNotFound: //资源错误，无法下载
                case HttpDownloadResult.WebException: //资源错误，无法下载
                    // For these results the button quits, and its label comes from the
                    // HelperConfig key "btn_quit" rather than the fixed "确定".
                    CommonManager.ShowHttpError(result, true, HelperPlatform.ApplicationQuit, HelperConfig.Get("btn_quit"));
                    break;
            }
        }
    }
}
