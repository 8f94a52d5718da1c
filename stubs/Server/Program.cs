// Stand-in for the game's servers (hot-update downloads, settings request, IP lookup, hall WebSocket),
// listening on 127.0.0.1 only. Clients reach it through http_proxy=http://127.0.0.1:PORT, so it answers
// absolute-form requests ("GET http://downloads.example/... HTTP/1.1") as well as origin-form ones.
//
// Run: dotnet run --project stubs/Server -- [port=8765] [siteFolder=stubs/Server/site]
// In-process (tests): using var server = Server.Start(0, folder); then server.Port, server.Root.
//
// Hooks. Each request is parsed into a Request and offered, in this order, to:
//   HallSocket.TryAccept(Request req, Stream stream)   HallSocket.cs (net part): WebSocket upgrades,
//       e.g. on /hall. Returning true hands the connection over: the hook answers the handshake on
//       the stream (WebSocket.CreateFromStream(stream, isServer: true, ...)) and keeps it open.
//   PlatformSites.TryHandle(Request req, Response res) PlatformSites.cs (plat part): plain HTTP for
//       settings.example, config.example and the public-IP lookup hosts. Returning true sends res.
// and then to the download site (DownloadSite.cs), which serves the folder Server.Root.
// Both hooks are called on pool threads, one call per request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;

namespace StubServer
{
    public class Request
    {
        public string Method;
        /// <summary>Host without port, lowercase ("downloads.example", "127.0.0.1").</summary>
        public string Host;
        /// <summary>Path without the query, e.g. "/FullSpeedFlight/windows/test/100/Version.json".</summary>
        public string Path;
        public string Query = "";
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body = Array.Empty<byte>();
        public string BodyText => Encoding.UTF8.GetString(Body);
        public string Header(string name) => Headers.TryGetValue(name, out var v) ? v : null;
    }

    public class Response
    {
        public int Status = 404;
        public string ContentType = "text/plain";
        public byte[] Body = Array.Empty<byte>();
        public Dictionary<string, string> Headers = new Dictionary<string, string>();

        public Response Text(string text, string contentType = "text/plain; charset=utf-8", int status = 200)
        {
            return Bytes(Encoding.UTF8.GetBytes(text), contentType, status);
        }

        public Response Bytes(byte[] body, string contentType = "application/octet-stream", int status = 200)
        {
            Status = status;
            ContentType = contentType;
            Body = body;
            return this;
        }
    }

    public sealed class Server : IDisposable
    {
        readonly TcpListener listener;
        public int Port { get; }
        /// <summary>The folder the download site serves; a test may switch it between runs.</summary>
        public string Root { get; set; }
        /// <summary>Paths of the requests served, in order (absolute URL as requested).</summary>
        public readonly List<string> Log = new List<string>();

        public static string SiteFolder => System.IO.Path.Combine(Here(), "site");
        static string Here([CallerFilePath] string p = "") => System.IO.Path.GetDirectoryName(p);

        Server(int port, string root)
        {
            Root = root;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task.Run(AcceptLoop);
        }

        /// <summary>Starts listening on 127.0.0.1:port (0 picks a free port); Dispose stops it.</summary>
        public static Server Start(int port, string rootFolder) => new Server(port, rootFolder);

        public void Dispose() => listener.Stop();

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
            string root = args.Length > 1 ? args[1] : SiteFolder;
            using (var s = Start(port, root))
            {
                Console.WriteLine($"listening on 127.0.0.1:{s.Port}, serving {root}");
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }

