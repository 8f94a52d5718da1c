/*
 * Gathers the shared HTTP client types: the request-method enum, the protocol contract, the
 * callbacks a request raises, and internal retry reasons. Requests carry these delegates and
 * invoke them at each stage: before headers go out, before a redirect, during download and upload
 * progress, and on finish.
 */
using System;
using System.Collections.Generic;

namespace BestHTTP
{
    /// <summary>
    /// Internal callback that hands back a ConnectionBase.
    /// </summary>
    internal delegate void HTTPConnectionRecycledDelegate(ConnectionBase conn);

    /// <summary>
    /// Byte-backed, so each method fits in one byte; Merge is the highest value, 6.
    /// </summary>
    public enum HTTPMethods : byte
    {
        Get = 0,
        Head = 1,
        Post = 2,
        Put = 3,
        Delete = 4,
        Patch = 5,
        Merge = 6,
    }

    public interface IProtocol
    {
        bool IsClosed { get; }
        void HandleEvents();
        void ClearMessageList();
    }

    public delegate void OnBeforeHeaderSendDelegate(HTTPRequest req);
    /// <summary>
    /// Returns bool, so the handler gets a yes/no answer on each redirect along with the target
    /// Uri.
    /// </summary>
    public delegate bool OnBeforeRedirectionDelegate(HTTPRequest originalRequest, HTTPResponse response, Uri redirectUri);
    /// <summary>
    /// Reports bytes so far and the expected total as long values, so bodies larger than int range
    /// still report.
    /// </summary>
    public delegate void OnDownloadProgressDelegate(HTTPRequest originalRequest, long downloaded, long downloadLength);
    public delegate void OnHeaderEnumerationDelegate(string header, List<string> values);
    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);
    public delegate void OnUploadProgressDelegate(HTTPRequest originalRequest, long uploaded, long uploadLength);

    /// <summary>
    /// Internal reason a request is sent again; None means no retry is pending.
    /// </summary>
    internal enum RetryCauses
    {
        None = 0,
        Reconnect = 1,
        Authenticate = 2,
        ProxyAuthenticate = 3,
    }

    public enum SupportedProtocols
    {
        Unknown = 0,
        HTTP = 1,
        WebSocket = 2,
        ServerSentEvents = 3,
    }
}
