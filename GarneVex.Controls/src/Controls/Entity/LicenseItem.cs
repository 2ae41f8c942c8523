/*
 * Row model for one queried license code, as appended by GsoLicense. It holds the code, a display
 * name and the ILicenseInfo, which is null when the code was not found. Its read-only properties
 * derive display text, a status colour and list visibility from that License. They read remaining
 * days and the trial flag only when the License is an OfflineLicense.
 */
using System.Drawing;
using System.Security.Cryptography;
using DalnoLin.Utility;
using GarneVex.Core.Interface.Authority;
using GarneVex.Core.Interface.Authority.Authority;

namespace GarneVex.Controls.Entity
{
    /// <summary>
    /// 许可项目
    /// </summary>
    public class LicenseItem : ILicenseItem
    {
        public LicenseItem()
        {
        }
        /// <summary>
        /// 授权名称
        /// </summary>
        public string LicenseName
        {
            get;
            set;
        }
        /// <summary>
        /// 授权码
        /// </summary>
        public string LicenseKey
        {
            get;
            set;
        }
        /// <summary>
        /// 授权
        /// </summary>
        public ILicenseInfo License
        {
            get;
            set;
        }
        /// <summary>
        /// 是否存在
        /// </summary>
        public bool IsExist
        {
            get
            {
                return License != null;
            }
        }
        /// <summary>
        /// 剩余天数
        /// </summary>
        public int ResLeftDays
        {
            get
            {
                // A null License and any non-offline license both report 0 remaining days.
                if (License is OfflineLicense offline)
                {
                    return offline.nResLeftDays;
                }
                return 0;
            }
        }
        /// <summary>
        /// 剩余天数 或 不限时间
        /// </summary>
        public string ResLeftDaysStr
        {
            get
            {
                // Gives empty text for a missing license. An offline non-trial shows the permanent
                // label instead of a day count, and any other license shows its day count.
                if (License is null)
                {
                    return "";
                }
                var offline = License as OfflineLicense;
                if (offline != null)
                {
                    return offline.bResTrail ? $"{ResLeftDays}天" : "永久";
                }
                return $"{ResLeftDays}天";
            }
        }

        /// <summary>
        /// 状态 
        /// </summary>
        public string StatusStr
        {
            get
            {
                // Reading this property also sets ForeColor, so ForeColor only reflects the state
                // as of the last StatusStr read. Red is the default; green is set when more than
                // zero days are left, or for an offline non-trial with zero days. Example: an
                // offline trial with nResLeftDays 0 gives the expired text in red.
                ForeColor = Color.Red;
                if (this.License == null)
                    return "缺失";
                else if (ResLeftDays > 0)
                {
                    ForeColor = Color.Green;
                    return "正常";
                }
                else
                {
                    var offline = License as OfflineLicense;
                    if (offline != null && offline.bResTrail == false)
                    {
                        ForeColor = Color.Green;
                        return "正常";
                    }
                    return "已过期";
                }
            }
        }
        public Color ForeColor
        {
            get;
            private set;
        }
        /// <summary>
        /// 是否可以显示在列表中
        /// </summary>
        public bool IsVisible { get; set; } = true;
        /// <summary>
        /// 是否显示：有授权时始终显示，否则取 IsVisible
        /// </summary>
        public bool IsShow
        {
            get
            {

                // A present license is always shown; IsVisible only hides items whose code was not
                // found.
                if (License == null)
                    return IsVisible;
                return true;
            }
        }
        ILicenseInfo ILicenseItem.License { get; set; }
    }
}
