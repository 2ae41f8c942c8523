namespace GarneVex.DataCenter.Class.Api.Model
{
    /// <summary>
    /// 数据中心连接配置: LinkType 0 addresses the server as http://Ip:Port, any other value by its
    /// full address in RealmName.
    /// </summary>
    public class LoginConfig
    {
        public int LinkType { get; set; }

        public string Ip { get; set; }

        public string Port { get; set; }

        public string RealmName { get; set; }
    }
}
