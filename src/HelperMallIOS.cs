using System;
using ETModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// 苹果内购相关数据
/// </summary>
[Serializable]
public class AppleOrder
{
    /// <summary>
    /// 订单号
    /// </summary>
    public string orderId;
    /// <summary>
    /// 角色id
    /// </summary>
    public uint uid;
    /// <summary>
    /// 商品id
    /// </summary>
    public string productId;
    /// <summary>
    /// 购买金额
    /// </summary>
    public int price;
    /// <summary>
    /// 购买时的ip
    /// </summary>
    public string clientIp;
    /// <summary>
    /// 是否自动续费商品
    /// </summary>
    public bool isAutoChange;
    /// <summary>
    /// 是否沙盒环境
    /// </summary>
    public bool isSandboxEnv;
    /// <summary>
    /// 订单id
    /// </summary>
    public string transactionId;
    /// <summary>
    /// receipt
    /// </summary>
    public string receipt;
    /// <summary>
    /// 验证总共次数，包括发起请求与重试
    /// </summary>
    public int verifyTotalTimes;
}

/// <summary>
/// 苹果内购返回的数据
/// </summary>
[Serializable]
public class PaymentResult
{
    /// <summary>
    /// 错误码
    /// </summary>
    public uint error;
    /// <summary>
    /// 订单号
    /// </summary>
    public string orderId;
    /// <summary>
    /// 产品id
    /// </summary>
    public string productId;
    /// <summary>
    /// 苹果返回的订单id
    /// </summary>
    public string transactionId;
    /// <summary>
    /// 苹果返回的receipt
    /// </summary>
    public string receipt;
    /// <summary>
    /// 是否沙盒环境
    /// </summary>
    public bool isSandbox;
}

public class HelperMallIOS
{
    public static void init()
    {
    }

    public static void release()
    {
    }

    /// <summary>
    /// orderStr must be a JSON object with the keys "OrderId" and "productid". Key case matters.
    /// </summary>
    public static void Buy(string orderStr, string objName, string callbackName)
    {
        Log.Info("IosBuy: orderStr=" + orderStr);
        // The waiting dialog is raised before the order is parsed.
        DialogMgr.ShowWaiting(true);
        try
        {
            // The cast throws if the JSON is not an object, and the exception is only logged. A
            // missing key yields a null id.
            JObject jsonObj = (JObject)JsonConvert.DeserializeObject(orderStr);
            purchaseWithProductId((string)jsonObj["OrderId"], (string)jsonObj["productid"], objName, callbackName);
        }
        catch (Exception e)
        {
            Log.Exp("HelperMallIOS.buy exp:", e);
        }
    }

    /// <summary>
    /// 内购1.4相关流程
    /// </summary>
    public static void purchaseWithSDK(int payType, string orderJson,string objName, string callbackName)
    {
    }

    public static void purchaseWithProductId(string orderId, string productId, string objName, string callbackName)
    {
    }

    /// <summary>
    /// Always false in this build.
    /// </summary>
    public static bool isIAP()
    {
        return false;
    }

    public static void Callback(string msg)
    {
    }
}
