// Stand-in for the TalkingData SDK (game analytics and ad tracking): records each call with its arguments
// in TalkingDataLog.Calls and writes it to the log; nothing is sent anywhere.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TalkingDataSDK
{
    public static class TalkingDataLog
    {
        public sealed class Call
        {
            public string Api;
            public object[] Args;

            public override string ToString()
            {
                return Api + JsonConvert.SerializeObject(Args);
            }
        }

        static readonly List<Call> calls = new List<Call>();

        public static Call[] Calls
        {
            get { lock (calls) return calls.ToArray(); }
        }

        public static void Clear()
        {
            lock (calls) calls.Clear();
        }

        internal static void Add(string api, params object[] args)
        {
            var call = new Call { Api = api, Args = args };
            lock (calls) calls.Add(call);
            UnityEngine.Debug.Log("[TalkingData] " + call);
        }
    }

    /// <summary>Account kinds in the order the callers document: {UN_DEFINE,ANONYMOUS,REGISTERED,SINAWEIBO,QQ,TENCENTWEIBO,ND91,WEIXIN}.</summary>
    public enum AccountType
    {
        UN_DEFINE,
        ANONYMOUS,
        REGISTERED,
        SINAWEIBO,
        QQ,
        TENCENTWEIBO,
        ND91,
        WEIXIN,
    }

    public static class TalkingDataGA
    {
        public static void BackgroundSessionEnabled() { TalkingDataLog.Add("TalkingDataGA.BackgroundSessionEnabled"); }
        public static void OnStart(string appId, string channelId) { TalkingDataLog.Add("TalkingDataGA.OnStart", appId, channelId); }
        public static void SetVerboseLogDisabled() { TalkingDataLog.Add("TalkingDataGA.SetVerboseLogDisabled"); }
        public static void OnEvent(string actionId, Dictionary<string, object> parameters) { TalkingDataLog.Add("TalkingDataGA.OnEvent", actionId, parameters); }
        public static void OnEnd() { TalkingDataLog.Add("TalkingDataGA.OnEnd"); }

        public static string GetOAID()
        {
            TalkingDataLog.Add("TalkingDataGA.GetOAID");
            // Returns an empty string in this stub on every device and platform, unlike the SDK,
            // which returns the device's OAID when it can read one.
            return "";
        }
    }

    public class TDGAAccount
    {
        readonly string accountId;

        TDGAAccount(string accountId)
        {
            this.accountId = accountId;
        }

        public static TDGAAccount SetAccount(string accountId)
        {
            TalkingDataLog.Add("TDGAAccount.SetAccount", accountId);
            return new TDGAAccount(accountId);
        }

        public void SetAccountType(AccountType type) { TalkingDataLog.Add("TDGAAccount.SetAccountType", accountId, type.ToString()); }
        public void SetAccountName(string accountName) { TalkingDataLog.Add("TDGAAccount.SetAccountName", accountId, accountName); }
        public void SetLevel(int level) { TalkingDataLog.Add("TDGAAccount.SetLevel", accountId, level); }
        public void SetGender(Gender gender) { TalkingDataLog.Add("TDGAAccount.SetGender", accountId, gender.ToString()); }
        public void SetAge(int age) { TalkingDataLog.Add("TDGAAccount.SetAge", accountId, age); }
        public void SetGameServer(string gameServer) { TalkingDataLog.Add("TDGAAccount.SetGameServer", accountId, gameServer); }
    }

    public static class TDGAVirtualCurrency
    {
        public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
        {
            TalkingDataLog.Add("TDGAVirtualCurrency.OnChargeRequest", orderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType);
        }

        public static void OnChargeSuccess(string orderId) { TalkingDataLog.Add("TDGAVirtualCurrency.OnChargeSuccess", orderId); }
        public static void OnReward(double virtualCurrencyAmount, string reason) { TalkingDataLog.Add("TDGAVirtualCurrency.OnReward", virtualCurrencyAmount, reason); }
    }

    public static class TDGAItem
    {
        public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency) { TalkingDataLog.Add("TDGAItem.OnPurchase", item, itemNumber, priceInVirtualCurrency); }
        public static void OnUse(string item, int itemNumber) { TalkingDataLog.Add("TDGAItem.OnUse", item, itemNumber); }
    }

    public static class TalkingDataAdTracking
    {
        public static void BackgroundSessionEnabled() { TalkingDataLog.Add("TalkingDataAdTracking.BackgroundSessionEnabled"); }
        public static void Init(string appId, string channelId, string custom) { TalkingDataLog.Add("TalkingDataAdTracking.Init", appId, channelId, custom); }
        public static void SetVerboseLogDisable() { TalkingDataLog.Add("TalkingDataAdTracking.SetVerboseLogDisable"); }
        public static void OnReceiveDeepLink(string link) { TalkingDataLog.Add("TalkingDataAdTracking.OnReceiveDeepLink", link); }
        public static void OnRegister(string account, string invitationCode) { TalkingDataLog.Add("TalkingDataAdTracking.OnRegister", account, invitationCode); }
        public static void OnLogin(string account) { TalkingDataLog.Add("TalkingDataAdTracking.OnLogin", account); }
        public static void OnCreateRole(string name) { TalkingDataLog.Add("TalkingDataAdTracking.OnCreateRole", name); }
        public static void OnLevelPass(string account, string levelId) { TalkingDataLog.Add("TalkingDataAdTracking.OnLevelPass", account, levelId); }
        public static void OnGuideFinished(string account, string content) { TalkingDataLog.Add("TalkingDataAdTracking.OnGuideFinished", account, content); }
        public static void OnPay(string account, string orderId, int amount, string currency, string payType) { TalkingDataLog.Add("TalkingDataAdTracking.OnPay", account, orderId, amount, currency, payType); }
        public static void OnCustEvent1() { TalkingDataLog.Add("TalkingDataAdTracking.OnCustEvent1"); }
        public static void OnCustEvent2() { TalkingDataLog.Add("TalkingDataAdTracking.OnCustEvent2"); }
        public static void OnCustEvent3() { TalkingDataLog.Add("TalkingDataAdTracking.OnCustEvent3"); }
        public static void OnCustEvent4() { TalkingDataLog.Add("TalkingDataAdTracking.OnCustEvent4"); }
        public static void OnCustEvent5() { TalkingDataLog.Add("TalkingDataAdTracking.OnCustEvent5"); }
        public static void OnCustEvent6() { TalkingDataLog.Add("TalkingDataAdTracking.OnCustEvent6"); }
        public static void OnCustEvent7() { TalkingDataLog.Add("TalkingDataAdTracking.OnCustEvent7"); }
        public static void OnCustEvent8() { TalkingDataLog.Add("TalkingDataAdTracking.OnCustEvent8"); }
        public static void OnCustEvent9() { TalkingDataLog.Add("TalkingDataAdTracking.OnCustEvent9"); }
        public static void OnCustEvent10() { TalkingDataLog.Add("TalkingDataAdTracking.OnCustEvent10"); }

        public static string GetOAID()
        {
            TalkingDataLog.Add("TalkingDataAdTracking.GetOAID");
            // As with TalkingDataGA.GetOAID, this stub always returns an empty string instead of
            // the device's OAID that the SDK reports when it can read one.
            return "";
        }
    }
}
