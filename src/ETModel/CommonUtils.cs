/*
 * Stateless helpers callable from Lua. They give the current Unix time in milliseconds or seconds,
 * turn a day count into a DateTime, convert text between UTF-8 and the platform default encoding,
 * and map an 11-character phone number to a mobile operator using regular expressions. The
 * converted text travels as lowercase hex: UTF2Ansi returns hex produced by Byte2String, and
 * Ansi2UTF expects hex that String2Byte can parse.
 */
using System;
using System.Text;
using UnityEngine;
using Brivolio;
using EldetoGame;
using Eldeto.Util;
using Newtonsoft.Json.Linq;

namespace ETModel
{
    /// <summary>
    /// 通用工具类，仅提供静态常量或者静态函数（方便在lua層調用）
    /// 与业务逻辑无关
    /// </summary>
    [LuaCallCS]
    public static class CommonUtils
    {
        /// <summary>
        /// 毫秒时间，自1970年1月1日至今
        /// C#中long类型数据可以直接与lua中的number数据类型转换
        /// </summary>
        public static long msNow
        {
            get
            {
                var start = new System.DateTime(1970, 1, 1);
                var diff = DateTime.Now.ToUniversalTime() - start;
                // Subtracting the epoch from the UTC time gives the elapsed span. Adding 0.5
                // before the cast rounds to the nearest millisecond, so 1234.6 ms becomes 1235.
                return (long)(diff.TotalMilliseconds + 0.5);
            }
        }

        /// <summary>
        /// 时间戳，精确到秒
        /// </summary>
        public static long NowSeconds
        {
            get
            {
                // Integer division rounds down, so 1999 ms reads as 1 second.
                return msNow / 1000;
            }
        }

        /// <summary>
        /// 与msNow常亮功能相同，但返回值为字符串格式
        /// </summary>
        public static string msNowString
        {
            get { return msNow.ToString(); }
        }

        /// <summary>
        /// cpp 时间转 本地时间
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static DateTime ConvertLongToDateTimeForCPP(double time)
        {
            System.DateTime origin = System.DateTime.SpecifyKind(System.DateTime.Parse("1900/1/1"), DateTimeKind.Utc).AddHours(-8);
            // The input counts days, fractions included, from a fixed origin moved back eight
            // hours. An input of 2 returns the origin itself, and 3.5 returns the origin plus one
            // and a half days. The result carries DateTimeKind.Utc.
            return origin.AddDays(time - 2);
        }

        /// <summary>
        /// UTF8转化为ANSI
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string UTF2Ansi(string input)
        {
            byte[] source = Encoding.UTF8.GetBytes(input.ToCharArray());
            // The UTF-8 bytes are re-encoded into the platform default encoding, and the result is
            // returned as hex, not as text.
            return Byte2String(Encoding.Convert(Encoding.UTF8, Encoding.Default, source));
        }

        /// <summary>
        /// ANSI转化为UTF8
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string Ansi2UTF(string input)
        {
            return Encoding.Default.GetString(String2Byte(input));
        }

        public static byte[] String2Byte(string input)
        {
            // Each two hex digits make one byte, so "4a0f" gives {74, 15}. An odd-length input
            // throws from Substring at the last single digit, and non-hex characters throw
            // FormatException.
            byte[] bytes = new byte[input.Length / 2];
            for (int i = 0, j = 0; i < input.Length; i += 2, j++)
            {
                bytes[j] = Convert.ToByte(Convert.ToInt32(input.Substring(i, 2), 16));
            }
            return bytes;
        }

        public static string Byte2String(byte[] input)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < input.Length; i++)
            {
                // x2 pads each byte to two lowercase digits, so 10 becomes "0a" and the output is
                // always twice as long as the input.
                builder.AppendFormat("{0:x2}", input[i]);
            }
            return builder.ToString();
        }

        /// <summary>
        /// 根据手机号码判断
        /// </summary>
        /// <param name="mobile"></param>
        /// <returns></returns>
        public static EM_MobileOperator GetMobileOperator(string mobile)
        {
            // Anything that is not exactly 11 characters returns Unknow before any pattern runs.
            if (string.IsNullOrEmpty(mobile) || mobile.Length != 11)
                return EM_MobileOperator.Unknow;
            string cm = "^134[0-8]\\d{7}$|^(?:13[5-9]|147|15[0-27-9]|178|1703|1705|1706|18[2-478])\\d{7,8}$"; //中国移动：China Mobile
            string cu = "^(?:13[0-2]|145|15[56]|176|1704|1707|1708|1709|171|18[56])\\d{7,8}$"; //中国联通：China Unicom
            string ct = "^(?:133|153|1700|1701|1702|177|173|18[019])\\d{7,8}$";//中国电信：China Telcom
            // Patterns are tried in the order ChinaMobile, ChinaUnion, ChinaTelcon, and the first
            // match wins. For example, 139 followed by eight digits matches the first pattern
            // through 13[5-9] and \d{8}.
            if (new System.Text.RegularExpressions.Regex(cm).IsMatch(mobile))
                return EM_MobileOperator.ChinaMobile;
            if (new System.Text.RegularExpressions.Regex(cu).IsMatch(mobile))
                return EM_MobileOperator.ChinaUnion;
            if (new System.Text.RegularExpressions.Regex(ct).IsMatch(mobile))
                return EM_MobileOperator.ChinaTelcon;
            return EM_MobileOperator.Unknow;

        }

    }
}
