/*
 * Creates WChannel instances and tracks them by channel Id. ConnectChannel(string) builds a
 * WebSocket for the address, registers the channel and starts opening it. CreateChannel does the
 * same without opening, so the caller must call Connect later. Remove drops the entry and disposes
 * the channel.
 */
using System;
using System.Collections.Generic;
using System.Net;
using BestHTTP.WebSocket;

namespace ETModel
{
	public class WService : AService
	{
		private readonly Dictionary<long, WChannel> channels = new Dictionary<long, WChannel>();

		public WService(IEnumerable<string> prefixs, Action<AChannel> acceptCallback)
		{
            this.AcceptCallback += acceptCallback;
		}

		public WService()
		{

		}

		/// <summary>
		/// Returns null for an unknown id, because TryGetValue leaves the out value at its default.
		/// </summary>
		public override AChannel GetChannel(long id)
		{
			WChannel channel;
			this.channels.TryGetValue(id, out channel);
			return channel;
		}

		public override AChannel ConnectChannel(IPEndPoint ipEndPoint)
		{
            throw new NotImplementedException();
        }
		public override AChannel ConnectChannel(string ip, int port)
		{
            throw new NotImplementedException();
        }

        public override AChannel ConnectChannel(string address)
        {
            WebSocket webSocket = new WebSocket(new Uri(address));
            WChannel c = new WChannel(webSocket, this);
            // The indexer overwrites any entry with the same Id instead of throwing.
            this.channels[c.Id] = c;
            // The channel is registered before Connect, so GetChannel can find it while open,
            // close or error events arrive.
            c.Connect(address);
            return c;
        }

        public override AChannel CreateChannel(string address)
        {
            WebSocket webSocket = new WebSocket(new Uri(address));
            WChannel c = new WChannel(webSocket, this);
            this.channels[c.Id] = c;
            return c;
        }

        /// <summary>
        /// An unknown id is ignored. The entry is removed before Dispose, so a disposed channel is
        /// no longer returned by GetChannel.
        /// </summary>
        public override void Remove(long id)
		{
			WChannel channel;
			if (!this.channels.TryGetValue(id, out channel))
			{
				return;
			}
			this.channels.Remove(id);
			channel.Dispose();
		}

		public override void Update()
        {
        }
    }
}
