using System;

namespace DalnoLin.Core.Interface
{
    /// <summary>
    /// 授权服务的接口
    /// </summary>
    public interface IGsoLicense
    {
        /// <summary>
        /// 当前机器OS的授权Id
        /// </summary>
        string LicenseId { get; }

        /// <summary>
        /// 获取一个授权信息
        /// </summary>
        /// <param name="licenseCode">授权的Id</param>
        ILicenseInfo GetLicenseInfo(int licenseCode);

        /// <summary>
        /// 判断一个授权是否可用，并且附带它的授权信息
        /// </summary>
        /// <param name="licenseCode">授权Id</param>
        Tuple<bool, ILicenseInfo> IsLicenseAvailable(int licenseCode, string licenseName, bool isVisible);

        /// <summary>
        /// 判断一个授权是否可用，并且附带它的授权信息
        /// </summary>
        /// <param name="licenseCode">授权Id</param>
        Tuple<bool, ILicenseInfo> IsLicenseAvailable(int licenseCode);

        /// <summary>
        /// 重新加载硬件授权
        /// </summary>
        void ReLoadHardLic();

        /// <summary>
        /// 重新加载文件的授权
        /// </summary>
        void ReLoadFileLic();

        /// <summary>
        /// 重新加载网络授权
        /// </summary>
        void ReLoadNetLic();

        /// <summary>
        /// 调入权限文件
        /// </summary>
        /// <param name="cipherText">密文字符串</param>
        void ReloadNetPermission(string cipherText);
    }
}
