using GarneVex.Core.Interface.Authority;

namespace GarneVex.Authentication.Class.Config
{
    /// <summary>
    /// 自定义产品的功能权限配置 (CustomAuthority); products with member levels add their entries in a subclass (Tx5CusConfigMgr).
    /// </summary>
    public class CusConfigMgr : ConfigMgr
    {
        public CusConfigMgr(IAuthentication customAuthority) : base(customAuthority)
        {
        }

        protected override void InitConfig()
        {
            base.InitConfig();

            // The signed-in user of the user centre (mobile, user name …), read by the account button and pop-up.
            authority.AppendFuncitionDics(new OnlineDataInfo(authority)
            {
                Enable = true,
                Name = "在线用户信息"
            });
        }
    }
}
