/*
 * Handles the "ShowConfirmView2" event, which carries an event id and an error string: both are
 * reported as a custom event, then a dialog is chosen by id; other ids are only reported.
 */
using UnityEngine;
using Eldeto.Util;

namespace ETModel
{
    [Event("ShowConfirmView2")]
    public class ShowConfirmViewEvent2 : AEvent<string, string>
    {
        public override void Run(string eventId, string errStr)
        {

            Eldeto.Singleton<TalkingDataManager>.Instance.OnCustomEvent("update_show_confirm2", new System.Collections.Generic.Dictionary<string, object>
            {
                { "mac",UserInfo.MachineNumber },
                { "uuid", UserInfo.UUID },
                { "version",Eldeto.Singleton<VersionManager>.Instance.ShowVersion },
                { "eventId",eventId },
                { "des",errStr },
            });
            switch (eventId)
            {
                // Three download or init failures share one retry prompt with code 210008. Retry
                // calls DownloadResAndInit, skipped when Init.Instance is null, and the other
                // callback quits.
                case "DownloadBundleFlowExp":
                case "DownloadResBundleExp":
                case "DownloadResAndInitExp":
                    {
                        DialogMgr.ShowConfirmViewTwoBtn(string.Format("未知错误({0})，是否重试？", 210008), () =>
                        {
                            Init.Instance?.DownloadResAndInit();
                        }, () =>
                        {
                            HelperPlatform.ApplicationQuit();
                        }); 
                    }
                    break;
                // Hotfix script load failures get a single button; the error string is shown in
                // the message and the button quits.
                case "LoadHotfixLuaExp":
                    DialogMgr.ShowConfirmViewOneBtn(string.Format("未知错误({0},{1})，请联系客服", 210010, errStr), () =>
                    {
                        HelperPlatform.ApplicationQuit();
                    });
                    break;
                default:
                    break;
            }

        }
    }
}
