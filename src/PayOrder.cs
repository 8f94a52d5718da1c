/*
 * Defines the order payloads for each payment channel, each exposing its PayType through the
 * payinfo property of IOrderInfo. ToString renders the fields as a single line for logging. The
 * productid and OrderId fields of iOSOrder match the keys HelperMallIOS.Buy reads from its order
 * JSON.
 */
using ETModel;
using Newtonsoft.Json;
using System;

public class WeChatOrder : IOrderInfo
{
	public string appid;
	public string noncestr;
	public string partnerid;
	public string prepayid;
	public string sign;
	public string timestamp;

	public PayType payinfo { get; set; }

	public override string ToString()
	{
		return
			$"Appid: {this.appid}, Noncestr: {this.noncestr}, Partnerid: {this.partnerid}, Prepayid: {this.prepayid}, Sign: {this.sign}, Timestamp: {this.timestamp}, payinfo: {this.payinfo}";
	}
}

public class AlipayOrder : IOrderInfo
{
	public string orderstr;

	public PayType payinfo { get; set; }

	public override string ToString()
	{
		return
			$"Orderstr: {this.orderstr}, payinfo: {this.payinfo}";
	}
}

public class iOSOrder : IOrderInfo
{
	public string productid;
	public string OrderId;

	public PayType payinfo { get; set; }

	public override string ToString()
	{
		return
			$"Productid: {this.productid}, payinfo: {this.payinfo},OrderId : {this.OrderId}";
	}
}

/// <summary>
/// Common base for the Android store channels; it holds only payinfo, and the subclasses add their
/// own fields.
/// </summary>
public class ThirdOrder : IOrderInfo
{
	public PayType payinfo { get; set; }
}

public class OppoOrder : ThirdOrder
{
	public string transNo;
	public string productName;
	public string productDes;
	/// <summary>
	/// Price is an int here, but a string in VivoOrder and HuaweiOrder.
	/// </summary>
	public int price;
	public string attach;

	/// <summary>
	/// Computed on each read rather than stored: any environment other than Online yields the
	/// sandbox callback URL.
	/// </summary>
	public  string callbackUrl
	{
		get
		{
			if (VersionManager.VersionSetter.Environment != EM_Environment.Online)
				return ChannelSortUtil.WebOppoPayCBSandboxUrl;
			else
				return ChannelSortUtil.WebOppoPayCBUrl;
		}
	}


	/// <summary>
	/// Leaves out transNo, and reading callbackUrl here consults the current environment.
	/// </summary>
	public override string ToString()
	{
		return
			$"productName: {productName}, payinfo: {payinfo},productDesc : {productDes},price:{price},attach:{attach},callbackUrl:{callbackUrl}";
	}
}

public class VivoOrder : ThirdOrder
{
	public string transNo;
	public string productName;
	public string productDes;
	public string price;
	public string openId;
	public string sign;
	/// <summary>
	/// An int payType kept alongside the inherited payinfo; ToString below prints neither of them.
	/// </summary>
	public int payType;
	public override string ToString()
	{
		return
			$"TransNo: {transNo}, ProductName: {productName}, ProductDes: {productDes}, Price: {price}, openId: {openId}, Sign: {sign}";
	}
}

public class HuaweiOrder : ThirdOrder
{
	public string price;
	public string sign;
	public string transNo;
	public string productId;
	public string productName;
	public string productDes;

	public override string ToString()
	{
		return
			$"price: {price}, payinfo: {payinfo},sign : {sign},transNo : {transNo},productName:{productName},productDes:{productDes}";
	}
}

public class XiaomiOrder : ThirdOrder
{
	public string productId;
	public string transNo;
	public int count;

	public override string ToString()
	{
		return
			$"productId: {productId}, payinfo: {payinfo},transNo : {transNo},count:{count}";
	}
}
