/*
 * Gives the game one static entry point to an Android helper class through Unity's Java bridge.
 * GetJC creates the AndroidJavaClass handle on first use and keeps it in a static field that all
 * the wrappers share; GetUnityPlayerJC and GetUnityPlayerJO cache Unity's player class and its
 * current activity the same way. The generic helpers take the Java method name from the caller,
 * while the named wrappers fix the name and the argument list. They return whatever Java returns,
 * with no conversion and no exception handling. Wrappers that take an object name and a method
 * name can only deliver a later reply through those names, not through their return value.
 */
using ETModel;
using System;
using UnityEngine;

namespace ETModel
{
    /// <summary>
    /// Static wrapper over the Java class com.solravan.utility.UnityHelper; every method below calls
    /// a static Java method by name, so renaming one on either side breaks it at runtime, not at
    /// compile time.
    /// </summary>
    public class HelperPlatform
    {
        /// <summary>
        /// Cached handle to Unity's own UnityPlayer Java class, filled on first use by
        /// GetUnityPlayerJC.
        /// </summary>
        private static AndroidJavaClass unityPlayerAndroidJavaClass;
        /// <summary>
        /// Cached currentActivity object read from that class. If the lookup returned null, the
        /// field stays null and the lookup runs again on the next call.
        /// </summary>
        private static AndroidJavaObject unityPlayerAndroidJavaObject;

        /// <summary>
        /// Java Native Layer interface
        /// </summary>
        static AndroidJavaClass javaClass = null;
        /// <summary>
        /// -1 means the version code has not been fetched yet; GetVersionCode fills it in once.
        /// </summary>
        static int s_VersionCode = -1;

        /// <summary>
        /// Every wrapper below goes through this one handle, so the Java class is looked up once
        /// per run rather than on each call, and no JNI work happens until some wrapper is first
        /// used.
        /// </summary>
        public static AndroidJavaClass GetJC()
        {
            if (null != javaClass)
            {
                return javaClass;
            }
            javaClass = new AndroidJavaClass("com.solravan.utility.UnityHelper");
            return javaClass;
        }
        public static AndroidJavaClass GetUnityPlayerJC()
        {
            if (unityPlayerAndroidJavaClass != null)
            {
                return unityPlayerAndroidJavaClass;
            }
            // Unity's player class; its static field currentActivity holds the running activity
            // that GetUnityPlayerJO reads.
            unityPlayerAndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            return unityPlayerAndroidJavaClass;
        }

        public static AndroidJavaObject GetUnityPlayerJO()
        {
            if (unityPlayerAndroidJavaObject != null)
            {
                return unityPlayerAndroidJavaObject;
            }
            // The ?. guards against a null class handle. Once currentActivity has been read as a
            // non-null object, it is kept for the rest of the run.
            unityPlayerAndroidJavaObject = GetUnityPlayerJC()?.GetStatic<AndroidJavaObject>("currentActivity");
            return unityPlayerAndroidJavaObject;
        }

        //---------------basic function--------------------
        public static bool GetBool(string methodName)
        {
            // The generic argument must match the Java method's return type (boolean here, String
            // and int below); a mismatch only fails when the call runs.
            return GetJC().CallStatic<bool>(methodName);
        }
        public static string GetString(string methodName)
        {
            return GetJC().CallStatic<string>(methodName);
        }
        public static int GetInt(string methodName)
        {
            return GetJC().CallStatic<int>(methodName);
        }
        public static void CommonCall(string methodName)
        {
            // The non-generic CallStatic looks for a Java method that returns void, so it cannot
            // reach a Java method of this name that returns a value.
            GetJC().CallStatic(methodName);
        }
        public static bool GetBoolParam(string methodName, string data)
        {
            // The extra argument makes the JNI signature take one String, so this reaches a
            // different Java method from GetBool with the same name and no parameters.
            return GetJC().CallStatic<bool>(methodName, data);
        }
        public static string GetStringParam(string methodName, string data)
        {
            return GetJC().CallStatic<string>(methodName, data);
        }
        public static int GetIntParam(string methodName, string data)
        {
            return GetJC().CallStatic<int>(methodName, data);
        }
        public static void CommonCallParam(string methodName, string data)
        {
            GetJC().CallStatic(methodName, data);
        }
        //---------------basic function-----------------------

        /// <summary>
        /// 获取uuid
        /// </summary>
        /// <returns></returns>
        public static string GetUUID()
        {
            return "";
        }

