/*
 * Handles the "ShowConfirmView" event raised during app update checks. Run first reports the event
 * id as a custom event. It then picks a dialog by id: a retry-or-quit prompt after an app download
 * error, a forced-update dialog, or an optional-update dialog that may be skipped. The two private
 * helpers report each view and click and pass their callbacks to DialogMgr.ShowConfirmViewTwoBtn.
 * The optional-update helper writes a "don't remind again" flag and app version to obscured prefs,
 * and Run reads them back on the next check.
 */
using UnityEngine;
using Eldeto.Util;
using System;

namespace ETModel
{
    [Event("ShowConfirmView")]
    public class ShowConfirmViewEvent : AEvent<string>
    {
        public override void Run(string eventId)
        {
            Eldeto.Singleton<TalkingDataManager>.Instance.OnCustomEvent("update_show_confirm", new System.Collections.Generic.Dictionary<string, object>
            {
                { "mac",UserInfo.MachineNumber },
                { "uuid", UserInfo.UUID },
                { "version",Eldeto.Singleton<VersionManager>.Instance.ShowVersion },
                { "eventId",eventId },
            });

            switch (eventId)
            {
                case "AppDownloadExp":
                    // The code 211002 is formatted into the message; the first callback retries
                    // the download of the remote app version and the second quits.
                    DialogMgr.ShowConfirmViewTwoBtn(string.Format("更新出现错误({0})，是否重试？", 211002), () =>
                    {
                        AppDownloadHelper.UpdateApp(Eldeto.Singleton<VersionManager>.Instance.RemoteVersionInfo.AppVersion);
                    }, () =>
                    {
                        HelperPlatform.ApplicationQuit();
                    });
                    break;
                case "AppFullForceUpdate":
                {
                    string btnLeft, btnRight, tilte, conCat = string.Empty;
                    var newApk = false;
                    var updateAppLog = Eldeto.Singleton<VersionManager>.Instance.RemoteVersionInfo.UpdateAppLog;
                    // Platforms differ in the right button label and the fallback text: iOS uses a
                    // fixed config string, elsewhere the text includes the download size.
                    if (Define.IsUnityIos)
                    {
                        tilte = HelperConfig.Get("title_updateTip");
                        btnLeft = HelperConfig.Get("btn_quit");
                        btnRight = HelperConfig.Get("btn_goto");
                        if (!string.IsNullOrEmpty(updateAppLog))
                        {
                            // The log carries literal backslash-n pairs, which become real line
                            // breaks; a non-empty log also sets newApk, which left-aligns the
                            // dialog text.
                            conCat = updateAppLog.Replace("\\n", "\n");
                            newApk = true;
                        }
                        else
                        {
                            conCat = HelperConfig.Get("hotfix_force_update_iso");
                        }

                    }
                    else
                    {
                        btnLeft = HelperConfig.Get("btn_quit");
                        btnRight = HelperConfig.Get("btn_update");
                        tilte = HelperConfig.Get("title_updateTip");
                        if (!string.IsNullOrEmpty(updateAppLog))
                        {
                            conCat = updateAppLog.Replace("\\n", "\n");
                            newApk = true;
                        }
                        else
                        {
                            // AppSize is in bytes; dividing by 1048576 gives megabytes shown with
                            // one decimal, so 52428800 bytes appears as 50.0.
                            var size = Eldeto.Singleton<VersionManager>.Instance.RemoteVersionInfo.AppSize / 1048576f;
                            conCat = HelperConfig.Get("hotfix_force_update", new object[] { size.ToString("F1") });
                        }
                    }

                    ShowForceUpdateAppDialog(conCat, tilte, btnLeft, btnRight, newApk);
                    break;
                }

                case "AppFullAlterUpdate":
                    {
                        // Both keys are written by ShowAlternativeUpdateAppDialog and its toggle;
                        // a missing key reads as 0 and false, so the dialog shows on first run.
                        int versionCache = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Key.NO_UPDATE_TIP_AGAIN_VERSION", 0);
                        bool showTip = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("Key.NO_UPDATE_TIP_AGAIN", false);
                        Log.Info($"AppFullAlterUpdate: versionCache={versionCache},showTip={showTip}");
                        // The dialog is skipped only when the toggle was ticked, the stored
                        // version is at least the remote MinCapableVersion, and it equals the
                        // installed app version. Example: stored 105, local 105, minimum 100
                        // skips; a new install at 106 or a minimum raised to 106 shows the dialog
                        // again.
                        if (showTip && versionCache >= Eldeto.Singleton<VersionManager>.Instance.RemoteVersionInfo.MinCapableVersion && versionCache == Eldeto.Singleton<VersionManager>.Instance.LocalVersionInfo.AppVersion)
                        {
                            // Skipping does what the dialog's continue handler does: set the flag
                            // and start resource download and init without updating the app.
                            BundleHelper.ContinueGameWhileAppFullForceUpdate = true;
                            Init.Instance.DownloadResAndInit();
                            return;
                        }
                        // Without a BundleDownloaderComponent on the scene no dialog is shown and
                        // nothing else runs for this event.
                        var downloaderComponent = Game.Scene.GetComponent<BundleDownloaderComponent>();
                        if (null != downloaderComponent)
                        {
                            var btnLeft = HelperConfig.Get("btn_play_rightnow");
                            var btnRight = HelperConfig.Get("btn_update_rightnow");
                            var tilte = HelperConfig.Get("title_updateTip");
                            var conCat = "";
                            var newApk = false;
                            if (!string.IsNullOrEmpty(downloaderComponent.remoteVersionInfo.UpdateAppLog))
                            {
                                conCat = downloaderComponent.remoteVersionInfo.UpdateAppLog.Replace("\\n", "\n");
                                newApk = true;
                            }
                            else
                            {
                                var size = downloaderComponent.remoteVersionInfo.AppSize / 1048576f;
                                conCat = HelperConfig.Get("hotfix_alternative_update", new object[] { size.ToString("F1") });
                            }
                            ShowAlternativeUpdateAppDialog(conCat, tilte, btnLeft, btnRight, newApk);
                        }
                    }
                    break;
                // Unknown event ids are only reported, with no dialog.
                default:
                    break;
            }



        }

