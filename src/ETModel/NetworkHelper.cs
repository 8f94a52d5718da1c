/*
 * Turns a host and port, given apart or as one "host:port" string, into an IPEndPoint, resolving
 * names through DNS.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

namespace ETModel
{
    //网络连接操作工具类
    public static class NetworkHelper
    {
        //host:IP:端口有可能是域名+端口
        public static IPEndPoint ToIPEndPoint(string host, int port)
        {
            // Only the first resolved address is used.
            IPAddress[] ipAddresses = Dns.GetHostAddresses(host);
            Log.Debug(string.Format("{0}:{1}==>{2}:{3}", host, port, ipAddresses[0], port));
            return new IPEndPoint(ipAddresses[0], port);
        }

        public static IPEndPoint ToIPEndPoint(string address)
        {
            Log.Debug(address);
            // Splitting at the last colon: "localhost:8080" gives host "localhost" and port 8080.
            int index = address.LastIndexOf(':');
            string host = address.Substring(0, index);
            string p = address.Substring(index + 1);
            int port = int.Parse(p);
            return ToIPEndPoint(host, port);
        }
    }
}
