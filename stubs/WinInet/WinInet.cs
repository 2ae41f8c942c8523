// Stand-in for wininet.dll's InternetGetConnectedState (Windows API, absent under Mono): connected when a network interface other than loopback is up.
using System.Linq;
using System.Net.NetworkInformation;

namespace DalnoLin.UploadingManager
{
    internal static class WinInet
    {
        /// <summary>
        /// True when an interface other than loopback or a tunnel is up; dwFlag gets
        /// INTERNET_CONNECTION_MODEM (0x1) for a dial-up link, INTERNET_CONNECTION_LAN (0x2) otherwise, 0 when offline.
        /// </summary>
        public static bool InternetGetConnectedState(ref int dwFlag, int dwReserved)
        {
            NetworkInterface up = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up
                && n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.NetworkInterfaceType != NetworkInterfaceType.Tunnel);
            dwFlag = up == null ? 0 : (up.NetworkInterfaceType == NetworkInterfaceType.Ppp ? 0x1 : 0x2);
            return up != null;
        }
    }
}
