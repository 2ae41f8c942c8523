using GarneVex.Controls.Entity;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Authentication
{
    /// <summary>
    /// 线上自定义许可证
    /// </summary>
    public class CustomOnlineLicense : OnlineLicense
    {
        /// <summary>
        /// 个人信息
        /// </summary>
        public UserInfo User { get; set; }

        /// <summary>
        /// 会员套餐
        /// </summary>
        public PackData Package { get; set; }
        /// <summary>
        /// Set when the account is marked as having received the free trial chance; the shown code
        /// only stores it and never reads it.
        /// </summary>
        public bool IsReceiveTrialChance { get; set; }

        /// <summary>
        /// 会员类型
        /// </summary>
        public override EnumVipType VipType { get; set; } = EnumVipType.Free;
    }
}
