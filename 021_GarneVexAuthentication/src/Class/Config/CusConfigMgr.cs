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
    }
}
