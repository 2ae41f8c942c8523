/*
 * Reports the membership level of a user license whose offline and online parts may each be
 * present. It casts the base Offline and Online objects to the custom license types, and a cast
 * that yields null counts as absent. When both parts exist, the higher VipType is returned.
 */
using GarneVex.Controls.Entity;
using GarneVex.Controls.Entity.Authority;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Authentication
{
    /// <summary>
    /// 用户自定义许可证，扩展实现，以防分离dll功修改其代码内容
    /// </summary>
    public class CustomUserLicense : UserLicense
    {
        public CustomUserLicense()
        {

        }

        /// <summary>
        /// 离线会员许可
        /// </summary>
        public CustomOfflineLicense CusOffline => Offline as CustomOfflineLicense;

        /// <summary>
        /// 线上会员许可
        /// </summary>
        public CustomOnlineLicense CusOnline => Online as CustomOnlineLicense;

        /// <summary>
        /// 会员类型
        /// </summary>
        public override EnumVipType VipType
        {
            get
            {
                if (CusOffline == null && CusOnline == null)
                {
                    return EnumVipType.Free;
                }
                else if (CusOffline != null && CusOnline != null)
                {
                    // Enums compare by underlying value, so the larger one wins; on a tie the
                    // online value is returned.
                    return CusOffline?.VipType > CusOnline?.VipType ? CusOffline.VipType : CusOnline.VipType;
                }
                else if (CusOffline != null && CusOnline == null)
                    return CusOffline.VipType;
                else if (CusOffline == null && CusOnline != null)
                    return CusOnline.VipType;
                else
                    return EnumVipType.Free;
            }
        }
    }
}