        /// <summary>
        /// is android Emulator
        /// </summary>
        /// <returns></returns>
        public static bool IsEmulator()
        {
            // The C# and Java names differ here (IsEmulator calls isEM), as they do for several
            // wrappers below, so search the Java side for the quoted string.
            return GetJC().CallStatic<bool>("isEM");
        }

        /// <summary>
        /// 获取手机IMEI号,Android有效,IOS暂时无效
        /// 挪移SDK做了特殊处理，只用区分IMEI或其他字符串
        /// </summary>
        /// <returns></returns>
        public static string GetIMEI()
        {
            return GetJC().CallStatic<string>("getIMEI");
        }

        /// <summary>
        /// 得到登录方式
        /// </summary>
        /// <returns></returns>
        public static int GetLoginType()
        {
            return GetJC().CallStatic<int>("getLoginType");
        }

        public static void Login(string obj, string func, string data)
        {
            // obj and func are plain strings passed to Java. Nothing is returned, so any login
            // result has to come back through what they name.
            GetJC().CallStatic("login", obj, func, data);
        }

        public static void buy(int payType, string orderStr, string objName, string callBackName)
        {
            // The two buy overloads reach two different Java methods named pay, because the JNI
            // signature is built from the C# argument types: here int then three Strings, and in
            // the overload below String, byte[] and two Strings.
            GetJC().CallStatic("pay", payType, orderStr, objName, callBackName);
        }

        public static void buy(string orderStr, byte[] goodsIcon, string objName, string callBackName)
        {
            // Forwarded to Java "pay" with the order string, the goods icon as PNG bytes and the
            // callback object and method names.
            GetJC().CallStatic("pay", orderStr, goodsIcon, objName, callBackName);
        }

        /// <summary>
        /// 手机端关闭应用程序
        /// </summary>
        public static void ApplicationQuit()
        {
            GetJC().CallStatic("quit");
        }


        //------------------------------------------------
        /// <summary>
        /// 统一的登录校验接口
        /// 调用后返回结果格式 OpenId密钥, SDK登录会话密钥, 用户编号,用户昵称,用户性别,用户头像地址,3无关参数，由应用自身使用
        /// 宏定义的登录接口类型
        /// 宏定义public String[] loginMethods= { "37","nduoa","uc","dianxin","tjin",  "baidu","mumayi","taobao","qihu360","65wan","huawei","SNS","huoshu","chinamobilemm","duoku","duok2","downjoy","lenovo","MeiZu",
        /// "yindong","gionee","sumsung","sumsungsms","oppo","jinli","당나귀","nearme","zhongxing","htc","yulong","netease","coolpad","msdk","anzhi",
        /// "baiduduoku","ydjuesheng","tencentyyb","yuanshengyouxi","yyhgs","crescentmoon","zhishoulushu","wan37","dl4355","17173","haima","haima3",
        /// "huaxiafxyd","zgwap","camelgames","am520","CMGE","dashen","yuyougame","boyaa","bsgq","tlmjcm","xiaomi","tyw","ccplay","kaopu","gox","designer",
        /// "17mobile","ofgame","qzone","chinaunicompay","weixin","chinaunicompay_wo","lakala","yunvgames","zuoyou","tianya","fengxing","xgz","kledou",
        /// "ttpod","sina"};
        /// </summary>
        public static void CommonLogin(int type, string obj, string func, string data)
        {
            // type is passed as a Java int ahead of the same object, method and data strings that
            // Login sends, so the Java commonLogin must take an int first.
            GetJC().CallStatic("commonLogin", type, obj, func, data);
        }
        public static void setLoginResponse(string loginResponse)
        {
            GetJC().CallStatic("setLoginResponse", loginResponse);
        }
        /// <summary>
        /// 获取手机商标
        /// </summary>
        /// <returns></returns>
        public static string GetPhoneBrand()
        {
            // The C# name GetPhoneBrand maps to Java getCellPhoneBrand, and GetPhoneType below
            // maps to getCellPhoneModel.
            return GetJC().CallStatic<string>("getCellPhoneBrand");
        }
        /// <summary>
        /// 获取手机的型号
        /// </summary>
        /// <returns></returns>
        public static string GetPhoneType()
        {
            return GetJC().CallStatic<string>("getCellPhoneModel");
        }
        /// <summary>
        /// 向操作系统传入一个文件路径让操作系统扫描
        /// </summary>
        /// <returns></returns>
        public static void ScanFile(string path, string obj, string func)
        {
            GetJC().CallStatic("scanFile", path, obj, func);
        }

