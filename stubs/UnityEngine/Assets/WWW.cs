// Part of the stand-in for the Unity engine: WWW, a GET over UnityWebRequest, and its URL helper.
using System;

namespace UnityEngine
{
    public partial class WWW : IDisposable
    {
        readonly Networking.UnityWebRequest request;

        public WWW(string url)
        {
            request = Networking.UnityWebRequest.Get(url);
            request.SendWebRequest();
        }

        public string url { get { return request.url; } }
        public bool isDone { get { return request.isDone; } }
        /// <summary>null while loading or on success, as Unity gives it.</summary>
        public string error { get { return request.isDone && !string.IsNullOrEmpty(request.error) ? request.error : null; } }
        public void Dispose() { request.Dispose(); }

        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s.Replace('+', ' ')); }
    }
}
