/*
 * Forwards analytics events from Lua and C# to static methods of an Android Java helper class.
 * GetJC creates the AndroidJavaClass lazily on Android, caches it, and returns null on every other
 * platform. Each event method calls through GetJC()?., so off Android every call silently does
 * nothing. Each method passes its arguments unchanged and in order to a Java static method of the
 * matching lower-camel name, so the Java side must declare matching parameter lists.
 */
using LuaInterface;
using Sunyou;
using UnityEngine;

namespace ETModel
{
    /// <summary>
    /// TopBuzz统计数据管理类
    /// 说明: 
    ///     1.仅支安卓设备进行数据上报
    /// </summary>
    [Brivolio.LuaCallCS]
    public class TopBuzzDataManager : Singleton<TopBuzzDataManager>
    {
        /// 安卓Java核心类
        private static AndroidJavaClass javaClass;

        /// <summary>
        /// Hidden from Lua by NoToLua, so Lua reaches the Java helper only through the event
        /// methods below.
        /// </summary>
        [NoToLua]
        public static AndroidJavaClass GetJC()
        {
            // The platform check comes before the cache, so editor and non-Android builds never
            // construct a Java class.
            if (Application.platform != RuntimePlatform.Android)
            {
                return null;
            }

            // The handle is held in a static field, so it is created once per process and shared
            // across the singleton.
            if (javaClass != null)
            {
                return javaClass;
            }

            javaClass = new AndroidJavaClass("com.solravan.utility.TopBuzzDataHelper");
            return javaClass;
        }

        /// <summary>
        ///     注册事件
        /// </summary>
        /// <param name="registerType">注册类型</param>
        /// <param name="success">是否注册成功</param>
        public void OnEventRegister(string registerType, bool success)
        {
            // The null-conditional call turns this into a no-op off Android, and no result or
            // status comes back to the caller in any case.
            GetJC()?.CallStatic("onEventRegister", registerType, success);
        }

        /// <summary>
        ///     记录购买事件
        /// </summary>
        /// <param name="contentType">内容类型</param>
        /// <param name="contentName">内容名称</param>
        /// <param name="contentId">内容id</param>
        /// <param name="contentNumber">内容数量</param>
        /// <param name="paymentChannel">支付渠道</param>
        /// <param name="isSuccess">是否成功</param>
        /// <param name="currencyAmount">消费金额</param>
        public void OnEventPurchase(string contentType, string contentName, string contentId, int contentNumber,
            string paymentChannel, bool isSuccess, int currencyAmount)
        {
            // Boxed int and bool arguments reach Java as primitive int and boolean, so the Java
            // method must take exactly these seven parameters in this order and with these types.
            GetJC()?.CallStatic("onEventPurchase", contentType, contentName, contentId, contentNumber, paymentChannel,
                isSuccess, currencyAmount);
        }

        /// <summary>
        ///     记录交易事件
        /// </summary>
        public void OnEventCheckOut(string contentType, string contentName, string contentId, int contentNumber, bool isVirtualCurrency,string virtualCurrency, string currency,
            bool isSuccess, int currencyAmount)
        {
            // Passes nine arguments: the bool isVirtualCurrency comes before the two currency
            // strings. Reordering them here without changing the Java side would make the
            // signature lookup fail to match.
            GetJC()?.CallStatic("onEventCheckOut", contentType, contentName, contentId, contentNumber, isVirtualCurrency,virtualCurrency,currency,
                isSuccess, currencyAmount);
        }

        /// <summary>
        ///     创建角色事件
        /// </summary>
        /// <param name="gameRoleId">角色id</param>
        public void OnEventCreateGameRole(string gameRoleId)
        {
            GetJC()?.CallStatic("onEventCreateGameRole", gameRoleId);
        }

        /// <summary>
        ///     登录
        /// </summary>
        /// <param name="method">登录方式</param>
        /// <param name="isSuccess">是否成功</param>
        public void OnEventLogin(string method, bool isSuccess)
        {
            GetJC()?.CallStatic("onEventLogin", method, isSuccess);
        }

        /// <summary>
        ///     更新关卡
        /// </summary>
        /// <param name="level">关卡等级</param>
        public void OnEventUpdateLevel(int level)
        {
            GetJC()?.CallStatic("onEventUpdateLevel", level);
        }

        /// <summary>
        ///     记录任务
        /// </summary>
        /// <param name="questId">任务Id</param>
        /// <param name="questType">任务类型</param>
        /// <param name="questName">任务名称</param>
        /// <param name="questNo">任务编号</param>
        /// <param name="isSuccess">是否成功</param>
        /// <param name="description">任务描述</param>
        public void OnEventQuest(string questId, string questType, string questName, int questNo, bool isSuccess,
            string description = "")
        {
            // description defaults to an empty string, so the Java side receives a string unless a
            // caller passes null explicitly.
            GetJC()?.CallStatic("onEventQuest", questId, questType, questName, questNo, isSuccess, description);
        }

        /// <summary>
        ///     查看内容
        /// </summary>
        public void OnEventViewContent(string contentType, string contentName, string contentId)
        {
            GetJC()?.CallStatic("onEventViewContent", contentType, contentName, contentId);
        }

        /// <summary>
        ///     设置uuid
        /// </summary>
        public void SetUserUniqueID(string id)
        {
            GetJC()?.CallStatic("setUserUniqueID", id);
        }

        /// <summary>
        /// 统计自定义事件
        /// </summary>
        /// <param name="eventId">事件ID</param>
        /// <param name="jsonStr">json字符串 (注意该对象中key value 值 不支持null 及 对象,数组等数据结构)</param>
        public void onCustomEvent(string eventId, string jsonStr)
        {
            // The JSON text is passed through unparsed, and nothing on this side checks its
            // format.
            GetJC()?.CallStatic("onCustomEvent", eventId, jsonStr);
        }
    }
}
