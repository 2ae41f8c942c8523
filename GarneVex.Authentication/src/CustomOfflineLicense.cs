using GarneVex.Controls.Entity;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Authentication
{
    /// <summary>
    /// 离线自定义许可证
    /// </summary>
    public class CustomOfflineLicense : OfflineLicense
    {
        /// <summary>
        /// 会员类型
        /// </summary>
        public override EnumVipType VipType { get; set; } = EnumVipType.Free;
    }
}
