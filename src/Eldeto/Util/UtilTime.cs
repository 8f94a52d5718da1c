/*
 * Reads the current UTC clock as Unix time, in milliseconds or in seconds; Now returns the
 * millisecond form.
 */
using System;

namespace Eldeto.Util
{
    public static class UtilTime
    {
        /// <summary>
        /// 客户端时间，1970年以来的毫秒数(UTC)
        /// </summary>
        public static long ClientNow()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        public static long ClientNowSeconds()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        public static long Now()
        {
            return ClientNow();
        }
    }
}
