/*
 * Bridges game code to native platform helpers through one persistent MonoBehaviour created on
 * first use. Outgoing calls give HelperPlatform, HelperThirdPay or HelperMallIOS this object's
 * name plus the name of one of its private callback methods. Many of them run in a coroutine that
 * waits one frame and then acts only on Android or iPhone. The private callbacks log their payload
 * and forward the callback name and payload to HotFixPlatformHandler. The location callback also
 * stores its payload in UserInfo and may request the setting config.
 */
using System.Collections;
using ETModel;
using LitJson;
using System;
using Brivolio;
using UnityEngine;
using UObject = UnityEngine.Object;

namespace ETModel
{
    [LuaCallCS]
    public class PlatformHandle : MonoBehaviour
    {
        private static PlatformHandle mInstance;

        /// <summary>
        /// 当需要直接以GetLocationCallBack返回数据去请求settingconfig时，在方法外赋值为true,类似于app首次请求时
        /// </summary>
        public static bool NeedReqSettingConfig = true;

        /// <summary>
        /// Set to true on the first location callback and never cleared in this class.
        /// </summary>
        private bool mHasReceiveGetLocationCallBack;
        private uint mTimeOutTimerId;

        private static PlatformHandle Instance
        {
            get
            {
                // The first access creates a GameObject named "PlatformHandle" and adds this
                // component; later accesses reuse it, and its name is what every call passes to
                // the helpers.
                if (null == mInstance)
                {
                    mInstance = new GameObject("PlatformHandle").AddComponent<PlatformHandle>();
                }
                return mInstance;
            }
        }

        // Use this for initialization
        private void Awake()
        {
            // Keeps the handler and its running coroutines alive across scene loads.
            UObject.DontDestroyOnLoad(gameObject);
        }

        public static void Init()
        {
            // Reading Instance is enough to create the object and run Awake; the value itself is
            // discarded.
            var tInstance = Instance;
        }

        public static string GetLocation()
        {
            // Calls the helper directly on this frame with no platform check, naming
            // GetLocationCallBack as the reply method.
            return HelperPlatform.GetLocation(Instance.gameObject.name, "GetLocationCallBack");
        }

        /// <summary>
        /// 开启定位
        /// </summary>
        public static bool StartLocation()
        {
            return HelperPlatform.StartLocation(Instance.gameObject.name, "GetLocationCallBack");
        }

        private void GetLocationCallBack(string str)
        {
            mHasReceiveGetLocationCallBack = true;
            Log.Info("ETModel|GetLocationCallBack = " + str);
            // The raw payload is stored first, so it is kept even when no hot-fix handler is set.
            UserInfo.SDKLocationJsonStr = str;
            if (NeedReqSettingConfig)
            {
                // The setting config is requested with a second argument that is true only when
                // the cached location string is null or empty.
                var tInfo = HelperPlatform.GetLocationCache();
                CommonManager.GetSettingConfig("", string.IsNullOrEmpty(tInfo));
            }

            if (HotFixPlatformHandler != null)
                HotFixPlatformHandler("GetLocationCallBack", str);
        }

        public static void ScanFiles(string filePath)
        {
            Instance.StartCoroutine(Instance.ScanFilesCoroutine(filePath));
        }

        private IEnumerator ScanFilesCoroutine(string filePath)
        {
            // Each coroutine here yields once first, so the native call runs on the next frame,
            // after the public method has returned.
            yield return null;

            // On other platforms the scan is skipped.
            if (Application.platform == RuntimePlatform.Android)
                HelperPlatform.ScanFile(filePath, gameObject.name, "ScanFilesCallBack");
        }

        private void ScanFilesCallBack(string str)
        {
            Log.Info("ETModel|ScanFilesCallBack = " + str);

            if (HotFixPlatformHandler != null)
                HotFixPlatformHandler("ScanFilesCallBack", str);
        }


        public static void SharePhoto(int platform, byte[] image, string des)
        {
            Instance.StartCoroutine(Instance.SharePhotoCoroutine(platform, image, des));
        }

        public static void SetThirdCenterVisible(bool isShow)
        {
            HelperPlatform.SetThirdCenterVisible(isShow);
        }

        //消耗商品
        public static void ConsumeOwnedPurchase(string purcharseToken)
        {
            HelperPlatform.ConsumeOwnedPurchase(purcharseToken);
        }

        public static void SharePhoto(int platform, string imgUrl, string des)
        {
            Instance.StartCoroutine(Instance.SharePhotoCoroutine(platform, imgUrl, des));
        }


        private IEnumerator SharePhotoCoroutine(int platform, byte[] image, string des)
        {
            yield return null;

            // Both share-photo overloads act only on Android and iPhone and name
            // ThirdShareCallBack; one passes image bytes, the other an image URL.
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                HelperPlatform.SharePhoto(gameObject.name, "ThirdShareCallBack", platform, image, des);
        }

        private IEnumerator SharePhotoCoroutine(int platform, string imgUrl, string des)
        {
            yield return null;

            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                HelperPlatform.SharePhoto(gameObject.name, "ThirdShareCallBack", platform, imgUrl, des);
        }

