/*
 * Combinable bit flags that select statistics groups; All sets all eight bits of the byte.
 */
using System;

namespace BestHTTP.Statistics
{
    [Flags]
    public enum StatisticsQueryFlags : byte
    {
        Connections = 0x01,
        Cache = 0x02,
        Cookies = 0x04,
        All = 0xFF,
    }
}
