using System.Security.Cryptography;
using ETModel.Serialize;
using DG.Tweening;

namespace ETModel
{
    /// 环境Key
    public enum EnvKey
    {
        /// <summary>
        /// The environment key for a channel error.
        /// </summary>
        ChannelError,
    }

    public static class KcpProtocalType
    {
        /// <summary>
        /// The comments give the direction of each control byte between channel and service.
        /// </summary>
        public const byte SYN = 1;    // NetChannel -> NetService
        public const byte ACK = 2;    // NetService -> NetChannel
        public const byte FIN = 3;    // NetChannel -> NetService
        /// <summary>
        /// MSG marks data carried over TCP in KCP framing.
        /// </summary>
        public const byte MSG = 4;   // TCP -> KCP
    }
}
