/*
 * Fetches the "common@code" bundle and its code.json manifest from the config URL for the current
 * app version. DownloadCodeJsonAsync stores the remote MD5 and Size, and CheckNeedDownloadCode
 * compares that MD5 with the MD5 of the bundle file saved locally. DownloadAsync writes the bundle
 * to the persistent resource path. GetProgress reads the webRequest field, which holds the
 * download in progress. Calling DownloadCodeJsonAsync first gives the other methods real values
 * instead of an empty MD5 and the built-in default size.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Eldeto.Util;
using UnityEngine.Networking;

namespace ETModel
{
    public class CodeDownloaderComponent : Component
    {
        private UnityWebRequestAsync webRequest;
        string remoteMd5;
        /// <summary>
        /// Total byte count used by GetProgress until code.json supplies Size.
        /// </summary>
        private long size = 2083362;

        public async Task<WebRequestResponse> DownloadAsync()
        {
            string bundleName = "common@code";
            string codeUrl = PathHelper.AppConfigUrl(HelperPlatform.GetVersionCode()) + "code/" + bundleName;
            WebRequestResponse response = new WebRequestResponse(false, 0, "");
            try
            {
                // Assigning the field lets GetProgress watch this request; the using block
                // disposes it on exit, but the field still points to it.
                using (webRequest = ComponentFactory.Create<UnityWebRequestAsync>())
                {
                    response = await webRequest.DownloadAsync(codeUrl);
                    if (response.success)
                    {
                        byte[] bytes = webRequest.Request.downloadHandler.data;
                        string path = Path.Combine(PathHelper.AppResPersistentPath, bundleName);
                        // FileMode.Create replaces any existing file with the new bytes.
                        using (FileStream fs = new FileStream(path, FileMode.Create))
                        {
                            fs.Write(bytes, 0, bytes.Length);
                        }
                        Log.Info("DownTo " + path);
                        return response;
                    }
                    Log.Error($"download bundle error: {codeUrl}，{response}");
                    // Only a failed bundle download raises the HttpError event, with fixed status
                    // 210001; a failed manifest download is only logged.
                    HttpDownloadError(response, 210001);
                    return response;
                }
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed; the caller gets the last response value,
                // which is the failed placeholder (success false, code 0) if the download call
                // itself threw.
                Log.Error($"download bundle error: {codeUrl}\n{e}");

            }

            // Reached only after a caught exception; the field is cleared so GetProgress stops
            // reading the old request.
            webRequest?.Dispose();
            webRequest = null;
            return response;
        }
        //下载CodeJson文件
        public async Task<WebRequestResponse> DownloadCodeJsonAsync()
        {
            string codeUrl = PathHelper.AppConfigUrl(HelperPlatform.GetVersionCode()) + "code/code.json";
            WebRequestResponse response = new WebRequestResponse(false, 0, "");
            try
            {
                using (webRequest = ComponentFactory.Create<UnityWebRequestAsync>())
                {
                    response = await webRequest.DownloadAsync(codeUrl);
                    if (response.success)
                    {
                        byte[] bytes = webRequest.Request.downloadHandler.data;
                        // Expects a JSON object with MD5 and Size entries; a parse or cast failure
                        // lands in the catch below.
                        JObject json = (JObject)JsonConvert.DeserializeObject(System.Text.Encoding.UTF8.GetString(bytes));
                        this.remoteMd5 = (string)(json["MD5"]);
                        this.size = (long)(json["Size"]);
                        return response;
                    }
                    Log.Error($"download code.json error: {codeUrl}，{response}");
                    return response;
                }
            }
            catch (Exception e)
            {
                Log.Error($"download code.json error: {codeUrl}\n{e}");

            }

            webRequest?.Dispose();
            webRequest = null;
            return response;
        }
        //检测远程下来的Code的Md5与本地的是否一致，不一致则需要重新下载
        public bool CheckNeedDownloadCode()
        {
            // With no remote MD5, because the manifest was never fetched or had none, a download
            // is always required.
            if (string.IsNullOrEmpty(this.remoteMd5))
            {
                return true;
            }
            string bundleName = "common@code";

            string path = Path.Combine(PathHelper.AppResPersistentPath, bundleName);
            string localMd5 = UtilMD5.FileMD5(path);
            // An empty local MD5 means no usable local file, so a download is required.
            if (string.IsNullOrEmpty(localMd5))
            {
                Log.Error($"{path} localMd5 is null");
                return true;
            }
            Log.Info($"{localMd5}_{this.remoteMd5}");
            // Plain string equality, so both MD5 values must use the same hex case and format to
            // match.
            if (localMd5 != this.remoteMd5)
            {
                return true;
            }
            return false;
        }

        private void HttpDownloadError(WebRequestResponse response, int errCode)
        {
            HttpDownloadResultInfo result = default(HttpDownloadResultInfo);
            // Code -100 maps to NotStartHttp, 404 maps to WebNotFound, and any other code maps to
            // WebException. ErrCode keeps the raw code, while StatusCode keeps the code passed by
            // the caller.
            if (response.code == -100)
            {
                result.Result = HttpDownloadResult.NotStartHttp;
            }
            else if (response.code == 404)
            {
                result.Result = HttpDownloadResult.WebNotFound;
            }
            else
            {
                result.Result = HttpDownloadResult.WebException;
            }
            result.ErrCode = (int)response.code;
            result.Response = response;

            result.StatusCode = errCode;
            Game.EventSystem.Run("HttpError", result);
        }

        public int GetProgress(out long alreadyDownloadBytes, out long totalSize)
        {
            alreadyDownloadBytes = 0L;
            totalSize = this.size;
            // Guards the division below; a zero size reports 0 percent.
            if (this.size == 0)
            {
                return 0;
            }
            if (this.webRequest != null && this.webRequest.Request != null)
            {
                Log.Info($"GetProgress|downloadedBundle:{alreadyDownloadBytes},webRequest.Request.downloadedBytes:{(long)this.webRequest.Request.downloadedBytes}");
                // Only the current request's bytes are counted, and they are read live from the
                // UnityWebRequest.
                alreadyDownloadBytes += (long)this.webRequest.Request.downloadedBytes;
            }
            // The value is computed in float and truncated, e.g. 1,041,681 of 2,083,362 bytes
            // gives 50.
            return (int)(alreadyDownloadBytes * 100f / this.size);
        }

    }
}