        /// <summary>
        /// 获取手机的剩余电量
        /// </summary>
        /// <returns></returns>
        public static int GetPower()
        {
            return GetJC().CallStatic<int>("getPower");
        }

        //隐藏启动界面
        public static void HideSplash()
        {
            GetJC().CallStatic("hideSplash");
        }

        /// <summary>
        /// 开始定位
        /// </summary>
        public static bool StartLocation(string callObj, string callFunc)
        {
            return GetJC().CallStatic<bool>("startLocation", callObj, callFunc);
        }

        /// <summary>
        /// 获取位置
        /// </summary>
        /// <returns></returns>
        public static string GetLocation(string callObj, string callFunc)
        {
            // Unlike StartLocation, this both returns a string at once and passes callback names.
            // GetLocationCache and GetLocationRespCache take no callback and only return what Java
            // gives back directly.
            return GetJC().CallStatic<string>("getLocation", callObj, callFunc);
        }

        public static string GetLocationCache()
        {
            return GetJC().CallStatic<string>("getLocationCache");
        }

        public static string GetLocationRespCache()
        {
            return GetJC().CallStatic<string>("getLocationRespCache");
        }

        /// <summary>
        /// 获取一个用于标记设备的唯一字符串
        /// </summary>
        /// <returns></returns>
        public static string GetUniqueIdentifier()
        {
            return GetJC().CallStatic<string>("getUniqueId");
        }

        /// <summary>
        /// 打包平台
        /// </summary>
        /// <returns></returns>
        public static string GetSdkName()
        {
            return GetJC().CallStatic<string>("getSdkName");
        }

        /// <summary>
        /// 获取渠道
        /// </summary>
        /// <returns></returns>
        public static string GetChannelName()
        {
            return GetJC().CallStatic<string>("getChannelName");
        }

        /// <summary>
        /// 获取渠道id
        /// </summary>
        /// <returns></returns>
        public static int GetChannelId()
        {
            return GetJC().CallStatic<int>("getChannelId");
        }

        public static int GetGameFlag()
        {
            return GetJC().CallStatic<int>("getGameFlag");
        }

        /// <summary>
        /// 获取OpenGL版本
        /// </summary>
        /// <returns></returns>
        public static int GetOpenGLVersion()
        {
            return GetJC().CallStatic<int>("getOpenGL");
        }

        /// <summary>
        /// 打开应用市场评分
        /// </summary>
        /// <returns></returns>
        public static bool OpenApplicationMarket()
        {
            return GetJC().CallStatic<bool>("openApplicationMarket");
        }

        /// <summary>
        /// 获取微信AppID
        /// </summary>
        /// <returns></returns>
        public static string GetWechatAppId()
        {
            return GetJC().CallStatic<string>("getWechatAppId");
        }

        /// <summary>
        /// 获取包名
        /// </summary>
        /// <returns></returns>
        public static string GetBundleId()
        {
            return GetJC().CallStatic<string>("getBundleId");
        }

        /// <summary>
        /// 获取App显示的版本信息
        /// </summary>
        /// <returns></returns>
        public static string GetVersionName()
        {
            return GetJC().CallStatic<string>("getVersionName");
        }

        public static int GetVersionCode()
        {
            // Only a negative cached value triggers the Java call. Example: the first call sees
            // -1, Java returns 57 and it is stored, so later calls return 57 without crossing JNI.
            // If Java returned a negative number, it would be asked again on every call.
            if (s_VersionCode < 0)
            {
                s_VersionCode = GetJC().CallStatic<int>("getCurrentVersionCode");
            }
            return s_VersionCode;
        }


        /// <summary>
        /// 获取系统版本
        /// </summary>
        /// <returns></returns>
        public static string GetSystemVersion()
        {
            return GetJC().CallStatic<string>("getSystemVersion");
        }

        /// <summary>
        /// 安装Apk
        /// </summary>
        /// <returns></returns>
        public static bool InstallApk(string path, string apkName)
        {
            return GetJC().CallStatic<bool>("installApk", path, apkName);
        }

        /// <summary>
        /// 是否安装了微信
        /// </summary>
        /// <returns></returns>
        public static bool HasWeChatInstalled()
        {
            return GetJC().CallStatic<bool>("hasInstallWXApp");
        }

