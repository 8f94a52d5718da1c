/*
 * HTTP request outcomes: Success is 0, failures run 100 to 600 in steps of 100, and None is 1000.
 */
using System;

namespace ETModel
{
    /// <summary>
    /// 网络请求的返回状态
    /// </summary>
    public enum EM_HttpResult
    {
        Success = 0,
        RequestNull = 100,
        UrlIsNull = 200,
        ResponseNull = 300,
        ResponseStreamNull = 400,
        Exception = 500,
        ParseRespException = 600,
        None = 1000,
    }
}
