/*
 * Wraps one license lookup for display: the key, the name and the ILicenseInfo, plus derived
 * existence, remaining days, status text, text color and visibility. Remaining days are read only
 * from an OfflineLicense. Any other non-null ILicenseInfo reports 0 days, so its status shows as
 * expired.
 */
using GeoScene.Data;
using System.Drawing;
using DalnoLin.Core.Interface;
using DalnoLin.Core.Interface.Authority;

namespace DalnoLin.Controls.Entity
{
    /// <summary>
    /// 许可列表项
    /// </summary>
    public class LicenseItem : ILicenseItem
    {
        /// <summary>
        /// 是否可见
        /// </summary>
        public bool IsVisible { get; set; } = true;

        /// <summary>
        /// 许可名称
        /// </summary>
        public string LicenseName { get; set; }
        /// <summary>
        /// 许可KEY
        /// </summary>
        public string LicenseKey { get; set; }
        /// <summary>
        /// 许可信息
        /// </summary>
        public ILicenseInfo License { get; set; }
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
        /// 许可剩余天数
        /// </summary>
        public int ResLeftDays
        {
            get
            {
                var sl = License as OfflineLicense;
                if (sl != null)
                {
                    // Negative values pass through unchanged. StatusStr treats zero and below as
                    // expired.
                    return sl.nResLeftDays;
                }
                else return 0;
            }
        }
        /// <summary>
        /// 许可剩余天数名称
        /// </summary>
        public string ResLeftDaysStr
        {
            get
            {
                if (License == null)
                {
                    // Empty for a missing license. Otherwise it is the day count with a day
                    // suffix, which reads 0 days for a license that is not an OfflineLicense.
                    return "";
                }
                else return string.Format("{0}天",ResLeftDays);
            }
        }
        /// <summary>
        /// 许可状态描述
        /// </summary>
        public string StatusStr
        {
            get
            {
                // Reading this property is what sets ForeColor: red by default, green only in the
                // normal branch. Read StatusStr before ForeColor, or the color will be stale.
                this.ForeColor = Color.Red;
                if (License == null)
                {
                    return "缺失";
                }
                else if (ResLeftDays <= 0)
                {
                    return "已过期";
                }
                else
                {
                    this.ForeColor = Color.Green;
                    return "正常";
                }
            }
        }

        /// <summary>
        /// Stays Color.Empty until StatusStr is read for the first time.
        /// </summary>
        public Color ForeColor { get; private set; }

        /// <summary>
        /// 是否显示许可服务模块
        /// </summary>
        public bool IsShow
        {
            get
            {
                // A present license is always shown. IsVisible only hides items whose license is
                // missing.
                if (this.License == null)
                {
                    return this.IsVisible;
                }
                else return true;
            }
        }
    }
}
