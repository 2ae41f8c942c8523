/*
 * Holds the values GSOLicenseCheck returns for one license code, as GsoLicense fills them in. It
 * also maps the library's EnumLicType onto the program's own LicenseType, so callers can work with
 * license kinds without depending on the library enum.
 */
using GeoScene.Data;
using DalnoLin.Core;
using DalnoLin.Core.Interface;

namespace DalnoLin.Controls.Entity
{
    /// <summary>
    /// 许可信息
    /// </summary>
    public class OfflineLicense : ILicenseInfo
    {
        /// <summary>
        /// 规则id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 许可类型
        /// </summary>
        public LicenseType LicenseType
        {
            get
            {
                // Only Hardware, Network and File are mapped. Every other EnumLicType value
                // becomes LicenseType.None, so a library value without a case here is reported as
                // None.
                switch(LicType)
                {
                    case EnumLicType.Hardware:
                        return LicenseType.Hardware;
                    case EnumLicType.Network:
                        return LicenseType.Network;
                    case EnumLicType.File:
                        return LicenseType.File;
                    default:
                        return LicenseType.None;

                }
            }
        }
        /// <summary>
        /// 许可密码
        /// </summary>
        public string LicenseKey { get; set; }
        /// <summary>
        /// 许可类型
        /// </summary>
        public EnumLicType LicType { get; set; }
        /// <summary>
        /// 许可是否试用
        /// </summary>
        public bool bResTrail { get; set; }
        /// <summary>
        /// 许可是否过期
        /// </summary>
        public bool bResExpired { get; set; }
        /// <summary>
        /// 许可版本
        /// </summary>
        public int nResVersion { get; set; }
        /// <summary>
        /// 许可验证天数
        /// </summary>
        public int nResVaildDays { get; set; }
        /// <summary>
        /// 许可剩余天数
        /// </summary>
        public int nResLeftDays { get; set; }
    }
}
