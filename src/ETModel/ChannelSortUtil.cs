/*
 * Exposes the app's distribution-channel, SDK and login details to Lua, reading each value from
 * HelperPlatform and caching the channel name, SDK name and channel id in static fields after the
 * first read. It also parses URL-style strings returned by a web view, either into a
 * NameValueCollection or into a UniWebUrlParseMsg that separates the path from the query. The
 * remaining members return fixed callback keys, look up a per-game config value, or ask the
 * platform to open another app.
 */
using CString;
using Brivolio;
using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using Eldeto.Util;
using UnityEngine;
using Debugger;

namespace ETModel
{
    [LuaCallCS]
    public static class ChannelSortUtil
    {

        /// <summary>
        /// Filled on the first read of ChannelName. An empty result from the platform counts as not
        /// cached, so the platform is asked again on the next read.
        /// </summary>
        private static string mChannelName;

        private static string mSDKName;

        /// <summary>
        /// -1 marks the id as not yet fetched; any other value is returned without asking the
        /// platform again.
        /// </summary>
        private static int mChannelId = -1;

        public static string BundleId
        {
            get { return HelperPlatform.GetBundleId(); }
        }

        public static bool IsThirdChannel
        {
            get
            {
                EM_Channel ec = Channel;
                // True only for the six channel values listed. Every other channel, including an
                // id with no matching enum member, counts as not third-party.
                return ec == EM_Channel.oppo || ec == EM_Channel.vivo || ec == EM_Channel.xiaomi || ec == EM_Channel.huawei
                    || ec == EM_Channel.baidu || ec == EM_Channel.yyb;
            }
        }

        public static EM_Channel Channel
        {
            get { return (EM_Channel)ChannelId; }
        }

        public static EM_LoginChannel GetLoginChannel()
        {
            return (EM_LoginChannel)HelperPlatform.GetLoginType();
        }

        public static string ChannelName
        {
            get
            {
                if (string.IsNullOrEmpty(mChannelName))
                    mChannelName = HelperPlatform.GetChannelName();
                return mChannelName;
            }
        }

        public static string SDKName
        {
            get
            {
                if (string.IsNullOrEmpty(mSDKName))
                    mSDKName = HelperPlatform.GetSdkName();
                return mSDKName;
            }
        }

        public static ushort ChannelId
        {
            get
            {
                if (mChannelId == -1)
                    mChannelId = HelperPlatform.GetChannelId();
                // The cached int is cut to 16 bits, so a platform id of 65537 comes back as 1.
                // Channel then casts this number to EM_Channel.
                return (ushort)mChannelId;
            }
        }

        public static NameValueCollection ParseWebUrl(string urlParams)
        {
            // Null or empty input returns null rather than an empty collection, so callers must
            // check for null.
            if (string.IsNullOrEmpty(urlParams))
                return null;

            Log.Info("WebView: " + urlParams);

            NameValueCollection nameValueCollection = new NameValueCollection();
            // Group 2 captures a key of word characters and group 3 a value of non-ampersand
            // characters, so "a=1&b=x" adds a=1 and b=x. Values are not unescaped, and a repeated
            // key adds a second value under the same name.
            MatchCollection matchCollection = new Regex("(^|&)?(\\w+)=([^&]+)(&|$)?").Matches(urlParams);
            foreach (Match match in matchCollection)
            {
                nameValueCollection.Add(match.Result("$2"), match.Result("$3"));
            }
            return nameValueCollection;
        }

        /// <summary>
        /// web回调获取玩家微信mac地址
        /// </summary>
        public static string WebSendMacUrl
        {
            get { return "web_mac_url"; }
        }

        public static UniWebUrlParseMsg ParseWebUrlToUniMsg(string urlParams)
        {
            return new UniWebUrlParseMsg(urlParams);
        }
      

        /// <summary>
        /// 获取指定游戏的版权号，传入的参数为游戏英文名
        /// </summary>
        public static string GetGameCopyRightNumber(string gameEName)
        {
            // The name is lower-cased before it is used as the config key, so "Poker" and "poker"
            // read the same entry. A null name throws.
            return HelperConfig.Get(gameEName.ToLower());
        }

        public static bool OpenWeChat()
        {
            // Returns whatever the platform layer reports for opening the app with this package
            // id.
            return HelperPlatform.OpenApp("com.tencent.mm");
        }

        /// <summary>
        /// Oppo支付现行发货回调,方便在原生那边做单独处理
        /// </summary>
        public static string WebOppoPayCBUrl
        {
            get { return "web_oppo_pay_cb_url"; }
        }
        public static string WebOppoPayCBSandboxUrl
        {
            get { return "web_oppo_pay_cb_sandbox_url"; }
        }

    }

    /// <summary>
    /// 微端url信息解析类
    /// </summary>
    public struct UniWebUrlParseMsg
    {
        public string rawMessage { get; private set; }
        public string path { get; private set; }
        public System.Collections.Generic.Dictionary<string, string> args { get; private set; }

        public UniWebUrlParseMsg(string rawMessage) : this()
        {
            this.rawMessage = rawMessage;
            // Only the first '?' matters: index[0], with trailing slashes removed, becomes the
            // path, index[1] is the query, and any text after a second '?' is dropped. A null
            // rawMessage throws here.
            var index = rawMessage.Split('?');
            path = index[0].TrimEnd('/');
            this.args = new System.Collections.Generic.Dictionary<string, string>();
            if (index.Length > 1)
            {
                foreach (var param in index[1].Split('&'))
                {
                    var keyAndValue = param.Split('=');
                    // Pieces without '=' are skipped. For "k=a=b" only "a" is kept, because Split
                    // yields three parts and only the second is read. Values are URL-unescaped,
                    // keys are not, and a later duplicate key overwrites an earlier one.
                    if (keyAndValue.Length > 1)
                        this.args[keyAndValue[0]] = UnityEngine.WWW.UnEscapeURL(keyAndValue[1]);
                }
            }
            else
            {
                // Input with no '?' still yields a usable message, with the whole string as path
                // and an empty args dictionary; only the error log marks the case.
                Log.Error("Bad url path. Can not be parsed to UniWebUrlParseMsg: " + rawMessage);
            }
        }

        public override string ToString()
        {
            // Arguments are appended as [key,value] pairs in dictionary enumeration order.
            var builder = new System.Text.StringBuilder(string.Format("rawMessage: {0}, path: {1},args: ", rawMessage, path));
            foreach (var kvp in args)
            {
                builder.Append('[').Append(kvp.Key).Append(',').Append(kvp.Value).Append(']');
            }
            return builder.ToString();
        }
    }
}
