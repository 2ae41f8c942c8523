/*
 * Minimal ILicenseInfo for online licenses. Its LicenseType is always Online, and it carries no
 * trial, expiry or day-count data, so LicenseItem reports zero days for it.
 */
using DalnoLin.Utility;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Controls.Entity
{
    /// <summary>
    /// 在线授权
    /// </summary>
    public class OnlineLicense : ILicenseInfo
    {
        public string Id { get; set; }
        public LicenseType  LicenseType
        {
            get
            {
                return LicenseType.Online;
            }
        }

        public string LicenseKey { get; set; }

        public virtual EnumVipType VipType { get; set; }

        public object UserData { get; }
        /// <summary>
        /// 是否试用
        /// </summary>
        public bool Trial { get; set; }
    }

}
