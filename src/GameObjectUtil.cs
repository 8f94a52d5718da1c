/*
 * Static helpers for a UI layer: a depth-first child search by name on Transform, lookups of VIP
 * name colors from HelperConfig keys, and format checks for a real name and for an 18- or 15-digit
 * ID number. The ID check dispatches on length to one of two private validators. Both validators
 * run the same numeric, region-code and birth-date steps, and only the 18-digit path adds a
 * weighted checksum. Every method is static and reads only its arguments and HelperConfig.
 */
using System;
using UnityEngine;
using ETModel;

public static class GameObjectUtil
{
    public delegate void OnButtonClick();

    /// <summary>
    /// Extension entry point. A null or empty name returns null before any traversal; otherwise the
    /// search starts at tr itself.
    /// </summary>
    public static Transform Search(this Transform tr, string name)
    {
        if (string.IsNullOrEmpty(name))
            return null;

        return SearchChild(tr, name);
    }

    public static Transform SearchChild(Transform tr, string name)
    {
        // Checks tr itself first, then Transform.Find on direct children (which also accepts a
        // slash-separated path), then recurses depth-first into each child. The first match in
        // that order wins, and null means no match anywhere below.
        if (tr.name == name)
            return tr;

        var tr2 = tr.Find(name);
        if (tr2 != null)
            return tr2;

        foreach (Transform t in tr)
        {
            tr2 = SearchChild(t, name);
            if (tr2 != null)
                return tr2;
        }
        return null;
    }

    public static string GetNickNameColorByVipLevel(int vipLevel)
    {
        string _colortext = "";
        // Levels share keys in pairs (1–2, 3–4, 5–6), while 0 and 7 have their own keys. Any other
        // level, including negatives or values above 7, returns the empty string.
        switch (vipLevel)
        {
            case 0:
                _colortext = HelperConfig.Get("vip_color_0");
                break;
            case 1:
            case 2:
                _colortext = HelperConfig.Get("vip_color_1_2");
                break;
            case 3:
            case 4:
                _colortext =HelperConfig.Get("vip_color_3_4");
                break;
            case 5:
            case 6:
                _colortext = HelperConfig.Get("vip_color_5_6");
                break;
            case 7:
                _colortext = HelperConfig.Get("vip_color_7");
                break;
            default:
                break;
        }
        return _colortext;
    }
    /// <summary>
    /// 若vip等级到达Beautiful_Vip_Level后，则取得独特的渐变色
    /// </summary>
    /// <param name="upColor">上颜色</param>
    /// <param name="downColor">下颜色</param>
    /// <param name="outLineColor">描边颜色</param>
    public static void GetBeautifulColor(out string upColor, out string downColor, out string outLineColor)
    {
        upColor = HelperConfig.Get("vip_color_beautiful_up");
        downColor = HelperConfig.Get("vip_color_beautiful_down");
        outLineColor = HelperConfig.Get("vip_color_beautiful_outline");
    }

    #region 实名认证
    /// <summary>
    /// 是否为中文
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static bool CheckRealName(string text)
    {
        // Requires at least two characters. The regex accepts the string only when every character
        // lies in U+4E00–U+9FA5, so "张三" passes while "张a" or a single character fails. A null
        // text throws on the Length read.
        if (text.Length > 1)
        {
            var IsMatch = true;
            for (int i = 0; i < text.Length; i++)
            {
                var m = System.Text.RegularExpressions.Regex.IsMatch(text.ToString(), @"^[\u4E00-\u9FA5]{0,}$");
                if (!m)
                {
                    IsMatch = false;
                    break;
                }
            }
            return IsMatch;
        }
        return false;
    }
    /// <summary>
    /// 是否为身份证
    /// </summary>
    /// <param name="idNumber"></param>
    /// <returns></returns>
    public static bool CheckIDCard(string idNumber)
    {
        // Dispatches only on length, and any other length, including empty, is rejected. A null
        // idNumber throws on the Length read.
        if (idNumber.Length == 18)
        {
            return CheckIDCard18(idNumber);
        }
        else if (idNumber.Length == 15)
        {
            return CheckIDCard15(idNumber);
        }
        else
        {
            return false;
        }
    }

    private static bool CheckIDCard18(string idNumber)
    {
        long n = 0;
        // The first 17 characters must parse as a long of at least 10^16, which means 17 digits
        // with a nonzero first digit. The second parse, with x or X mapped to 0, allows only a
        // digit or one of those letters in the last position.
        if (long.TryParse(idNumber.Remove(17), out n) == false
            || n < Math.Pow(10, 16) || long.TryParse(idNumber.Replace('x', '0').Replace('X', '0'), out n) == false)
        {
            return false;//数字验证
        }
        string address = "11x22x35x44x53x12x23x36x45x54x13x31x37x46x61x14x32x41x50x62x15x33x42x51x63x21x34x43x52x64x65x71x81x82x91";
        // The first two digits must occur in the fixed x-separated code list; the separators keep
        // a pair from matching across two codes.
        if (address.IndexOf(idNumber.Remove(2)) == -1)
        {
            return false;//省份验证
        }
        // Characters 6–13 become a date string, e.g. "19900307" becomes "1990-03-07", which
        // DateTime.TryParse must accept.
        string birth = idNumber.Substring(6, 8).Insert(6, "-").Insert(4, "-");
        DateTime time = new DateTime();
        if (DateTime.TryParse(birth, out time) == false)
        {
            return false;//生日验证
        }
        string[] arrVarifyCode = "1,0,x,9,8,7,6,5,4,3,2".Split(',');
        string[] Wi = "7,9,10,5,8,4,2,1,6,3,7,9,10,5,8,4,2".Split(',');
        char[] Ai = idNumber.Remove(17).ToCharArray();
        int sum = 0;
        // Each of the first 17 digits is multiplied by its weight in Wi and the products are
        // summed. The sum mod 11 indexes arrVarifyCode, so a remainder of 2 demands a final "x"
        // (compared in lower case) and a remainder of 0 demands "1".
        for (int i = 0; i < 17; i++)
        {
            sum += int.Parse(Wi[i]) * int.Parse(Ai[i].ToString());
        }
        int y = -1;
        Math.DivRem(sum, 11, out y);
        if (arrVarifyCode[y] != idNumber.Substring(17, 1).ToLower())
        {
            return false;//校验码验证
        }
        return true;//符合GB11643-1999标准
    }
    private static bool CheckIDCard15(string idNumber)
    {
        long n = 0;
        // The whole string must parse as a long of at least 10^14, so all 15 characters are digits
        // and the first is nonzero.
        if (long.TryParse(idNumber, out n) == false || n < Math.Pow(10, 14))
        {
            return false;//数字验证
        }
        string address = "11x22x35x44x53x12x23x36x45x54x13x31x37x46x61x14x32x41x50x62x15x33x42x51x63x21x34x43x52x64x65x71x81x82x91";
        if (address.IndexOf(idNumber.Remove(2)) == -1)
        {
            return false;//省份验证
        }
        // Characters 6–11 hold a two-digit year, e.g. "900307" becomes "90-03-07" for
        // DateTime.TryParse. There is no checksum step for this length.
        string birth = idNumber.Substring(6, 6).Insert(4, "-").Insert(2, "-");
        DateTime time = new DateTime();
        if (DateTime.TryParse(birth, out time) == false)
        {
            return false;//生日验证
        }
        return true;//符合15位身份证标准
    }
    #endregion


}
