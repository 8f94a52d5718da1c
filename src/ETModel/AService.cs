/*
 * Base for a network service that owns channels: subclasses create, connect, look up and remove
 * AChannel instances by id and run their own Update. OnAccept passes each accepted channel to the
 * AcceptCallback subscribers.
 */
using System;
using System.Net;

namespace ETModel
{
    public abstract class AService: Component
    {
        private System.Action<AChannel> acceptCallback;
        public event System.Action<AChannel> AcceptCallback
        {
            add
            {
                this.acceptCallback += value;
            }
            remove
            {
                this.acceptCallback -= value;
            }
        }

        protected void OnAccept(AChannel channel)
        {
            this.acceptCallback.Invoke(channel);
        }

        public abstract AChannel GetChannel(long id);

        public abstract AChannel ConnectChannel(IPEndPoint ipEndPoint);
        public abstract AChannel ConnectChannel(string ip, int port);
        public abstract AChannel ConnectChannel(string address);
        public abstract AChannel CreateChannel(string address);

        public abstract void Remove(long channelId);
        
        public abstract void Update();
    }

}
