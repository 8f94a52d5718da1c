/*
 * Boots the game from one persistent object. Awake schedules the timer ticks. Start sets up custom
 * events through TalkingDataManager, logging, quality, the Game.Scene components and a
 * single-thread synchronization context, then checks the network and calls DownloadResAndInit.
 * That method downloads bundles, adds the message dispatchers and calls LoadLua, which builds the
 * Boot hierarchy holding LuaManager. Each frame, Update pumps the AsyncModel queues, the
 * synchronization context and Game.EventSystem, in that order. The quit and destroy handlers stop
 * the ticks and send events, and the static Instance and IsPlaying track whether this object is
 * alive.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using BestHTTP;
using DG.Tweening;
using ETModel;
using LuaInterface;
using Brivolio;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Eldeto;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;

namespace ETModel
{
    [LuaCallCS]
    public class Init : MonoBehaviour
    {
        public static bool IsPlaying;
        public static Init Instance;

        //监听App前后台
        public Action<bool> OnAppPause;
        private GameObject mCheckTip;
        private Text       mCheckTipContent;

        private void Awake()
        {
            // Tick first runs 1 s after Awake and then every 0.02 s, driving both timer heaps on
            // the main thread until CancelInvoke.
            InvokeRepeating("Tick", 1f, 0.02f);

            try
            {
                // If the panel is not found, the chained call throws, the catch writes the error
                // out, and both fields stay null. HideCheckTip and SetCheckTipContent check for
                // that.
                mCheckTip        = GameObject.Find("Canvas/UGUIPanels/Panels/CheckTip");
                mCheckTipContent = mCheckTip.transform.Find("Text_Content").GetComponent<Text>();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        private void Tick()
        {
            ETModel.Third.TimerHeap.Tick();
            ETModel.Third.FrameTimerHeap.Tick();
        }

        private async void Start()
        {
            // Instance is set here rather than in Awake, so it stays null until Start runs.
            Instance  = this;
            IsPlaying = true;
            DontDestroyOnLoad(this.gameObject);

            TalkingDataManager.Instance.Start();
            TalkingDataAdManager.Instance.Start();
            TalkingDataManager.Instance.LaunchBuryingPoint();
            VersionManager.Instance.RefreshShowVersion();
            UserInfo.SDKLocationJsonStr = HelperPlatform.GetLocationCache();
            Log.Info("Init Start:" + ChannelSortUtil.ChannelId + "," + ChannelSortUtil.ChannelName + "," +
                     UserInfo.DeviceBrandModel + "," + UserInfo.DeviceSysVer + "," + UserInfo.IpCityCode + "," +
                     HelperPlatform.GetLocationCache());

            PlatformHandle.Init();
            var atlasLoader = new GameObject("AtlasLoader");
            atlasLoader.AddComponent<AtlasLoader>();

            Log.SetDebugLevel(Log.EM_DebugLevel.Info);
            QualitySettings.SetQualityLevel(6);

            if (Application.platform == RuntimePlatform.Android)
            {
                // The value's bytes are split into pairs. On a little-endian device the low two
                // bytes form the minor number and the high two the major, so 0x00030002 gives
                // "3.2".
                byte[] openGlVersion = BitConverter.GetBytes(HelperPlatform.GetOpenGLVersion());
                string vMinor        = Convert.ToString(openGlVersion[1] << 8 | openGlVersion[0]);
                string vMajor        = Convert.ToString(openGlVersion[3] << 8 | openGlVersion[2]);

                Log.Error("OpenGLVersion = " + vMajor + "." + vMinor);
            }

            DOTween.Init();
            Input.multiTouchEnabled = false;
            Screen.sleepTimeout     = SleepTimeout.NeverSleep;
            Application.targetFrameRate = 40;

            if (!Application.unityVersion.StartsWith("2018.4"))
            {
                Log.Error("新人请使用Unity2018.4.14f1版本,减少遇到的问题! 下载地址:\n" +
                          " https://unity.cn/releases/lts/2018/2018.4.14f1");
            }

            HTTPManager.Logger       = new BestHTTPLogger();
            HTTPManager.Logger.Level = BestHTTP.Logger.Loglevels.Error;

            UniWebViewLogger.Instance.Logger   = new ETUniWebViewLogger();
            UniWebViewLogger.Instance.LogLevel = UniWebViewLogger.Level.Critical;
            Application.logMessageReceived     += LogCallback;

            var netMsgDisPatcher = new GameObject("NetMsgDispatcher");
            netMsgDisPatcher.AddComponent<NetMsgDispatcher>();

            var uiListener = new GameObject("UIGlobalEventListener");
            uiListener.AddComponent<UGUIGlobalEventListener>();

            try
            {
                // Set before any await in the download path, so continuations resume through this
                // context, which Update pumps on the main thread.
                SynchronizationContext.SetSynchronizationContext(OneThreadSynchronizationContext.Instance);

                // Registers this assembly's types with Game.EventSystem under DLLType.Model.
                ETModel.Game.EventSystem.Add(DLLType.Model, typeof(Init).Assembly);

                ETModel.Game.Scene.AddComponent<NetOuterComponent>();
                ETModel.Game.Scene.AddComponent<UIComponent>();
                // Added only if absent, so an existing ResourcesComponent is kept.
                if (ETModel.Game.Scene.GetComponent<ResourcesComponent>() == null)
                {
                    ETModel.Game.Scene.AddComponent<ResourcesComponent>();
                }

                HelperPlatform.HideSplash();

                //检查网络状况
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    string contentStr          = HelperConfig.Get("network_no_tip");
                    string btnConnectStr = HelperConfig.Get("btn_connnect");
                    // The confirm callback proceeds only once the device reports a connection;
                    // otherwise the dialog stays open because okAutoClose is false. The other
                    // callback quits the application.
                    DialogMgr.ShowConfirmViewTwoBtn(contentStr, () =>
                    {
                        if (Application.internetReachability != NetworkReachability.NotReachable)
                        {
                            DialogMgr.HideConfirmPanel();
                            DownloadResAndInit();
                        }
                    }, HelperPlatform.ApplicationQuit, rightBtnDes: btnConnectStr, okAutoClose: false);
                    // Returning here skips the location lookup below; the dialog's callback starts
                    // the download instead.
                    return;
                }

                var locaSdkResp = HelperPlatform.GetLocationRespCache();
                var locaSuccess = HelperPlatform.GetLocationCache();

                // A cached location result is preferred over the raw SDK response, and either one
                // clears NeedReqSettingConfig. With neither, the flag is left as it was. The
                // download starts in all three cases.
                if (!string.IsNullOrEmpty(locaSuccess))
                {
                    //成功拿过数据
                    Log.Info("locaSuccess = " + locaSuccess);
                    UserInfo.SDKLocationJsonStr = locaSuccess;
                    CommonManager.GetSettingConfig("", false);
                    PlatformHandle.NeedReqSettingConfig = false;
                }
                else if (!string.IsNullOrEmpty(locaSdkResp))
                {
                    Log.Info("locaSDKResp = " + locaSdkResp);
                    CommonManager.GetSettingConfig("", true);
                    PlatformHandle.NeedReqSettingConfig = false;
                }

                DownloadResAndInit();
                
            }
            catch (Exception e)
            {
                Log.Exp("Init exp:", e);
                Debug.Log("Init Start finish but exp: " + e.ToString());
            }
        }

        [NoToLua]
        public async void DownloadCodeAndInit()
        {
            try
            {
                // A false result ends the method without any message. An exception from any step
                // here, LoadLua included, is logged and raised as the CodeInitExp confirm view.
                if (!await BundleHelper.DownloadCodeBundleAsync())
                    return;

                if (ETModel.Game.Scene.GetComponent<ETModel.MessageDispatherComponent>() == null)
                {
                    ETModel.Game.Scene.AddComponent<ETModel.MessageDispatherComponent>();
                }

                if (ETModel.Game.Scene.GetComponent<ETModel.DispatherLuaMessageComponent>() == null)
                {
                    ETModel.Game.Scene.AddComponent<ETModel.DispatherLuaMessageComponent>();
                }

                LoadLua();
            }
            catch (Exception e)
            {
                Log.Exp("DownloadCodeAndInit exp:", e);
                ETModel.Game.EventSystem.Run("ShowConfirmView", "CodeInitExp");
            }
        }

        public void HideCheckTip()
        {
            if (mCheckTip)
            {
                mCheckTip.SetActive(false);
            }
        }

        public void SetCheckTipContent(string content)
        {
            if (mCheckTipContent)
            {
                mCheckTipContent.text = content;
            }
        }

        [NoToLua]
        public async void DownloadResAndInit()
        {
            try
            {
                TalkingDataManager.Instance.OnCommonCustomEvent("start_download_version_info");
                // Only the download sits inside this try. A failure after it, in the component
                // setup or LoadLua, is not caught here.
                if (!await BundleHelper.DownloadBundle())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Log.Exp("DownloadResAndInit exp:", e);
                ETModel.Game.EventSystem.Run("ShowConfirmView2", "DownloadResAndInitExp", e.ToString());
                return;
            }

            // Each dispatcher is added only if it is missing, so calling this method again does
            // not duplicate them.
            if (ETModel.Game.Scene.GetComponent<ETModel.MessageDispatherComponent>() == null)
            {
                ETModel.Game.Scene.AddComponent<ETModel.MessageDispatherComponent>();
            }

            if (ETModel.Game.Scene.GetComponent<ETModel.DispatherLuaMessageComponent>() == null)
            {
                ETModel.Game.Scene.AddComponent<ETModel.DispatherLuaMessageComponent>();
            }

            VersionManager.Instance.RefreshShowVersion();

            LoadLua();
        }

        private void LoadLua()
        {
            // Once LuaManager.Instance is set, this check stops the Boot hierarchy from being
            // built a second time.
            if (LuaManager.Instance == null)
            {
                Log.Info("Init|LoadLua start");
                GameObject boot = GameObject.Find("Boot");
                // Reuses an existing Boot object; a newly created one gets DontDestoryMe.
                if (boot == null)
                {
                    boot = new GameObject("Boot");
                    boot.AddComponent<DontDestoryMe>();
                }

                // AddComponent on an active object runs the component's Awake immediately, so
                // GameController and AssetBundleManager wake before LuaManager.
                GameObject gameController = new GameObject("GameController");
                gameController.transform.SetParent(boot.transform);
                gameController.AddComponent<GameController>();

                GameObject assetBundleManager = new GameObject("AssetBundleManager");
                assetBundleManager.transform.SetParent(boot.transform);
                assetBundleManager.AddComponent<AssetBundleManager>();

                GameObject luaManager = new GameObject("LuaManager");
                luaManager.transform.SetParent(boot.transform);
                luaManager.AddComponent<LuaManager>();

                TalkingDataManager.Instance.OnCommonCustomEvent("start_load_lua");

                Log.Info("Init|LoadLua finish");
            }
        }

        private void LogCallback(string condition, string stackTrace, UnityEngine.LogType type)
        {
            // Only errors, asserts and exceptions are forwarded, and only exceptions carry the
            // stack trace. Warnings and plain logs are dropped.
            switch (type)
            {
                case UnityEngine.LogType.Error:
                case UnityEngine.LogType.Assert:
                    Log.UnityError("UNITY::" + type + " " + condition);
                    break;
                case UnityEngine.LogType.Exception:
                    Log.UnityError("UNITY::" + type + " " + condition + "," + Environment.NewLine + stackTrace);
                    break;
            }
        }

        private void Update()
        {
            // The AsyncModel queues are drained first, then posted continuations run, then the
            // event system updates.
            AsyncModel.Instance.RunCallBackOnMainThread();
            OneThreadSynchronizationContext.Instance.Update();
            ETModel.Game.EventSystem.Update();
            
        }

        private void LateUpdate()
        {
            ETModel.Game.EventSystem.LateUpdate();
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            // Timers learn of the pause before OnAppPause subscribers do. The GameController
            // message list is cleared on both pause and resume.
            ETModel.Third.TimerHeap.OnApplicationPause(pauseStatus);
            OnAppPause?.Invoke(pauseStatus);

            if (GameController.Instance != null)
            {
                GameController.Instance.ClearMessageList();
            }
        }

        private void OnApplicationQuit()
        {
            Log.Error("Init| OnApplicationQuit");
            IsPlaying = false;
            // Stops the Tick started in Awake.
            CancelInvoke();

            // Assumes NetOuterComponent is present, since Start adds it. The session is disposed
            // before Game.Close.
            if (ETModel.Game.Scene.GetComponent<NetOuterComponent>().GameSession != null)
            {
                ETModel.Game.Scene.GetComponent<NetOuterComponent>().GameSession.Dispose();
            }

            Game.Close();
            // Sent after Game.Close, using only UserInfo and VersionManager values.
            TalkingDataManager.Instance.OnCustomEvent("application_quit", new Dictionary<string, object>()
            {
                {"mac", UserInfo.MachineNumber},
                {"uuid", UserInfo.UUID},
                {"version", VersionManager.Instance.ShowVersion},
                {"uid", UserInfo.UserID.ToString()}
            });
        }

        private void OnDestroy()
        {
            IsPlaying = false;

            CancelInvoke();
            TalkingDataManager.Instance.OnCustomEvent("application_destroy", new Dictionary<string, object>()
            {
                {"mac", UserInfo.MachineNumber},
                {"uuid", UserInfo.UUID},
                {"version", VersionManager.Instance.ShowVersion},
                {"uid", UserInfo.UserID.ToString()}
            });

            TalkingDataManager.Instance.OnDestroy();
            // Cleared so that code checking Init.Instance does not reach a destroyed object.
            Instance = null;
        }

        /// <summary>
        /// Inspector context-menu entries for trying out web images, toasts and atlas lookups by
        /// hand.
        /// </summary>
        [ContextMenu("webimage")]
        void test()
        {
            HelperWebImage.Set(gameObject,
                "http://images.example/avatar/132");
        }

        [ContextMenu("toast")]
        void toast()
        {
            ToastMgr.Show("服务器发生异常(错误码： 103003_10061）", 0.2f, 2f);
        }

        [ContextMenu("OtherLogin")]
        void OtherLogin()
        {
            // Logs the type name of what the ImageAtlas on the Prefabs/Test resource returns for
            // daily_1.
            Log.Info(Resources.Load<GameObject>("Prefabs/Test").GetComponent<ImageAtlas>().Get("daily_1").GetType()
                .ToString());
        }

        public static string UnicodeToString(string unicode)
        {
            string str      = "";
            string[] strArr = unicode.Split(new[] {"\\u"}, StringSplitOptions.None);
            for (int i = 1; i < strArr.Length; i++)
            {
                int num = int.Parse(strArr[i], System.Globalization.NumberStyles.HexNumber);
                str += ((char) num).ToString();
            }

            return str;
        }
    }
}
