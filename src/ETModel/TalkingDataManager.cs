/*
 * Two singletons forward analytics calls to the TalkingData SDKs: TalkingDataAdManager to ad
 * tracking, and TalkingDataManager to game analytics through TalkingDataGA, TDGAAccount,
 * TDGAVirtualCurrency and TDGAItem. Each expects Start first, which enables background sessions,
 * starts the SDK with the channel id and turns verbose logging off in the Online environment.
 * TalkingDataManager keeps the account object returned by SetAccount, and its account setters do
 * nothing until SetAccount has run. Every custom event goes through OnCustomEvent; most helpers
 * add mac, uuid and version fields, or a combined "params" string next to the same values as
 * separate keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using Brivolio;
using Newtonsoft.Json;
using Eldeto;
using TalkingDataSDK;
using UnityEngine;

namespace ETModel
{
    /// <summary>
    /// Thin forwarders to ad tracking; most methods that take strings drop the call on null or
    /// empty input.
    /// </summary>
    [LuaCallCS]
    public class TalkingDataAdManager : Eldeto.Singleton<TalkingDataAdManager>
    {
        public void Start()
        {
            Log.Info("TalkingDataManager|start");
            TalkingDataAdTracking.BackgroundSessionEnabled();
            // Initialized with the channel id as a string and null as the third argument.
            TalkingDataAdTracking.Init("YOUR_TALKINGDATA_AD_APP_ID",
                ChannelSortUtil.ChannelId.ToString(), null);
            // Only the Online environment disables verbose logging; other environments keep the
            // SDK default.
            if (VersionManager.VersionSetter.Environment == EM_Environment.Online)
            {
                TalkingDataAdTracking.SetVerboseLogDisable();
            }
        }

        /// <summary>
        /// An empty deep link is ignored.
        /// </summary>
        public void OnReceiveDeepLink(string url)
        {
            if (String.IsNullOrEmpty(url))
            {
                return;
            }
            TalkingDataAdTracking.OnReceiveDeepLink(url);
        }

        public void OnRegister(string account)
        {
            if (String.IsNullOrEmpty(account))
            {
                return;
            }

            // Registration is forwarded with null as the second argument.
            TalkingDataAdTracking.OnRegister(account, null);
        }
        
        public void OnLogin(string account)
        {
            if (String.IsNullOrEmpty(account))
            {
                return;
            }

            TalkingDataAdTracking.OnLogin(account);
        }

        public void OnCreateRole(string name)
        {
            if (String.IsNullOrEmpty(name))
            {
                return;
            }
            TalkingDataAdTracking.OnCreateRole(name);
        }

        /// <summary>
        /// 用户通关记录
        /// </summary>
        /// <param name="account">账号</param>
        /// <param name="levelId">关卡id</param>
        public void OnLevelPass(string account, string levelId)
        {
            // Both values are required; if either is null or empty, the call is dropped.
            if (String.IsNullOrEmpty(account) || String.IsNullOrEmpty(levelId))
            {
                return;
            }
            TalkingDataAdTracking.OnLevelPass(account, levelId);
        }

        /// <summary>
        /// 用户成长指引记录
        /// </summary>
        /// <param name="account">账号</param>
        /// <param name="content">文案</param>
        public void OnGuideFinished(string account, string content)
        {
            // Checks for null only, so empty strings are still forwarded, unlike the other methods
            // here.
            if (account == null || content == null)
            {
                return;
            }
            TalkingDataAdTracking.OnGuideFinished(account, content);
        }

        /// <summary>
        /// 支付记录
        /// </summary>
        /// <param name="account">账号</param>
        /// <param name="orderId">cp订单号</param>
        /// <param name="amount">总金额（分）int</param>
        /// <param name="currencyType">类型 默认CNY</param>
        /// <param name="payType">支付渠道</param>
        public void OnPay(string account, string orderId, int amount, string currencyType, string payType)
        {
            // No input checks here. Currency is always sent as "CNY", and the currencyType
            // argument is not forwarded.
            TalkingDataAdTracking.OnPay(account, orderId, amount, "CNY", payType);
        }
        
        /// <summary>
        /// 获取OAID
        /// </summary>
        /// <returns>平台标志符</returns>
        public string GetOAID()
        {
            // Returns the SDK value as is.
            return TalkingDataAdTracking.GetOAID();
        }
        
        /// <summary>
        /// 自定义事件接口
        /// </summary>
        public void OnCustEvent1()
        {
            // The ten numbered custom events map one to one onto SDK calls with no parameters.
            TalkingDataAdTracking.OnCustEvent1();
        }
        
        /// <summary>
        /// 自定义事件接口
        /// </summary>
        public void OnCustEvent2()
        {
            TalkingDataAdTracking.OnCustEvent2();
        }
        
        /// <summary>
        /// 自定义事件接口
        /// </summary>
        public void OnCustEvent3()
        {
            TalkingDataAdTracking.OnCustEvent3();
        }
        
        /// <summary>
        /// 自定义事件接口
        /// </summary>
        public void OnCustEvent4()
        {
            TalkingDataAdTracking.OnCustEvent4();
        }
        
        /// <summary>
        /// 自定义事件接口
        /// </summary>
        public void OnCustEvent5()
        {
            TalkingDataAdTracking.OnCustEvent5();
        }
        
        /// <summary>
        /// 自定义事件接口
        /// </summary>
        public void OnCustEvent6()
        {
            TalkingDataAdTracking.OnCustEvent6();
        }
        
        /// <summary>
        /// 自定义事件接口
        /// </summary>
        public void OnCustEvent7()
        {
            TalkingDataAdTracking.OnCustEvent7();
        }
        
        /// <summary>
        /// 自定义事件接口
        /// </summary>
        public void OnCustEvent8()
        {
            TalkingDataAdTracking.OnCustEvent8();
        }
        
        /// <summary>
        /// 自定义事件接口
        /// </summary>
        public void OnCustEvent9()
        {
            TalkingDataAdTracking.OnCustEvent9();
        }
        
        /// <summary>
        /// 自定义事件接口
        /// </summary>
        public void OnCustEvent10()
        {
            TalkingDataAdTracking.OnCustEvent10();
        }
        
    }
    
    
    
    [LuaCallCS]
    public class TalkingDataManager : Eldeto.Singleton<TalkingDataManager>
    {
        /// <summary>
        /// Set only by SetAccount; while it is null, SetAccountType, SetAccountName, UpgradeLevel,
        /// SetGender, SetAge and ChangeGameServer silently do nothing.
        /// </summary>
        private TDGAAccount account;

        public void Start()
        {
            Log.Info($"TalkingDataManager|start");
            TalkingDataGA.BackgroundSessionEnabled();
            // The environment picks between the online and test app ids; only online also disables
            // verbose logs.
            if (VersionManager.VersionSetter.Environment == EM_Environment.Online)
            {
                TalkingDataGA.OnStart("YOUR_TALKINGDATA_GA_APP_ID_ONLINE", ChannelSortUtil.ChannelId.ToString());
                TalkingDataGA.SetVerboseLogDisabled();
            }
            else
            {
                TalkingDataGA.OnStart("YOUR_TALKINGDATA_GA_APP_ID_TEST", ChannelSortUtil.ChannelId.ToString());
            }
        }

        /// <summary>
        /// 加载完成打点
        /// </summary>
        public void LaunchBuryingPoint()
        {
	        var imei = HelperPlatform.GetIMEI();

	        if (Application.platform == RuntimePlatform.Android)
	        {
		        // A parse failure is caught and logged, so the launch event is still sent.
		        try
		        {
			        Hashtable imeiGroup = JsonConvert.DeserializeObject<Hashtable>(imei);
			        string imei0 = (string) imeiGroup["imei0"];
			        string imei1 = (string) imeiGroup["imei1"];
			        string meid0 = (string) imeiGroup["meid0"];
			        string meid1 = (string) imeiGroup["meid1"];
		        }
		        catch (Exception e)
		        {
			        Log.Exp("TalkingDataManager|LaunchBuryingPoint exp:", e);
		        }
	        }

	        var platform = Application.platform.ToString();
	        var version = Singleton<VersionManager>.Instance.ShowVersion;
	        // The same values appear once as a single readable string under "params" and again as
	        // separate keys below. The separators in this string are full-width punctuation.
	        var param = $"channel：{ChannelSortUtil.Channel.ToString()}，deviceModel：{UserInfo.DeviceBrandModel}, deviceVersion：{UserInfo.DeviceSysVer}，ip：{UserInfo.PublicIPCache}，clientVersion：{version}，isEmulator：{HelperPlatform.IsEmulator().ToString()}，platform：{platform}，net：{HelperPlatform.getNetWork().ToString()}，uuid：{UserInfo.UUID}";
	        
	        var param2 = new Dictionary<string, object>
	        {
		        {"params", param},
		        {"channel", ChannelSortUtil.Channel.ToString()},
		        {"deviceModel", UserInfo.DeviceBrandModel},
		        {"deviceVersion", UserInfo.DeviceSysVer},
		        {"ip",  UserInfo.PublicIPCache},
		        {"clientVersion",  version},
		        {"isEmulator",  HelperPlatform.IsEmulator().ToString()},
		        {"platform", platform},
		        {"net",  HelperPlatform.getNetWork().ToString()},
		        {"uuid", UserInfo.UUID},
		        {"mac", UserInfo.MachineNumber}
	        };
	        // Sent as the "launch" custom event.
	        OnCustomEvent("launch", param2);
        }
        
        /// <summary>
        /// 设置账号
        /// </summary>
        /// <param name="accountId"></param>
        public void SetAccount(string accountId)
        {
	        // A null or empty id becomes the literal "NullOrEmpty", so the SDK always gets a
	        // non-empty id. Each call replaces the stored account.
	        if (string.IsNullOrEmpty(accountId))
	        {
		        accountId = "NullOrEmpty";
	        }
	        this.account = TDGAAccount.SetAccount(accountId);
        }

        /// <summary>
        /// 设置账号类型
        /// </summary>
        /// <param name="accountType">{UN_DEFINE,ANONYMOUS,REGISTERED,SINAWEIBO,QQ,TENCENTWEIBO,ND91,WEIXIN}</param>
        public void SetAccountType(int accountType)
        {
            if (this.account != null)
            {
                // Casting an int to an enum never fails in C#, so an out-of-range value is passed
                // through unchanged. The names in the doc comment list the expected values.
                this.account.SetAccountType((AccountType)accountType);
            }
        }

        /// <summary>
        /// 设置账号名
        /// </summary>
        public void SetAccountName(string accountName)
        {
            if (this.account != null)
            {
	            // Empty names are replaced with the same "NullOrEmpty" placeholder used for
	            // account ids.
	            if (string.IsNullOrEmpty(accountName))
	            {
		            accountName = "NullOrEmpty";
	            }

	            this.account.SetAccountName(accountName);
            }
        }

        /// <summary>
        /// 玩家等级提升
        /// </summary>
        public void UpgradeLevel(int level)
        {
            if (account != null)
            {
                account.SetLevel(level);
            }
        }

        public void SetGender(int gender)
        {
            if (account != null)
            {
                // Same unchecked int-to-enum cast as SetAccountType.
                account.SetGender((Gender)gender);
            }
        }

        public void SetAge(int age)
        {
            if (account != null)
            {
                account.SetAge(age);
            }
        }

        public void ChangeGameServer(string gameServer)
        {
            if (this.account != null)
            {
	            // Empty server names get the same "NullOrEmpty" placeholder.
	            if (string.IsNullOrEmpty(gameServer))
	            {
		            gameServer = "NullOrEmpty";
	            }
	            this.account.SetGameServer(gameServer);
            }
        }
        
        /// <summary>
        /// 获取OAID
        /// </summary>
        /// <returns></returns>
        public string GetOAID()
        {
            return TalkingDataGA.GetOAID();
        }

        /// <summary>
        /// 关闭Session检测
        /// </summary>
        public void BackgroundSessionEnabled()
        {
            // Calls the same SDK method that Start calls.
            TalkingDataGA.BackgroundSessionEnabled();
        }

        /// <summary>
        /// 玩家充值请求
        /// </summary>
        public void OnChargeRequest(string orderId, string iapId, double currencyAmount, double virtualCurrencyAmount, string paymentType)
        {
            // The currency type is always sent as "CNY", whatever the payment.
            TDGAVirtualCurrency.OnChargeRequest(orderId, iapId, currencyAmount, "CNY", virtualCurrencyAmount, paymentType);
        }

        /// <summary>
        /// 玩家充值成功
        /// </summary>
        public void OnChargeSuccess(string orderId)
        {
            TDGAVirtualCurrency.OnChargeSuccess(orderId);
        }

        /// <summary>
        /// 玩家获得虚拟币
        /// </summary>
        public void OnReward(double virtualCurrencyAmount, string reason)
        {
            TDGAVirtualCurrency.OnReward(virtualCurrencyAmount, reason);
        }
        
        /// <summary>
        /// 道具购买
        /// </summary>
        /// <param name="item"></param>
        /// <param name="itemNumber"></param>
        /// <param name="priceInVirtualCurrency"></param>
        public void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
        {
            TDGAItem.OnPurchase(item, itemNumber, priceInVirtualCurrency);
        }


        /// <summary>
        /// 道具使用
        /// </summary>
        /// <param name="item"></param>
        /// <param name="itemNumber"></param>
        public void OnUse(string item, int itemNumber)
        {
            TDGAItem.OnUse(item, itemNumber);
        }

        /// <summary>
        /// 自定义事件，可为任务，分享等
        /// </summary>
        /// <param name="actionId"></param>
        public void OnCustomEvent(string actionId, Dictionary<string, object> parameters)
        {
            // Every custom event in this class ends here; the dictionary is passed to the SDK as
            // given.
            TalkingDataGA.OnEvent(actionId, parameters);
        }

        /// <summary>
        /// 加载脚本
        /// </summary>
        public void LoadLuaSuccess()
        {
	        // A fixed event name with the three common fields: mac, uuid and version.
	        OnCustomEvent("load_lua_success", new Dictionary<string, object>
	        {
		        {"mac", UserInfo.MachineNumber},
		        {"uuid", UserInfo.UUID},
		        {"version", Singleton<VersionManager>.Instance.ShowVersion}
	        });
        }
        
        /// <summary>
        /// 自定义事件，可为任务，分享等
        /// </summary>
        /// <param name="actionId"></param>
        public void OnCommonCustomEvent(string actionId)
        {
	        // The caller chooses the event name; the payload is always the three common fields.
	        OnCustomEvent(actionId, new Dictionary<string, object>
	        {
		        {"mac", UserInfo.MachineNumber},
		        {"uuid", UserInfo.UUID},
		        {"version", Singleton<VersionManager>.Instance.ShowVersion}
	        });
        }
        
        /// <summary>
        /// 自定义事件，统一默认带有：3个字段
        /// </summary>
        /// <param name="actionId"></param>
        /// <param name="key1"></param>
        /// <param name="val1"></param>
        /// <param name="key2"></param>
        /// <param name="val2"></param>
        /// <param name="key3"></param>
        /// <param name="val3"></param>
        /// <param name="key4"></param>
        /// <param name="val4"></param>
        /// <param name="key5"></param>
        /// <param name="val5"></param>
        /// <param name="key6"></param>
        /// <param name="val6"></param>
        /// <param name="key7"></param>
        /// <param name="val7"></param>
        /// <param name="key8"></param>
        /// <param name="val8"></param>
        public void AddCustomEvent(string actionId, string key1, object val1, string key2, object val2, string key3, object val3, 
	        string key4, object val4, string key5, object val5, string key6, object val6, string key7, object val7, string key8, object val8)
        {
	        // Starts with mac, uuid and version, then adds each pair whose key is non-empty and
	        // whose value is non-null. The indexer overwrites, so a later pair with the same key
	        // wins, and a key such as "mac" replaces the default. For example, key1 "level" with
	        // val1 5 and key2 "" with val2 "x" yields four entries: mac, uuid, version and
	        // level=5.
	        Dictionary<string, object> dict;
	        
	        //都有这3个字段
	        dict = new Dictionary<string, object>()
	        {
		        {"mac", UserInfo.MachineNumber},
		        {"uuid", UserInfo.UUID},
		        {"version", Singleton<VersionManager>.Instance.ShowVersion},
	        };
	        
	        if (!string.IsNullOrEmpty(key1) && val1 != null)
	        {
		        dict[key1] = val1;
	        }
	        if (!string.IsNullOrEmpty(key2) && val2 != null)
	        {
		        dict[key2] = val2;
	        }
	        if (!string.IsNullOrEmpty(key3) && val3 != null)
	        {
		        dict[key3] = val3;
	        }
	        if (!string.IsNullOrEmpty(key4) && val4 != null)
	        {
		        dict[key4] = val4;
	        }
	        if (!string.IsNullOrEmpty(key5) && val5 != null)
	        {
		        dict[key5] = val5;
	        }
	        if (!string.IsNullOrEmpty(key6) && val6 != null)
	        {
		        dict[key6] = val6;
	        }
	        if (!string.IsNullOrEmpty(key7) && val7 != null)
	        {
		        dict[key7] = val7;
	        }
	        if (!string.IsNullOrEmpty(key8) && val8 != null)
	        {
		        dict[key8] = val8;
	        }
	        
	        OnCustomEvent(actionId, dict);
        }

        /// <summary>
        /// 按钮点击参数信息
        /// </summary>
        public void OnButtonEvent(string userId, string moudleId, string viewId, string buttonId, string des)
        {
	        // String interpolation turns null arguments into empty text here, while the separate
	        // keys keep the nulls themselves.
	        var param = $"UserID：{userId}，moudleId：{moudleId}，viewId：{viewId}，buttonId：{buttonId}，des：{des}";
	        
	        var paramDic = new Dictionary<string, object>
	        {
		        {"UserID", userId},
		        {"moudleId", moudleId},
		        {"viewId", viewId},
		        {"buttonId",  buttonId},
		        {"des", des},
		        {"params", param}
	        };
	        OnCustomEvent("Button_BuryingPoint", paramDic);
	        
        }
        
        /// <summary>
        /// 事件参数信息
        /// </summary>
        public void OnEvent(string userId, string moudleId, string viewId, string eventid, string fromViewId, string des)
        {
	        // Same layout as OnButtonEvent, with eventid and fromViewId in place of buttonId.
	        var param = $"UserID：{userId}，moudleId：{moudleId}，viewId：{viewId}，eventid：{eventid}，fromViewId：{fromViewId}，des：{des}";
	        
	        var paramDic = new Dictionary<string, object>
	        {
		        {"UserID", userId},
		        {"moudleId", moudleId},
		        {"viewId", viewId},
		        {"eventid", eventid},
		        {"fromViewId", fromViewId},
		        {"des", des},
		        {"params", param}
	        };
	        OnCustomEvent("Event_BuryingPoint", paramDic);
	        
        }
        
        /// <summary>
        /// 消息参数信息
        /// </summary>
        public void OnMsgEvent(string userId, string moudleId, string viewId, string msgId, bool success, string des)
        {
	        // The bool is stored as the string "True" or "False", both in the combined text and
	        // under "success".
	        var param = $"UserID：{userId}，moudleId：{moudleId}，viewId：{viewId}，msgId：{msgId}，success：{success.ToString()}，des：{des}";
	        
	        var paramDic = new Dictionary<string, object>
	        {
		        {"UserID", userId},
		        {"moudleId", moudleId},
		        {"viewId", viewId},
		        {"msgId", msgId},
		        {"success",  success.ToString()},
		        {"des", des},
		        {"params", param}
	        };
	        OnCustomEvent("Msg_BuryingPoint", paramDic);
	        
        }

        public void OnDestroy()
        {
	        // Ends the game analytics session that Start began.
	        TalkingDataGA.OnEnd();
	        Log.Info($"TalkingDataManager|onDestroy");
        }
	}
}
