/*
 * Draws random numbers from the shared thread-safe Random and hands out increasing IDs that start
 * just above the UTC tick count taken when the type initialises.
 */
using System;
using System.Threading;

namespace Eldeto.Util
{
    public static class UtilRandom
    {
        private static long id = DateTime.UtcNow.Ticks;

        public static ulong RandUInt64()
        {
            // The upper bound of NextInt64 is exclusive, so long.MaxValue, which is ulong.MaxValue
            // / 2 after the cast, never comes back.
            return (ulong)Random.Shared.NextInt64(long.MinValue, long.MaxValue);
        }

        public static long RandInt64()
        {
            return Random.Shared.NextInt64(long.MinValue, long.MaxValue);
        }

        /// <summary>
        /// [min, max) 之间的随机数
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)Random.Shared.NextDouble() * (max - min);
        }

        public static float Range01()
        {
            return (float)Random.Shared.NextDouble();
        }

        /// <summary>
        /// 进程内唯一的递增ID
        /// </summary>
        public static long GenID()
        {
            return Interlocked.Increment(ref id);
        }
    }
}
