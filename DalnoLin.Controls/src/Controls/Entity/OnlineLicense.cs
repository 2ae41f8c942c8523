using DalnoLin.Core;
using DalnoLin.Core.Interface;

namespace DalnoLin.Controls.Entity
{
    /// <summary>
    /// 许可信息
    /// </summary>
    public class OnlineLicense : ILicenseInfo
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
            // Online licenses always report the Online type regardless of their key.
            get
            {
                return LicenseType.Online;
            }
        }
        /// <summary>
        /// 许可KEY
        /// </summary>
        public string LicenseKey { get; set; }
    }
}
