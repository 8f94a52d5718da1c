using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace ETModel
{
    /// <summary>
    /// 本机IP地址
    /// </summary>
    public static class IPManager
    {
        /// <summary>
        /// The first address of the given family on a network interface that is up, skipping
        /// loopback; "" when there is none.
        /// </summary>
        public static string GetIP(ADDRESSFAM addFam)
        {
            var family = addFam == ADDRESSFAM.IPv6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork;
            foreach (NetworkInterface item in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (item.OperationalStatus != OperationalStatus.Up || item.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                {
                    continue;
                }
                foreach (UnicastIPAddressInformation ip in item.GetIPProperties().UnicastAddresses)
                {
                    if (ip.Address.AddressFamily == family)
                    {
                        return ip.Address.ToString();
                    }
                }
            }
            return "";
        }
    }
}
