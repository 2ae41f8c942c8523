using System;
using System.Collections.Generic;


namespace DalnoLin.Core
{
    /// <summary>
    /// 插件管理器
    /// </summary>
    public interface IPluginManager
    {
        /// <summary>
        /// 所有插件
        /// </summary>
        IEnumerable<Lazy<ICtrlAction>> CtlActions { get; set; }

        /// <summary>
        /// 引用插件
        /// </summary>
        IEnumerable<Lazy<IPlugin>> Plugins { get; set; }

        /// <summary>
        /// 获取调试路径
        /// </summary>
        IList<string> GetAssemblyParth();

        /// <summary>
        /// C#特有导入方式
        /// </summary>
        IPluginManager MyComposePart();

        /// <summary>
        /// Returns an IPluginManager, so MyComposePart().InitPlugins() can be chained. CtlActions
        /// and Plugins hold Lazy entries, so each plugin is constructed only when its Value is
        /// first read.
        /// </summary>
        IPluginManager InitPlugins();
    }
}