        /// <summary>
        /// 是否安装了QQ
        /// </summary>
        /// <returns></returns>
        public static bool HasQQInstalled()
        {
            return GetJC().CallStatic<bool>("hasInstallQQApp");
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <returns></returns>
        public static void GetUserInfo(string callObj, string callFunc, string data)
        {
            GetJC().CallStatic("getUserInfo", callObj, callFunc);
        }

        /// <summary>
        /// 打开指定包名的应用
        /// </summary>
        /// <returns></returns>
        public static bool OpenApp(string pkgName)
        {
            return GetJC().CallStatic<bool>("openApp", pkgName);
        }

        //----- Config ---------------------------------------
        public static string getAndroidStringConfig(string name)
        {
            return GetJC().CallStatic<string>("getStringConfig", name);
        }

        public static string getOrderExpand()
        {
            return GetJC().CallStatic<string>("getOrderExpand");
        }

        public static bool isThirdSDKQuit()
        {
            return GetJC().CallStatic<bool>("isThirdSDKQuit");
        }

        /// <summary>
        /// 弹出第三方SDK的退出框
        /// </summary>
        /// <param name="callObj">回调对象</param>
        /// <param name="callFunc">回调方法</param>
        /// <param name="data">保留参数</param>
        public static void thirdSDKQuit(string callObj, string callFunc, string data)
        {
            GetJC().CallStatic("thirdSDKQuit", callObj, callFunc, data);
        }

        /// <summary>
        /// 主动设置退出回调函数，当返回消息时触发回调函数
        /// </summary>
        /// <param name="callObj">回调对象</param>
        /// <param name="callFunc">回调方法</param>
        /// <param name="data">保留参数</param>
        public static void setQuitCallback(string callObj, string callFunc, string data)
        {
            GetJC().CallStatic("setQuitCallback", callObj, callFunc, data);
        }

        /// <summary>
        /// 消费的通知
        /// </summary>
        /// <param name="purcharseToken"></param>
        public static void ConsumeOwnedPurchase(string purcharseToken)
        {
            // The token is forwarded unchanged; nothing is returned, so this wrapper cannot tell
            // its caller whether consuming succeeded.
            GetJC().CallStatic("consumeOwnedPurchase", purcharseToken);
        }

        /// <summary>
        /// 设置第三方浮动按钮的可见性
        /// </summary>
        /// <param name="isShow"></param>
        public static void SetThirdCenterVisible(bool isShow)
        {
            // isShow is passed as a Java primitive boolean, so the Java method must declare
            // boolean, not Boolean, for the signature to match.
            GetJC().CallStatic("setThirdCenterVisible", isShow);
        }

        /// <summary>
        /// 设置第三方登出回调函数
        /// </summary>
        /// <param name="callObj">回调对象</param>
        /// <param name="callFunc">回调方法</param>
        /// <param name="data">保留参数</param>
        public static void SetThirdSDKLogoutCallback(string callObj, string callFunc, string data)
        {
            // The Java method is named setLogoutCallback, which differs from the C# name; the
            // three strings are passed in the order object, method, data.
            GetJC().CallStatic("setLogoutCallback", callObj, callFunc, data);
        }

        public static void isLoginConnectingScene(bool value)
        {

        }

        public static void logout(string callObj, string callFunc, string data)
        {

        }

        public static string commonMethod(string input)
        {
            return GetJC().CallStatic<string>("commonMethod", input);
        }

        public static string thirdCommonMethod(string input)
        {
            string ret = GetJC().CallStatic<string>("thirdCommonMethod");
            // A null result from Java is replaced by an empty string, so callers of this wrapper
            // always get a non-null string.
            if (ret == null) ret = "";
            return ret;
        }

        public static string getAndroidMataData(string name)
        {
            return GetJC().CallStatic<string>("getAndroidMataData", name);
        }

        public static int getAndroidIntMataData(string name)
        {
            return GetJC().CallStatic<int>("getAndroidIntMataData", name);
        }

        /// <summary>
        /// 获取应用程序显示的名称
        /// </summary>
        /// <returns></returns>
        public static string getAppName()
        {
            return GetJC().CallStatic<string>("getAppName");
        }

        public static void UpdateApp(string downloadUrl, string version)
        {
            GetJC().CallStatic("updateApp", downloadUrl, version);
        }

        public static void UpdateApp()
        {
        }

        /// <summary>
        /// 查询本地可读权限
        /// </summary>
        /// <returns></returns>
        public static bool CanReadExternal()
        {
            return GetJC().CallStatic<bool>("canReadExternal");
        }

        /// <summary>
        /// 查询本地可写权限
        /// </summary>
        /// <returns></returns>
        public static bool CanWriteExternal()
        {
            return GetJC().CallStatic<bool>("canWriteExternal");
        }

        /// <summary>
        /// 检查是否获得相关权限（android 6.0以上）
        /// </summary>
        /// <param name="permissionName"></param>
        /// <returns></returns>
        public static bool CheckPermission(string permissionName)
        {
            return GetJC().CallStatic<bool>("checkPermission", permissionName);
        }
        /// <summary>
        /// 检查是否获得相关权限（android 6.0以上）
        /// </summary>
        /// <param name="permissionName"></param>
        /// <param name="resultCode"></param>
        /// <param name="callObj"></param>
        /// <param name="callFunc"></param>
        /// <returns></returns>
        public static bool CheckPermission(string permissionName, int resultCode, string callObj, string callFunc)
        {
            // The int code and the two callback names give this a different Java signature from
            // the single-String checkPermission above; the bool is whatever Java returns at once.
            return GetJC().CallStatic<bool>("checkPermission", permissionName, resultCode, callObj, callFunc);
        }

        /// <summary>
        /// 获取网络情况
        /// </summary>
        /// <returns>0无网络；1移动网络，2WIFI网络</returns>
        public static int getNetWork()
        {
            // The int comes straight from Java; this wrapper does not map or clamp it.
            return GetJC().CallStatic<int>("getNetWork");
        }

        /// <summary>
        /// 获取运营商网络
        /// </summary>
        /// <returns></returns>
        public static int getProvidersName()
        {
            return GetJC().CallStatic<int>("getProvidersName");
        }

        //----- 分享相关接口 -------
        //分享图片，bytes为字节数据，platform: 1微信 2微信朋友圈  3QQ空间  4新浪微博（1为本地图片(没用)；2为网络图片资源）
        public static void SharePhoto(string callObj, string callFunc, int platform, byte[] image, string des)
        {
            // byte[] is passed as a Java byte array, while the overload below passes a String, so
            // the two SharePhoto overloads reach different Java methods.
            GetJC().CallStatic("SharePhoto", callObj, callFunc, platform, image, des);
        }

        public static void ShareWebpage(string callObj, string callFunc, int platform, string url, string title, string des)
        {
            GetJC().CallStatic("ShareWebpage", callObj, callFunc, platform, url, title, des);
        }

        public static void SharePhoto(string callObj, string callFunc, int platform, string imgUrl, string des)
        {
            GetJC().CallStatic("SharePhoto", callObj, callFunc, platform, imgUrl, des);
        }

        public static void ShareWebpage(string callObj, string callFunc, int platform, string url, string imgUrl, string title, string des)
        {
            // The six- and seven-argument ShareWebpage overloads differ only by imgUrl; each needs
            // a Java method with the two name strings, an int platform and exactly that many
            // Strings after it.
            GetJC().CallStatic("ShareWebpage", callObj, callFunc, platform, url, imgUrl, title, des);
        }
        //----- End 分享相关接口 ----

        /// <summary>
        /// 拷贝内容到Clipboard
        /// </summary>
        /// <param name="input"></param>
        public static void CopyToClipboard(string input)
        {
            GetJC().CallStatic("copyToClipboard", input);
        }

        /// <summary>
        /// 查询商品
        /// </summary>
        /// <param name="callObj">回调对象</param>
        /// <param name="callFunc">回调方法</param>
        /// <param name="productIds">要查询的商品编号</param>
        public static void QueryProducts(string callObj, string callFunc, string productIds)
        {
            // All product ids travel as one string; this wrapper does not split or check them.
            GetJC().CallStatic("queryProducts", callObj, callFunc, productIds);
        }

        //ios support
        public static void ReportUserGameInfo(string userInfoJsonStr, string objName, string callBackName)
        {
            GetJC().CallStatic("reportUserGameInfo", userInfoJsonStr, objName, callBackName);
        }

        //ios support
        public static void AntiAddiction(string objName, string callBackName)
        {
            GetJC().CallStatic("antiAddiction", objName, callBackName);
        }

        //获取推广渠道
        public static string GetPf()
        {
            return GetJC().CallStatic<string>("getPf");
        }

        //获取推广渠道标
        public static string GetPfKey()
        {
            return GetJC().CallStatic<string>("getPfKey");
        }

        //获取登录记录
        public static string GetLoginRecord()
        {
            return GetJC().CallStatic<string>("getLoginRecord");
        }
    }
}
