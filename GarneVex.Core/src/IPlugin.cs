/*
 * MEF plug-in contract: [InheritedExport] exports every class that implements it, of the same type
 * as the Lazy<IPlugin> items in IPluginManager.Plugins.
 */
using System.ComponentModel.Composition;

namespace GarneVex.Core
{
    /// <summary>
    /// From组件分支接口
    /// </summary>
    [InheritedExport]
    public interface IPlugin
    {
        /// <summary>
        /// 初始化控件和命令
        /// </summary>
        void Init();

        bool Verification();

        PluginAttr GetAttribute();

    }
}
