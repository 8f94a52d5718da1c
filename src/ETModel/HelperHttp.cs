/*
 * Sends blocking HTTP POST and GET requests through HttpWebRequest and reports each outcome twice:
 * as an EM_HttpResult out value and as the returned string. On success that string holds the
 * response body; on most failures it holds a numeric code as text. Both request methods follow the
 * same path: check the argument, set up the request, read the response synchronously, or log and
 * return a code from a WebException handler. They therefore run on the calling thread until the
 * response arrives or a timeout elapses. The file also declares download description structs and a
 * download result struct that turns its outcome into display text through HelperConfig lookups.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.Networking;

namespace ETModel
{
    /// <summary>
    /// http连接帮助类
    /// </summary>
    public class HelperHttp : Eldeto.Singleton<HelperHttp>
    {
        /// <summary>
        /// 具体向服务器发生post请求的函数
        /// </summary>
        /// <param name="ServiceUrl">服务器的url，要具体到函数的名字</param>
        /// <param name="jsonArgs">函数的参数</param>
        /// <returns>服务器返回的数据</returns>
        public string HttpPostService(string serviceUrl, string jsonArgs, out EM_HttpResult result, int timeOut = 10000, int readWriteTimeOut = 10000, EM_HttpPostHead head = EM_HttpPostHead.Json)
        {
            // result starts as None and each return path below overwrites it; callers must read it
            // together with the returned string, since an empty string alone can mean a missing
            // URL, a null request or a null response.
            result = EM_HttpResult.None;

            // A null or empty URL returns before any request object is built.
            if (string.IsNullOrEmpty(serviceUrl))
            {
                result = EM_HttpResult.UrlIsNull;
                return string.Empty;
            }
            string result_status = "";
            // Only WebException is caught; other exceptions reach the caller, such as a malformed
            // URL rejected by WebRequest.Create or ArgumentNullException from GetBytes when
            // jsonArgs is null.
            try
            {
                // The cast gives null for schemes that do not create an HttpWebRequest, such as
                // file URLs, and that case is reported as RequestNull.
                HttpWebRequest Request = WebRequest.Create(serviceUrl) as HttpWebRequest;
                if (Request == null)
                {
                    result = EM_HttpResult.RequestNull;
                    return string.Empty;
                }

                Request.Method = "POST";
                // Only the Content-Type header differs between the two head modes; the body is
                // sent exactly as jsonArgs in both, so in form mode the caller must pass already
                // url-encoded key=value text.
                if (head == EM_HttpPostHead.Json)
                {
                    Request.ContentType = "application/json";
                    Request.Accept = "application/json";
                }
                else
                {
                    Request.ContentType = "application/x-www-form-urlencoded";
                    Request.Accept = "application/json";
                }

                // Both values are milliseconds: Timeout bounds GetRequestStream and GetResponse,
                // ReadWriteTimeout bounds each stream read or write, so with the defaults a
                // stalled server is abandoned after 10 s.
                Request.Timeout = timeOut;
                Request.ReadWriteTimeout = readWriteTimeOut;
                // Closes the connection after this request instead of returning it to the
                // connection pool.
                Request.KeepAlive = false;
                // ContentLength must be the byte count, not the character count: a 3-character
                // Chinese string becomes 9 UTF-8 bytes.
                byte[] data = Encoding.UTF8.GetBytes(jsonArgs);
                Request.ContentLength = data.Length;


                // The body must be written and the request stream ended before GetResponse is
                // called; leaving this using block ends it.
                using (Stream postStrem = Request.GetRequestStream())
                {
                    postStrem.Write(data, 0, data.Length);//写入参数
                    postStrem.Flush();//清空缓冲区
                    postStrem.Close();
                }
                // GetResponse throws WebException for error statuses such as 404 or 500, so this
                // block only sees successful replies and those statuses are handled in the catch.
                using (HttpWebResponse response = Request.GetResponse() as HttpWebResponse)
                {
                    if (response == null)
                    {
                        result = EM_HttpResult.ResponseNull;
                        return string.Empty;
                    }
                    // The numeric status is stored first so that, if there is no body stream, the
                    // caller still receives text such as "200" instead of an empty string.
                    result_status = ((int)response.StatusCode).ToString();
                    Stream s = response.GetResponseStream();
                    if (s == null)
                    {
                        result = EM_HttpResult.ResponseStreamNull;
                        return result_status;
                    }
                    StreamReader Reader = new StreamReader(s, Encoding.UTF8);
                    // On success the status text is replaced by the whole body, so the returned
                    // string no longer holds the status code.
                    result_status = Reader.ReadToEnd();//返回数据
                    Reader.Close();
                    response.Close();
                }
                // Reached only after the body has been read in full and the using block has
                // disposed the response.
                result = EM_HttpResult.Success;
                return result_status;//返回处理结果json
            }
            catch (WebException ex)
            {
                result = EM_HttpResult.Exception;
                HttpWebResponse response = ex.Response as HttpWebResponse;
                // Starts from the transport-level WebExceptionStatus as an integer, which is all
                // that is returned when no reply arrived, for example on a timeout.
                result_status = ((int)ex.Status).ToString();
                // When the server did answer, its HTTP status wins: a 404 reply ends with
                // result_status "404" and result Exception, after the error body has been read
                // into the log message.
                if (response != null)
                {
                    //此处可能抛出流操作异常
                    StreamReader responseStream = new StreamReader(response.GetResponseStream(), Encoding.UTF8);//得到返回结果
                    Log.Exp(string.Format("HTTPPostService Fail:Status = {0}, message = {1}", ex.Status, responseStream.ReadToEnd()), ex);
                    result_status = ((int)response.StatusCode).ToString();
                }
                else
                {
                    Log.Exp(string.Format("HTTPPostService Fail:Status = {0}, message = {1}", ex.Status, ex.Message), ex);
                }
                // A code and a body are both plain strings, so callers can tell them apart only by
                // result being Exception.
                return result_status;//返回一个错误码
            }
        }


        /// <summary>
        /// Same return convention as HttpPostService, with fixed 20 s timeouts. jsonArgs, when not
        /// empty, is appended to the URL as its query string.
        /// </summary>
        public string HttpGetService(string serviceUrl, string jsonArgs, out EM_HttpResult result)
        {
            // Follows the same result and return-string rules as HttpPostService; only the way the
            // request is built differs.
            result = EM_HttpResult.None;
            if (string.IsNullOrEmpty(serviceUrl))
            {
                result = EM_HttpResult.UrlIsNull;
                return string.Empty;
            }
            string result_status = "";
            // With a serviceUrl already holding "?id=1" and jsonArgs "name=a", the separator is
            // "&", giving "...?id=1&name=a"; without a "?" it becomes "...?name=a". jsonArgs is
            // appended unchanged, so it must already be url-encoded.
            try
            {
                // A GET carries no body, so the arguments go in the query string.
                HttpWebRequest Request = WebRequest.Create(string.IsNullOrEmpty(jsonArgs) ? serviceUrl : serviceUrl + (serviceUrl.Contains("?") ? "&" : "?") + jsonArgs) as HttpWebRequest;
                if (Request == null)
                {
                    result = EM_HttpResult.RequestNull;
                    return string.Empty;
                }

                Request.Method = "GET";
                // No body is sent, so this only sets the header.
                Request.ContentType = "application/x-www-form-urlencoded";
                Request.Accept = "application/json";
                // Fixed at 20000 ms for both the response wait and stream reads, since this method
                // takes no timeout parameters.
                Request.Timeout = 20000;
                Request.ReadWriteTimeout = 20000;
                Request.KeepAlive = false;
                using (HttpWebResponse response = Request.GetResponse() as HttpWebResponse)
                {
                    if (response == null)
                    {
                        result = EM_HttpResult.ResponseNull;
                        return string.Empty;
                    }
                    result_status = ((int)response.StatusCode).ToString();
                    Stream s = response.GetResponseStream();
                    if (s == null)
                    {
                        result = EM_HttpResult.ResponseStreamNull;
                        return result_status;
                    }
                    StreamReader Reader = new StreamReader(s, Encoding.UTF8);
                    result_status = Reader.ReadToEnd();//返回数据
                    Reader.Close();
                    response.Close();
                }
                result = EM_HttpResult.Success;
                return result_status;//返回处理结果json

            }
            catch (WebException ex)
            {
                result = EM_HttpResult.Exception;
                HttpWebResponse response = ex.Response as HttpWebResponse;
                result_status = ((int)ex.Status).ToString();
                if (response != null)
                {
                    //此处可能抛出流操作异常
                    StreamReader responseStream = new StreamReader(response.GetResponseStream(), Encoding.UTF8);//得到返回结果
                    Log.Exp(string.Format("HTTPGetService Fail:Status = {0}, message = {1}", ex.Status, responseStream.ReadToEnd()), ex);
                    // As in the POST handler, an HTTP reply replaces the transport status with its
                    // own code.
                    result_status = ((int)response.StatusCode).ToString();
                }
                else
                {
                    Log.Exp(string.Format("HTTPGetService Fail:Status = {0}, message = {1}", ex.Status, ex.Message), ex);
                }
                return result_status;//返回一个错误码
            }
        }

        /// <summary>
        /// 文件下载信息
        /// </summary>
        public struct HttpDownloadInfo
        {
            /// <summary>
            /// 是否清理全部的备份文件
            /// </summary>
            public bool ClearAllSubFiles;

            /// <summary>
            /// 下载文件要保存在本地的路径以及文件名
            /// </summary>
            public string DownloadPathFullName;

            /// <summary>
            /// 下载文件要保存在本地的路径
            /// </summary>
            public string DownloadPathDirectory;

            /// <summary>
            /// 下载文件大小
            /// </summary>
            public long Size;

            /// <summary>
            /// 下载文件的URL
            /// </summary>
            public string Url;

            /// <summary>
            /// 返回输出信息
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // Formats all five fields for logging; null strings print as empty.
                return string.Format("ClearAllSubFiles: {0}, DownloadPathFullName: {1}, DownloadPathDirectory: {2}, Size: {3}, Url: {4}", ClearAllSubFiles, DownloadPathFullName, DownloadPathDirectory, Size, Url);
            }
        }
    }

    /// <summary>
    /// 文件下载信息
    /// </summary>
    public struct HttpDownloadInfo
    {
        /// <summary>
        /// 是否清理全部的备份文件
        /// </summary>
        public bool ClearAllSubFiles;

        /// <summary>
        /// 下载文件要保存在本地的路径以及文件名
        /// </summary>
        public string DownloadPathFullName;

        /// <summary>
        /// 下载文件要保存在本地的路径
        /// </summary>
        public string DownloadPathDirectory;

        /// <summary>
        /// 下载文件大小
        /// </summary>
        public long Size;

        /// <summary>
        /// 下载文件的URL
        /// </summary>
        public string Url;

        /// <summary>
        /// 返回输出信息
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Same text as the struct nested in HelperHttp; the two are separate types, so a value
            // of one cannot be assigned to the other.
            return string.Format("ClearAllSubFiles: {0}, DownloadPathFullName: {1}, DownloadPathDirectory: {2}, Size: {3}, Url: {4}", ClearAllSubFiles, DownloadPathFullName, DownloadPathDirectory, Size, Url);
        }
    }

    /// <summary>
    /// Outcome of one download: Result picks the case, while StatusCode, ErrCode and Response
    /// supply the numbers placed into the message built by Info.
    /// </summary>
    public struct HttpDownloadResultInfo
    {
        /// <summary>
        /// web请求返回值
        /// </summary>
        public WebRequestResponse Response;

        /// <summary>
        /// 下载结果
        /// </summary>
        public HttpDownloadResult Result;

        /// <summary>
        /// 服务器返回码
        /// </summary>
        public int StatusCode;

        /// <summary>
        /// 出现错误时错误码不唯一的情况
        /// </summary>
        public int ErrCode;

        /// <summary>
        /// 总文件数量，用于判断下载是否完成
        /// </summary>
        public long TotalSize;

        /// <summary>
        /// Maps Result to text looked up in HelperConfig by key; any Result not listed in the
        /// switch yields an empty string.
        /// </summary>
        public string Info
        {
            get
            {
                string r = "";
                switch (Result)
                {
                    case HttpDownloadResult.NotStartHttp:
                        r = HelperConfig.Get("hotfix_http_notstart");
                        break;
                    case HttpDownloadResult.TimeOut:
                        r = HelperConfig.Get("hotfix_http_download_timeout");
                        break;
                    case HttpDownloadResult.ConnectionTimeOut:
                        r = HelperConfig.Get("hotfix_http_timeout");
                        break;
                    case HttpDownloadResult.Exception:
                        // ErrCode is passed as a formatting argument to the looked-up text.
                        r = HelperConfig.Get("hotfix_http_exp", ErrCode);
                        break;
                    case HttpDownloadResult.MD5Fail:
                        r = HelperConfig.Get("hotfix_http_md5fail");
                        break;
                    case HttpDownloadResult.WebNotFound:
                        r = HelperConfig.Get("hotfix_http_notfound", StatusCode);
                        break;
                    case HttpDownloadResult.WebException:
                        // StatusCode is preferred, but when it is 0, Response.code is shown
                        // instead: StatusCode 0 with Response.code 503 shows 503.
                        r = HelperConfig.Get("hotfix_http_webexp", StatusCode == 0 ? Response.code : StatusCode, ErrCode, Response.extendCode);
                        break;
                    case HttpDownloadResult.NoNetwork:
                        r = HelperConfig.Get("hotfix_http_nonetwork");
                        break;
                    case HttpDownloadResult.DeCompressFail:
                        r = HelperConfig.Get("hotfix_http_decompressfail");
                        break;
                }
                return r;
            }
        }

        /// <summary>
        /// 输出调试信息
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Reads Info, so each call performs a HelperConfig lookup.
            return string.Format("Result: {0}, StatusCode: {1}, Info: {2}", Result, StatusCode, Info);
        }
    }
}
