/*
 * Holds the out values of one LicenseChecker query as an ILicenseInfo. LicenseType is derived from
 * LicType on each read: the three permanent platform, develop and run kinds map to their own
 * LicenseType, and every other value maps to None.
 */
using DalnoLin.Utility;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Controls.Entity
{
    /// <summary>
    /// 离线授权
    /// </summary>
    public class OfflineLicense : ILicenseInfo
    {
        /// <summary>
        /// GsoLicense fills LicType and the bRes/nRes fields, and in its IsLicenseAvailable
        /// overloads also LicenseKey and Trial; it does not set Id, VipType or UserData.
        /// </summary>
        public string Id { get; set; }
        public LicenseType LicenseType
        {
            get
            {
                LicenseType type;
                // LicenseType has no setter, so changing LicType is the only way to change it;
                // unrecognised values fall through to None.
                switch (LicType)
                {
                    case EnumLicType.ResPermanentPlatform://永久支持平台授权
                        type = LicenseType.Platform;
                        break;
                    case EnumLicType.ResPermanentDevelop://永久二次开发授权
                        type = LicenseType.Develop;
                        break;
                    case EnumLicType.ResPermanentRun://永久运行授权
                        type = LicenseType.Run;
                        break;
                    default:
                        type = LicenseType.None;
                        break;
                }
                return type;
            }
        }
        public string LicenseKey { get; set; }
        /// <summary>
        /// 授权类型
        /// </summary>
        public EnumLicType LicType { get; set; }
        /// <summary>
        /// 是否为试用版
        /// </summary>
        public bool bResTrail { get; set; }
        /// <summary>
        /// 是否过期
        /// </summary>
        public bool bResExpired { get; set; }
        /// <summary>
        /// 授权版本
        /// </summary>
        public int nResVersion { get; set; }
        /// <summary>
        /// 授权总天数
        /// </summary>
        public int nResVaildDays { get; set; }
        /// <summary>
        /// 授权剩余天数
        /// </summary>
        public int nResLeftDays { get; set; }

        public virtual EnumVipType VipType { get; set; }

        public object UserData { get; set; }
        /// <summary>
        /// 是否试用
        /// </summary>
        public bool Trial { get; set; }
    }
}
