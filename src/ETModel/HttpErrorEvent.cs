/*
 * Handles the "HttpError" event: the failure's error code, status code, result and description are
 * reported as a custom event, along with the machine number, UUID and shown version. Then the HTTP
 * error dialog opens, and its callback quits the application.
 */
using UnityEngine;
using Eldeto.Util;

namespace ETModel
{
    [Event("HttpError")]
    public class HttpErrorEvent : AEvent<HttpDownloadResultInfo>
    {
        public override void Run(HttpDownloadResultInfo info)
        {
            Eldeto.Singleton<TalkingDataManager>.Instance.OnCustomEvent("update_http_error", new System.Collections.Generic.Dictionary<string, object>
            {
                { "mac",UserInfo.MachineNumber },
                { "uuid", UserInfo.UUID },
                { "version",Eldeto.Singleton<VersionManager>.Instance.ShowVersion },
                 { "errCode",info.ErrCode.ToString() },
                {"statusCode",info.StatusCode.ToString() },
                 { "result",info.Result.ToString() },
                { "des",info.Info },
            });
            DialogMgr.ShowHttpError(info, true, () =>
            {
                HelperPlatform.ApplicationQuit();

            });
        }
    }
}