        /// <summary>
        /// Shows the forced-update dialog, which offers no way to keep playing. The right handler
        /// reports the click and starts the app update; the left reports and quits. leftAlign picks
        /// left or centered text anchoring.
        /// </summary>
        void ShowForceUpdateAppDialog(string content, string title, string leftBtnDes, string rightBtnDes, bool leftAlign)
        {

            Eldeto.Singleton<TalkingDataManager>.Instance.OnCommonCustomEvent("force_update_view");

            Action rightHandle = () =>
            {
                Eldeto.Singleton<TalkingDataManager>.Instance.OnCustomEvent("force_update_click_ok", new System.Collections.Generic.Dictionary<string, object>
                {
                    { "mac",UserInfo.MachineNumber },
                    { "uuid", UserInfo.UUID },
                    { "version",Eldeto.Singleton<VersionManager>.Instance.ShowVersion },
                });
                AppDownloadHelper.UpdateApp(Eldeto.Singleton<VersionManager>.Instance.RemoteVersionInfo.AppVersion);
            };

            Action leftHandle = () =>
            {
                Eldeto.Singleton<TalkingDataManager>.Instance.OnCustomEvent("force_update_click_no", new System.Collections.Generic.Dictionary<string, object>
                {
                    { "mac",UserInfo.MachineNumber },
                    { "uuid", UserInfo.UUID },
                    { "version",Eldeto.Singleton<VersionManager>.Instance.ShowVersion },
                });

                // On iOS the left handler only quits; elsewhere both apk directories are emptied
                // first, so downloaded packages are deleted before exit.
                if (Define.IsUnityIos)
                {
                    HelperPlatform.ApplicationQuit();
                    return;
                }
                UtilFile.DeleteAllFilesOfDirectory(PathHelper.Path_apk);
                UtilFile.DeleteAllFilesOfDirectory(System.IO.Path.Combine(Application.persistentDataPath, "apk/"));
                HelperPlatform.ApplicationQuit();
            };

            DialogMgr.ShowConfirmViewTwoBtn(content, rightHandle, leftHandle, title, leftBtnDes, rightBtnDes, true, true, leftAlign ? TextAnchor.MiddleLeft : TextAnchor.MiddleCenter);
        }

        /// <summary>
        /// Shows the optional-update dialog. The right handler starts the update to the remote
        /// version; the left continues into the game as Run does when skipping. Both clicks report
        /// the stored toggle flag as noMoreTip.
        /// </summary>
        void ShowAlternativeUpdateAppDialog(string content, string title, string leftBtnDes, string rightBtnDes, bool leftAlign)
        {
            Eldeto.Singleton<TalkingDataManager>.Instance.OnCommonCustomEvent("alter_update_view");

            // Versions are read once when the dialog opens, and the callbacks capture these
            // values.
            int remoteVerison = Eldeto.Singleton<VersionManager>.Instance.RemoteVersionInfo.AppVersion;
            int localVerison = Eldeto.Singleton<VersionManager>.Instance.LocalVersionInfo.AppVersion;
            Action rightHandle = () =>
            {
                string p = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("Key.NO_UPDATE_TIP_AGAIN", false).ToString();
                Eldeto.Singleton<TalkingDataManager>.Instance.OnCustomEvent("alter_update_click_ok", new System.Collections.Generic.Dictionary<string, object>
                {
                    { "mac",UserInfo.MachineNumber },
                    { "uuid",UserInfo.UUID },
                    { "version",Eldeto.Singleton<VersionManager>.Instance.ShowVersion },
                    { "noMoreTip",p},

                });

                AppDownloadHelper.UpdateApp(remoteVerison);
            };

            Action leftHandle = () =>
            {

                string p = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("Key.NO_UPDATE_TIP_AGAIN", false).ToString();
                Eldeto.Singleton<TalkingDataManager>.Instance.OnCustomEvent("alter_update_click_continue", new System.Collections.Generic.Dictionary<string, object>
                {
                    { "mac",UserInfo.MachineNumber },
                    { "uuid", UserInfo.UUID },
                    { "version",Eldeto.Singleton<VersionManager>.Instance.ShowVersion },
                    { "noMoreTip",p},
                });

                BundleHelper.ContinueGameWhileAppFullForceUpdate = true;
                Init.Instance.DownloadResAndInit();
            };

            // Each time the dialog opens, the stored flag is reset to false with the current local
            // version, so only ticking the toggle again makes Run skip the next dialog.
            var confirmView = DialogMgr.ShowConfirmViewTwoBtn(content, rightHandle, leftHandle, title, leftBtnDes, rightBtnDes, true, true, leftAlign ? TextAnchor.MiddleLeft : TextAnchor.MiddleCenter);
            var showTip = false;
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("Key.NO_UPDATE_TIP_AGAIN", showTip);
            CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Key.NO_UPDATE_TIP_AGAIN_VERSION", localVerison);
            confirmView.ListenToggle(showTip, (bool isOn) =>
            {
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("Key.NO_UPDATE_TIP_AGAIN", isOn);
                // Ticking stores the local version for the skip check in Run; unticking clears the
                // flag and stores 0.
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Key.NO_UPDATE_TIP_AGAIN_VERSION", isOn ? localVerison : 0);
            });

        }

    }
}
