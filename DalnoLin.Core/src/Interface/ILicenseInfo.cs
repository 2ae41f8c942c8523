namespace DalnoLin.Core.Interface
{
    /// <summary>
    /// 证书的基本信息
    /// </summary>
    public interface ILicenseInfo
    {
        /// <summary>
        /// 授权ID
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// 授权类型
        /// </summary>
        LicenseType LicenseType { get;  }

        /// <summary>
        /// 授权码
        /// </summary>
        string LicenseKey { get; set; }
    }
}
