// Part of the stand-in for the game's servers: the hall WebSocket. An upgrade on /hall or /game is
// accepted; every text frame received is recorded (Received, closes in Closes) and answered:
//   {"cmd":"push","count":N}                 -> N text frames {"seq":1} .. {"seq":N}
//   {"cmd":"close","code":C,"reason":"R"}    -> the server closes with code C and reason R
//   anything else                            -> {"echo":<the frame text as a string>}
// A test in the same process can also Push text to every open socket or CloseAll.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace StubServer
{
    public static class HallSocket
    {
        /// <summary>Text frames received, in order.</summary>
        public static readonly List<string> Received = new List<string>();

        /// <summary>Close frames received from clients, as "code reason".</summary>
        public static readonly List<string> Closes = new List<string>();

        static readonly List<WebSocket> open = new List<WebSocket>();

        /// <summary>Takes over a WebSocket upgrade request (answers the handshake on stream and keeps it) and returns true.</summary>
        public static bool TryAccept(Request req, Stream stream)
        {
            string key = req.Header("Sec-WebSocket-Key");
            if (key == null || !"websocket".Equals(req.Header("Upgrade"), StringComparison.OrdinalIgnoreCase)
                || !(req.Path.StartsWith("/hall") || req.Path.StartsWith("/game")))
            {
                return false;
            }
            string accept = Convert.ToBase64String(SHA1.HashData(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Flush();
            WebSocket ws = WebSocket.CreateFromStream(stream, true, null, TimeSpan.FromSeconds(30));
            lock (open) open.Add(ws);
            Console.WriteLine("hall: open " + req.Path);
            _ = Task.Run(() => Serve(ws, stream));
            return true;
        }

        public static void Push(string text)
        {
            foreach (WebSocket ws in Open())
            {
                Send(ws, text).Wait();
            }
        }

        public static void CloseAll(ushort code, string reason)
        {
            foreach (WebSocket ws in Open())
            {
                ws.CloseOutputAsync((WebSocketCloseStatus)code, reason, CancellationToken.None).Wait();
            }
        }

        static WebSocket[] Open()
        {
            lock (open) return open.ToArray();
        }

        static Task Send(WebSocket ws, string text)
        {
            return ws.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(text)), WebSocketMessageType.Text, true, CancellationToken.None);
        }

        static async Task Serve(WebSocket ws, Stream stream)
        {
            var buffer = new byte[8192];
            var message = new MemoryStream();
            try
            {
                while (true)
                {
                    WebSocketReceiveResult r = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                    if (r.MessageType == WebSocketMessageType.Close)
                    {
                        string close = $"{(int?)ws.CloseStatus} {ws.CloseStatusDescription}";
                        lock (Closes) Closes.Add(close);
                        Console.WriteLine("hall: client closed " + close);
                        if (ws.State == WebSocketState.CloseReceived)
                        {
                            await ws.CloseOutputAsync(ws.CloseStatus ?? WebSocketCloseStatus.NormalClosure, ws.CloseStatusDescription, CancellationToken.None);
                        }
                        break;
                    }
                    message.Write(buffer, 0, r.Count);
                    if (!r.EndOfMessage || r.MessageType != WebSocketMessageType.Text)
                    {
                        continue;
                    }
                    string text = Encoding.UTF8.GetString(message.ToArray());
                    message.SetLength(0);
                    lock (Received) Received.Add(text);
                    Console.WriteLine("hall: received " + text);
                    await Answer(ws, text);
                }
            }
            catch (Exception e) when (e is WebSocketException || e is IOException || e is ObjectDisposedException)
            {
            }
            finally
            {
                lock (open) open.Remove(ws);
                stream.Dispose();
            }
        }

        static async Task Answer(WebSocket ws, string text)
        {
            string cmd = null;
            JsonElement root = default;
            try
            {
                root = JsonDocument.Parse(text).RootElement;
                if (root.ValueKind == JsonValueKind.Object && root.TryGetProperty("cmd", out JsonElement c))
                {
                    cmd = c.GetString();
                }
            }
            catch (JsonException)
            {
            }
            if (cmd == "push")
            {
                int count = root.GetProperty("count").GetInt32();
                for (int i = 1; i <= count; i++)
                {
                    await Send(ws, "{\"seq\":" + i + "}");
                }
                return;
            }
            if (cmd == "close")
            {
                await ws.CloseOutputAsync((WebSocketCloseStatus)root.GetProperty("code").GetInt32(), root.GetProperty("reason").GetString(), CancellationToken.None);
                return;
            }
            await Send(ws, "{\"echo\":" + JsonSerializer.Serialize(text) + "}");
        }
    }
}