        async Task AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Serve(client));
            }
        }

        void Serve(TcpClient client)
        {
            bool keep = false;
            try
            {
                var stream = client.GetStream();
                Request req;
                while ((req = ReadRequest(stream)) != null)
                {
                    lock (Log) Log.Add(req.Method + " " + req.Host + req.Path);
                    if (HallSocket.TryAccept(req, stream))
                    {
                        keep = true;
                        return;
                    }
                    var res = new Response();
                    if (!PlatformSites.TryHandle(req, res))
                    {
                        DownloadSite.Handle(this, req, res);
                    }
                    // A client that asked to close is told so in the answer: without it, a client that
                    // pools connections may send its next request on this one as it closes.
                    bool close = "close".Equals(req.Header("Connection"), StringComparison.OrdinalIgnoreCase);
                    if (close)
                    {
                        res.Headers["Connection"] = "close";
                    }
                    Write(stream, res, req.Method == "HEAD");
                    if (close)
                    {
                        break;
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException)
            {
            }
            finally
            {
                if (!keep)
                {
                    client.Dispose();
                }
            }
        }

        static string ReadLine(Stream s)
        {
            var sb = new StringBuilder();
            int b;
            while ((b = s.ReadByte()) >= 0)
            {
                if (b == '\n')
                {
                    return sb.ToString().TrimEnd('\r');
                }
                sb.Append((char)b);
            }
            return sb.Length > 0 ? sb.ToString() : null;
        }

        static Request ReadRequest(Stream s)
        {
            string line = ReadLine(s);
            if (string.IsNullOrEmpty(line))
            {
                return null;
            }
            string[] parts = line.Split(' ');
            var req = new Request { Method = parts[0].ToUpperInvariant() };
            string target = parts.Length > 1 ? parts[1] : "/";
            string h;
            while (!string.IsNullOrEmpty(h = ReadLine(s)))
            {
                int c = h.IndexOf(':');
                if (c > 0)
                {
                    req.Headers[h.Substring(0, c).Trim()] = h.Substring(c + 1).Trim();
                }
            }
            if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || target.StartsWith("ws://", StringComparison.OrdinalIgnoreCase))
            {
                var uri = new Uri(target);
                req.Host = uri.Host.ToLowerInvariant();
                target = uri.PathAndQuery;
            }
            else
            {
                req.Host = (req.Header("Host") ?? "127.0.0.1").Split(':')[0].ToLowerInvariant();
            }
            int q = target.IndexOf('?');
            req.Path = Uri.UnescapeDataString(q < 0 ? target : target.Substring(0, q));
            req.Query = q < 0 ? "" : target.Substring(q + 1);
            req.Body = ReadBody(s, req);
            return req;
        }

        static byte[] ReadBody(Stream s, Request req)
        {
            var ms = new MemoryStream();
            if (long.TryParse(req.Header("Content-Length"), out long len))
            {
                Copy(s, ms, len);
            }
            else if ("chunked".Equals(req.Header("Transfer-Encoding"), StringComparison.OrdinalIgnoreCase))
            {
                long n;
                while ((n = Convert.ToInt64(ReadLine(s).Split(';')[0].Trim(), 16)) > 0)
                {
                    Copy(s, ms, n);
                    ReadLine(s);
                }
                while (!string.IsNullOrEmpty(ReadLine(s)))
                {
                }
            }
            return ms.ToArray();
        }

        static void Copy(Stream s, Stream to, long n)
        {
            var buf = new byte[8192];
            while (n > 0)
            {
                int r = s.Read(buf, 0, (int)Math.Min(buf.Length, n));
                if (r <= 0)
                {
                    throw new IOException("connection closed");
                }
                to.Write(buf, 0, r);
                n -= r;
            }
        }

        static void Write(Stream s, Response res, bool head)
        {
            var sb = new StringBuilder();
            sb.Append("HTTP/1.1 ").Append(res.Status).Append(' ').Append(((HttpStatusCode)res.Status).ToString()).Append("\r\n");
            sb.Append("Content-Type: ").Append(res.ContentType).Append("\r\n");
            sb.Append("Content-Length: ").Append(res.Body.Length).Append("\r\n");
            foreach (var kv in res.Headers)
            {
                sb.Append(kv.Key).Append(": ").Append(kv.Value).Append("\r\n");
            }
            sb.Append("\r\n");
            byte[] header = Encoding.ASCII.GetBytes(sb.ToString());
            s.Write(header, 0, header.Length);
            if (!head)
            {
                s.Write(res.Body, 0, res.Body.Length);
            }
            s.Flush();
        }
    }
}
