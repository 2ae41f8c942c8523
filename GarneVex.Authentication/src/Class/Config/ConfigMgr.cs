using GarneVex.Core.Interface.Authority;

namespace GarneVex.Authentication.Class.Config
{
    /// <summary>
    /// 功能权限配置: fills the authority's function dictionary (FuncitionDics) that the program reads by key
    /// (FindByKey("ActionAuth"), FindByKey("LayerCountAuth") …). The base product (Authority) registers none.
    /// </summary>
    public class ConfigMgr
    {
        protected IAuthentication authority;

        public ConfigMgr(IAuthentication authority)
        {
            this.authority = authority;
        }

        /// <summary>
        /// Adds the entries for the current licence (called once, by the authority's InitConfig).
        /// </summary>
        public void Init()
        {
            InitConfig();
        }

        protected virtual void InitConfig()
        {
        }
    }
}
