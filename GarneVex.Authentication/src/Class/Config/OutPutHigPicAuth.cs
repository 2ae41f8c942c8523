using GarneVex.Controls.Entity.Authority;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Authentication.Class.Config
{
    /// <summary>
    /// 高清出图倍数: the largest multiple of the window size the high-resolution picture output allows (read by key
    /// "OutPutHigPicAuth", property Multiple). The output form marks multiples 6-10 as 基础版 and 11-20 as 专业版: a user
    /// with no member level, or the 入门版 (which has no 成果导出), keeps 5; 基础版 10; 专业版 and above 20. Read from the
    /// current licence, so it follows every sign-in.
    /// </summary>
    public class OutPutHigPicAuth : FuncitionDic
    {
        private readonly IAuthentication authority;

        public OutPutHigPicAuth(IAuthentication authority)
        {
            this.authority = authority;
        }

        public override string Key => "OutPutHigPicAuth";

        public int Multiple
        {
            get
            {
                EnumVipType vipType = authority?.UserLicense?.VipType ?? EnumVipType.None;
                if (vipType >= EnumVipType.SuperVip)
                    return 20;
                if (vipType == EnumVipType.SimpleVip)
                    return 10;
                return 5;
            }
        }
    }
}
