using DalnoLin.Core.Interface;

namespace DalnoLin.Core.Interface.Authority
{
    /// <summary>
    /// 授权项
    /// </summary>
    public interface ILicenseItem
    {
        /// <summary>
        /// 授权名称：确保局域网或本地的唯一性即可
        /// </summary>
        string LicenseName { get; set; }

        /// <summary>
        /// 授权码
        /// </summary>
        string LicenseKey { get; set; }

        /// <summary>
        /// 授权
        /// </summary>
        ILicenseInfo License { get; set; }

        /// <summary>
        /// 是否存在，注册
        /// </summary>
        bool IsExist { get; }
    }
}
