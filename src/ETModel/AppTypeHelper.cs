/*
 * Lists the Manager, Realm and Gate app types, and compares AppType values by whether their bits
 * overlap.
 */
using System.Collections.Generic;

namespace ETModel
{
    /// <summary>
    /// 转发服务器相关的AppType
    /// </summary>
    public static class AppTypeHelper
    {
        public static List<AppType> GetServerTypes()
        { 
            return new List<AppType> { AppType.Manager, AppType.Realm, AppType.Gate };
        }

        public static bool Is(this AppType a, AppType b)
        {
            // True when the two values share any set bit, so a value with several bits set matches
            // each of them.
            if ((a & b) != 0)
                return true;
            return false;
        }
    }
}
