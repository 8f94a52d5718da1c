// Stands in for BestHTTP's HTTPResponse: status, reason, headers and body of a finished request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace BestHTTP
{
    public class HTTPResponse
    {
        public HTTPRequest baseRequest { get; }
        public int StatusCode { get; internal set; }
        public string Message { get; internal set; }
        public bool IsFromCache { get; }
        public byte[] Data { get; internal set; }
        public string DataAsText => this.Data == null ? null : Encoding.UTF8.GetString(this.Data);
        public bool IsSuccess => (this.StatusCode >= 200 && this.StatusCode < 300) || this.StatusCode == 304;

        private readonly Dictionary<string, List<string>> headers = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The stream and isStreamed arguments are ignored here, unlike BestHTTP, which keeps the
        /// stream to read the response from; values arrive only through the internal setters and
        /// AddHeader.
        /// </summary>
        public HTTPResponse(HTTPRequest request, Stream stream, bool isStreamed, bool isFromCache)
        {
            this.baseRequest = request;
            this.IsFromCache = isFromCache;
        }

        internal void AddHeader(string name, IEnumerable<string> values)
        {
            if (!this.headers.TryGetValue(name, out List<string> list))
            {
                this.headers[name] = list = new List<string>();
            }
            list.AddRange(values);
        }

        public bool HasHeader(string name)
        {
            return this.headers.ContainsKey(name);
        }

        /// <summary>
        /// True when a value of the header, or one item of a comma-separated value, equals value
        /// (case-insensitive).
        /// </summary>
        public bool HasHeaderWithValue(string name, string value)
        {
            if (!this.headers.TryGetValue(name, out List<string> list))
            {
                return false;
            }
            foreach (string v in list)
            {
                foreach (string item in v.Split(','))
                {
                    if (string.Equals(item.Trim(), value, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
