/*
 * Proxy settings as plain properties; by default UseProxy and AccountVrfy are false, Port is 0 and
 * Ip is empty.
 */
namespace GarneVex.CommonTools
{
    public class ProxyConfigInfo
    {
        public int Port { get; set; } = 0;

        public string UserName { get; set; }

        public string Password { get; set; }

        public bool UseProxy { get; set; } = false;

        public string Ip { get; set; } = "";

        public bool AccountVrfy { get; set; } = false;
    }
}
