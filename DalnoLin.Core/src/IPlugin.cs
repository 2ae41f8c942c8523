using System.ComponentModel.Composition;

namespace DalnoLin.Core
{
    #region 插件加载接口
    /// <summary>
    /// MEF相关注册
    /// </summary>
    [InheritedExport]
    public interface IPlugin
    {
        /// <summary>
        /// 插件初始化，适合不需要继承ICtrlAction实现的插件,例如<see cref="Verification"/>
        /// </summary>
        void Init();

        /// <summary>
        /// 判断模块是否有相关的权限
        /// </summary>
        bool Verification();

        /// <summary>
        /// 获取特性信息
        /// </summary>
        PluginAttr GetAttribute();
    }
    #endregion
}
