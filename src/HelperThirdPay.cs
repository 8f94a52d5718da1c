/*
 * Routes a third-party payment by pay type and platform to the native bridge. The given
 * GameObject's name and the method name ThirdPayCallBack are passed so the result can be delivered
 * back to that object. Buy forwards the order string, while Pay handles the YYB type and also
 * sends the goods icon as PNG bytes.
 */
using ETModel;
using Newtonsoft.Json;
using UnityEngine;

public static class HelperThirdPay
{
	private static readonly string TAG = "HelperThirdPay";
	/// <summary>
	/// 第三方支付
	/// </summary>
	public static void Buy(GameObject obj, int payType, string orderStr)
	{
	
		// Alipay and WeChat go to HelperPlatform on Android or HelperMallIOS on iPhone, and do
		// nothing without a log on other platforms. The store channels and Baidu are Android-only
		// and log an error elsewhere.
		switch ((PayType)payType)
		{
			case PayType.Alipay:
			case PayType.WeChat:
				if (Application.platform == RuntimePlatform.Android)
				{
					HelperPlatform.buy(payType, orderStr, obj.name, "ThirdPayCallBack");
				}
				else if (Application.platform == RuntimePlatform.IPhonePlayer)
				{
					HelperMallIOS.purchaseWithSDK(payType, orderStr, obj.name, "ThirdPayCallBack");
				}
				break;
			case PayType.Xiaomi:
			case PayType.Huawei:
			case PayType.Oppo:
			case PayType.Vivo:
				if (Application.platform == RuntimePlatform.Android)
				{
					HelperPlatform.buy(payType, orderStr, obj.name, "ThirdPayCallBack");
				}
				else
				{
					Log.Error(string.Format("third charge({0}) error:{1}", (PayType)payType, orderStr));
				}
				break;
			case PayType.Baidu:
				if (Application.platform == RuntimePlatform.Android)
				{
					HelperPlatform.buy(payType, orderStr, obj.name, "ThirdPayCallBack");
				}
				else
				{
					Log.Error(string.Format("third charge({0}) error:{1}", (PayType)payType, orderStr));
				}
				break;
			case PayType.Other:
			default:
				Log.Error(string.Format("third charge({0}) error:{1}", (PayType)payType, orderStr));
				break;
		}
	}

	/// <summary>
	/// 第三方支付
	/// </summary>
	public static void Pay(GameObject obj, int payType, string orderStr,Texture2D goodsIcon)
	{
		PayType _payType = (PayType) payType;
		// Only YYB on Android does anything; every other type or platform returns without logging.
		// The icon is encoded to PNG on each call.
		switch (_payType)
		{
			case PayType.YYB:
				if (Application.platform == RuntimePlatform.Android)
				{
					HelperPlatform.buy(orderStr, goodsIcon.EncodeToPNG(), obj.name, "ThirdPayCallBack");
				}
				break;
			default:
				break;
		}
	}
}
