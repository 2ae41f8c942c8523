/*
 * License lookup by numeric code, with availability checks that return a Tuple of a flag and the
 * ILicenseInfo, plus the ReLoadHardLic, ReLoadFileLic and ReLoadNetLic reloads and a permission
 * reload from a cipher text.
 */
using System;

namespace GarneVex.Core.Interface.Authority
{
    public interface IGsoLicense
    {
        string LicenseId { get; }
        ILicenseInfo GetLicenseInfo(int licenseCode);
        /// <summary>
        /// 通过产品Id获取授权信息
        /// </summary>
        /// <param name="licenseCode"></param>
        /// <returns></returns>
        Tuple<bool, ILicenseInfo> IsLicenseAvailable(int licenseCode, string licenseName, bool isVisible);

        /// <summary>
        /// Shorter overload without the license name and visibility arguments.
        /// </summary>
        Tuple<bool, ILicenseInfo> IsLicenseAvailable(int licenseCode);
        void ReLoadHardLic();
        void ReLoadFileLic();
        void ReLoadNetLic();
        void ReloadNetPermission(string cipherText);
    }
}
