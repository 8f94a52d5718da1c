/*
 * HTTP download outcomes coded 400002 to 400011, with Success at 400010 rather than zero.
 */
using System;
using UnityEngine;

namespace ETModel
{
    // 兼容老的ErrorCode 错误，服务器下发的错误id 要大于40万
    public enum HttpDownloadResult
    {
        NoNetwork = 400002,
        NotStartHttp = 400003,
        TimeOut = 400004,
        Exception = 400005,
        MD5Fail = 400006,
        WebNotFound = 400007,
        ConnectionTimeOut = 400008,
        WebException = 400009,
        Success = 400010,
        DeCompressFail = 400011,
    }
}
