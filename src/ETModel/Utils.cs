/*
 * Gathers standalone helpers: message keys built from attribute ids, compact coin-count
 * formatting, MD5 hex digests, NUL trimming, and two public-IP lookups. Each lookup starts from
 * the local IPv4 address and downloads JSON from a remote service. When the reply parses, it
 * overwrites the IP, address and city code. When the request or parsing fails, it logs the error
 * and returns the local address with the default address text.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Eldeto.Util;

using Newtonsoft.Json;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Net;

namespace ETModel
{
public static class Utils
{
    public static string id2str(byte idMain, byte idSub, byte jsonIdMain =0, byte jsonIdSub =0)
    {
        // Main and sub ids are written as two-digit uppercase hex and the JSON ids in decimal:
        // idMain 1 and idSub 42 give "msg_0x01_0x2A_0_0".
        string str = string.Format("msg_0x{0:X2}_0x{1:X2}_{2}_{3}", idMain, idSub, jsonIdMain, jsonIdSub);
        return str;
    }
    public static string id2str<T>()
    {
        var Attributes = typeof(T).GetCustomAttributes(typeof(MessageAttribute), false);
        // A type without MessageAttribute falls back to its full type name, so the key still
        // differs per type.
        if (Attributes.Length == 0)
            return typeof(T).ToString();
        MessageAttribute attr = Attributes[0] as MessageAttribute;
        if(attr == null)
            return typeof(T).ToString();
        return id2str(attr.IdMain, attr.IdSub);
    }
    public static string jsonId2str<T>()
{
        var Attributes = typeof(T).GetCustomAttributes(typeof(JsonMessageAttribute), false);
        if (Attributes.Length == 0)
            return typeof(T).ToString();
        JsonMessageAttribute attr = Attributes[0] as JsonMessageAttribute;
        if (attr == null)
            return typeof(T).ToString();
        // All four ids are used, so JSON messages that share IdMain and IdSub still get distinct
        // keys through their JSON ids.
        return id2str(attr.IdMain, attr.IdSub, attr.idMainJson, attr.idSubJson);
    }

    public static void OpenURL(string url)
    {
        Application.OpenURL(url);
    }

    /// <summary>
    /// 用于将金币数量转化为需要的字符串
    /// </summary>
    public static string NumToString(long num)
    {
        // Values below 10000 print as they are. The middle branch divides by 10000 and keeps two
        // decimals by truncation: 123456 becomes 1234 hundreds, then 12.34, giving "12.34万".
        if (num < 10000)
        {
            return num.ToString();
        }
        else if (num < 100000000)
        {
            string str = ((int)(num / 100f) / 100f).ToString();
            if (str.Length > 6)
            {
                // Caps the numeric part at six characters before the suffix is appended.
                str = str.Substring(0, 6);
            }
            return str + "万";
        }
        else
        {
            // Values from 100000000 up are divided by 100000000, keeping two decimals by
            // truncation: 250000000 gives 250, then 2.5, shown as "2.5亿".
            return ((int)(num / 1000000f) / 100f) + "亿";
        }
    }

    /// <summary>
    /// MD5加密
    /// </summary>
    public static string MD5Encrypt(string strText)
    {
        byte[] result = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(strText));
        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < result.Length; i++)
            builder.Append(result[i].ToString("x").PadLeft(2, '0'));
        return builder.ToString();
    }
    public static string RemoveCharsUnused(string text)
    {
        // Cuts the string at its first NUL, so "abc" followed by NUL characters becomes "abc";
        // text without a NUL is returned unchanged.
        int last = text.IndexOf('\0');
        if (last < 0)
        {
            return text;
        }
        return text.Remove(last);
    }

    private class PublicIpInfo
    {
        /// <summary>
        /// JsonProperty maps the reply's cip, cname and cid keys onto these fields.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "cip")]
        public string ip;
        [Newtonsoft.Json.JsonProperty(PropertyName = "cname")]
        public string address;
        [Newtonsoft.Json.JsonProperty(PropertyName = "cid")]
        public string cityCode;
        public override string ToString()
        {
			return "ip:" + ip + ",cityCode:" + cityCode+",address:"+ address;
		}
	}

	/// <summary>
	/// 搜狐
	/// </summary>
	public static string GetPublicIpInfo(out string address,out string cityCode)
    {
        // The local IPv4 address is the result whenever the request or parsing fails.
        string ip = IPManager.GetIP(ADDRESSFAM.IPv4);

		address = "未知";
		cityCode = "";
        using (WebClientPro wc = new WebClientPro(3000))
        {
            try
            {
                wc.Credentials = CredentialCache.DefaultCredentials;
                byte[] returnData = wc.DownloadData("http://pv.sohu.com/cityjson?ie=utf-8");
                string content = Encoding.UTF8.GetString(returnData);
                wc.Dispose();
                ETModel.Log.Info(content);

                // Only the text from the first '{' to the first '}' is parsed, so anything wrapped
                // around the JSON object is ignored. A reply without braces makes Substring throw,
                // which ends in the catch block.
                int begin = content.IndexOf('{');
                int end = content.IndexOf('}');
                PublicIpInfo info = HelperJson.ToObject<PublicIpInfo>(content.Substring(begin, end - begin + 1));
                if (null == info || string.IsNullOrEmpty(info.ip))
                {
                    //匹配ip地址 正则
                    Match m = Regex.Match(content, @"\d{2,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}");
                    // When the JSON has no ip, the first dotted number in the raw reply replaces
                    // the local address; its first group must have two or three digits. address
                    // and cityCode keep their defaults in this case.
                    if(!string.IsNullOrEmpty(m.Value))
                        ip = m.Value;
                    return ip;
                }
                ETModel.Log.Info(info.ToString());
                ip = info.ip;

				address = info.address;
				cityCode = info.cityCode;
			}
            catch (Exception e)
            {
				// Network and parse errors are logged and swallowed, and ip keeps whatever value
				// it had when the exception was thrown.
				ETModel.Log.Exp("GetPublicIpInfo exp:", e);
			}
        }
        return ip;
    }

	private class PublicIpInfoPCOnline
	{
		public string ip;		/** IP地址 **/
		public string pro;		/** IP地址--省会(直辖市，参考：http://whois.pconline.com.cn/db/zone.jsp) **/
		public string proCode;	/** IP地址--省会代码 **/
		public string city;		/** IP地址--城市 **/
		public string cityCode; /** IP地址--城市代码 **/
		public string region;	/** IP地址--区 **/
		public string regionCode;/** IP地址--区代码 **/
		public string addr;		/** IP地址--附加字段 **/
		public string regionNames;/** IP地址--备选字段 **/	
		public string err;		/** IP地址错误码 **/
	}

	/// <summary>
	/// 太平洋电脑网
	/// </summary>
	public static string GetPublicIpInfoPCOnline(out string address,out string cityCode)
	{
		string ip = IPManager.GetIP(ADDRESSFAM.IPv4);

		address = "未知";
		cityCode = "";
		using (WebClientPro wc = new WebClientPro(3000))
		{
			try
			{
				wc.Credentials = CredentialCache.DefaultCredentials;
				byte[] returnData = wc.DownloadData("http://whois.pconline.com.cn/ipJson.jsp?json=true");
				// This reply is decoded from GBK bytes rather than UTF-8.
				var content = Eldeto.Util.UtilByte.GBKBytesToUtf8String(returnData);
				wc.Dispose();
				ETModel.Log.Info(content);

				var info = HelperJson.ToObject<PublicIpInfoPCOnline>(content);
				if (null == info)
				{
					return ip;
				}
				// An empty ip in the reply keeps the local address, but address and cityCode are
				// copied even when they are empty or null.
				if (!string.IsNullOrEmpty(info.ip))
				{
					ip = info.ip;
				}
				address = info.addr;
				cityCode = info.cityCode;
			}
			catch (Exception e)
			{
				ETModel.Log.Exp("GetPublicIpInfoPCOnline exp:", e);
			}
		}
		return ip;
	}
}
}