        public static void ShareWebpage(int platform, string url, string title, string des)
        {
            Instance.StartCoroutine(Instance.ShareWebpageCoroutine(platform, url, title, des));
        }

        public static void ShareWebpage(int platform, string url, string imgUrl, string title, string des)
        {
            Instance.StartCoroutine(Instance.ShareWebpageCoroutine(platform, url, imgUrl, title, des));
        }

        ///获取产品信息
        public static void QueryProducts(string productIds)
        {
            Instance.StartCoroutine(Instance.QueryProductsCoroutine(productIds));
        }

        private IEnumerator ShareWebpageCoroutine(int platform, string url, string title, string des)
        {
            yield return null;

            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                HelperPlatform.ShareWebpage(gameObject.name, "ThirdShareCallBack", platform, url, title, des);
        }

        private IEnumerator QueryProductsCoroutine(string productIdss)
        {
            yield return null;

            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                HelperPlatform.QueryProducts(gameObject.name, "GetProductIdsCallBack", productIdss);
        }

        private IEnumerator ShareWebpageCoroutine(int platform, string url, string imgUrl, string title, string des)
        {
            yield return null;

            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                HelperPlatform.ShareWebpage(gameObject.name, "ThirdShareCallBack", platform, url, imgUrl, title, des);
        }

        public static void ReportGameUserInfo(string info)
        {
            Instance.StartCoroutine(Instance.ReportGameUserInfoCoroutine(info));
        }

        private IEnumerator ReportGameUserInfoCoroutine(string info)
        {
            yield return null;

            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                HelperPlatform.ReportUserGameInfo(info, gameObject.name, "ReportGameUserInfoCallBack");
        }


        private IEnumerator LoginCoroutine(EM_LoginChannel loginType)
        {
            yield return null;
            // Default channel for the switch below. On Android, WeChat and any unnamed value send
            // "wechat", while YYB_QQ and YYB_Wechat send their enum names, e.g. "YYB_QQ".
            string channel = "wechat";

            switch (loginType)
            {
                case EM_LoginChannel.WeChat:
                    // On iPhone only WeChat logs in; the YYB channels and other values do nothing
                    // there.
                    if(Application.platform == RuntimePlatform.IPhonePlayer)
                        HelperPlatform.Login(gameObject.name, "ThirdLoginCallBack", channel);
                    break;

                case EM_LoginChannel.YYB_QQ:
                case EM_LoginChannel.YYB_Wechat:
                    channel =  loginType.ToString();
                    break;

            }
            // Runs after the switch for every login type, so on Android WeChat also uses the
            // default "wechat" channel.
            if(Application.platform == RuntimePlatform.Android)
                HelperPlatform.Login(gameObject.name, "ThirdLoginCallBack", channel);
        }

       

        private IEnumerator BindWeChatCoroutine()
        {
            yield return null;

            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                HelperPlatform.Login(gameObject.name, "BindWeChatCallBack", "wechat");
        }

        public static void BindWeChat()
        {
            // Without WeChat installed, a toast is shown and no coroutine starts.
            if (!HelperPlatform.HasWeChatInstalled())
            {
                ToastMgr.Show("尚未安装微信", 0.2f, 2f);
                return;
            }

            Instance.StartCoroutine(Instance.BindWeChatCoroutine());
        }

        public static void Login(EM_LoginChannel loginType)
        {
            Log.Info(string.Format("ETModel|PlatformHandle Login:{0}", loginType));
            Instance.StartCoroutine(Instance.LoginCoroutine(loginType));
        }

        public static void Login(int loginType)
        {
            // The int is cast without a range check; a value outside EM_LoginChannel matches no
            // case and logs in with "wechat" on Android.
            var tLoginType = (EM_LoginChannel) loginType;
            Log.Info(string.Format("ETModel|PlatformHandle Login:{0}, {1}",loginType, tLoginType));
            Instance.StartCoroutine(Instance.LoginCoroutine(tLoginType));
        }

        public static void GetUserInfo (int loginType)
        {
            Log.Info(string.Format("ETModel|PlatformHandle GetUserInfo:{0}", loginType));
            Instance.StartCoroutine(Instance.GetUserInfoCoroutine(loginType));
        }

        private IEnumerator GetUserInfoCoroutine(int loginType)
        {
            yield return null;
            // Unlike Login, the channel is always the enum's name, or its number when the value
            // has no name, and the request goes out on Android only.
            string channel = ((EM_LoginChannel) loginType).ToString();
            if (Application.platform == RuntimePlatform.Android)
                HelperPlatform.Login(gameObject.name, "ThirdLoginCallBack", channel);
        }

        private void BindWeChatCallBack(string str)
        {
            Log.Info("ETModel|BindWeChatCallBack = " + str);

            if (HotFixPlatformHandler != null)
                HotFixPlatformHandler("BindWeChatCallBack", str);
        }

        private void ThirdLoginCallBack(string str)
        {
            Log.Info("ETModel|ThirdLoginCallBack = " + str);

            if (HotFixPlatformHandler != null)
                HotFixPlatformHandler("ThirdLoginCallBack", str);
        }

        private void ThirdShareCallBack(string str)
        {
            Log.Info("ETModel|ThirdShareCallBack = " + str);

            if (HotFixPlatformHandler != null)
                HotFixPlatformHandler("ThirdShareCallBack", str);
        }

        //Android账号改变
        private void AndroidAccountChangeCallBack() {
            Log.Info("ETModel|AndroidAccountChangeCallBack ");

            if (HotFixPlatformHandler != null)
                HotFixPlatformHandler("AndroidAccountChangeCallBack", "");
        }

        private void GetProductIdsCallBack(string str)
        {
            Log.Info("ETModel|GetProductIdsCallBack = " + str);
            if (HotFixPlatformHandler != null)
                HotFixPlatformHandler("GetProductIdsCallBack", str);
        }

        private void GetUserInfoCallBack(string str)
        {
            Log.Info("ETModel|GetUserInfoCallBack = " + str);

            if (HotFixPlatformHandler != null)
                HotFixPlatformHandler("GetUserInfoCallBack", str);
        }

        public static void Buy(int payType, string orderStr, Action beforeAction)
        {
            Instance.StartCoroutine(Instance.BuyCoroutine(payType, orderStr, beforeAction));
        }

        private IEnumerator BuyCoroutine(int payType, string orderStr, Action beforeAction)
        {
            yield return null;
            // beforeAction runs on the next frame ahead of the platform branch, so it runs even on
            // platforms where no purchase is started.
            Log.Info(string.Format("ETModel|ShopBuyHandle payType = {0} , {1}", (PayType)payType, orderStr));

            if (beforeAction != null)
            {
                beforeAction();
            }

            // The macOS editor goes straight to HelperThirdPay and stops here, skipping the mobile
            // branches.
            if (Application.platform == RuntimePlatform.OSXEditor)
            {
                HelperThirdPay.Buy(gameObject, payType, orderStr);
                yield break;
            }

            if (Application.platform == RuntimePlatform.Android)
                HelperThirdPay.Buy(gameObject, payType, orderStr);
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // On iPhone the appstore channel buys through HelperMallIOS with ThirdPayCallBack;
                // any other channel uses HelperThirdPay, as on Android.
                if (ChannelSortUtil.Channel == EM_Channel.appstore)
                {
                    HelperMallIOS.Buy(orderStr, gameObject.name, "ThirdPayCallBack");
                }
                else
                    HelperThirdPay.Buy(gameObject, payType, orderStr);
            }
        }

        public static void Pay(int payType, string orderStr, Texture2D goodsIcon, Action beforeAction)
        {
            Instance.StartCoroutine(Instance.PayCoroutine(payType, orderStr, goodsIcon, beforeAction));
        }

        private IEnumerator PayCoroutine(int payType, string orderStr, Texture2D goodsIcon, Action beforeAction)
        {
            yield return null;
            Log.Info(string.Format("ETModel|PayCoroutine payType = {0} , {1}", (PayType)payType, orderStr));
            if (beforeAction != null)
            {
                beforeAction();
            }

            // Only Android starts a payment here; there is no iPhone or editor path.
            if (Application.platform == RuntimePlatform.Android)
                HelperThirdPay.Pay(gameObject, payType, orderStr,goodsIcon);
        }

        private void ThirdPayCallBack(string str)
        {
            Log.Info("ETModel|ThirdPayCallBack = " + str);

            if (HotFixPlatformHandler != null)
                HotFixPlatformHandler("ThirdPayCallBack", str);
        }

        private void IOSPayCallBack(string str)
        {
            Log.Info("ETModel|IOSPayCallBack = " + str);

            // Forwarded under "IosPayCallBack", whose casing differs from the method name, so
            // hot-fix handlers must compare against that exact string.
            if (HotFixPlatformHandler != null)
                HotFixPlatformHandler("IosPayCallBack", str);
        }


        /// <summary>
        /// 第三方SDK关闭
        /// </summary>
        public static void ThirdSDKQuit()
        {
            Instance.StartCoroutine(Instance.thirdSDKQuit());
        }
        private IEnumerator thirdSDKQuit()
        {
            yield return null;

            // No platform check here: the quit helper is called on every platform.
            HelperPlatform.thirdSDKQuit(gameObject.name, "ThirdSDKQuitCallBack", "");
        }

        private void ThirdSDKQuitCallBack()
        {
            // With no hot-fix handler set, the app quits through HelperPlatform.ApplicationQuit;
            // otherwise quitting is left to the handler.
            if (HotFixPlatformHandler != null)
                HotFixPlatformHandler("ThirdSDKQuitCallBack", "");
            else
                HelperPlatform.ApplicationQuit();
        }

        #region 热修复框架方法调用相关

        /// <summary>
        /// Single hot-fix hand-off receiving the callback name and its payload string. Callbacks
        /// without a payload pass an empty string, and while this is null nothing is forwarded.
        /// </summary>
        public static Action<string, string> HotFixPlatformHandler;

        #endregion
    }
}
