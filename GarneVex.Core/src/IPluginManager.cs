/*
 * Holds MEF-composed actions and plug-ins as Lazy sequences, so each instance is created only when
 * its Value is first read. MyComposePart and InitPlugins return the manager, which lets calls be
 * chained.
 */
using System;
using System.Collections.Generic;

namespace GarneVex.Core
{
    public interface IPluginManager
    {
        //MEF插件部件
        IEnumerable<Lazy<ICtrlAction>> CtlActions { get; set; }

        IEnumerable<Lazy<IPlugin>> Plugins { get; set; }
        /// <summary>
        /// 获取所有加载的组件集
        /// </summary>
        /// <returns></returns>
        IList<string> GetAssemblyParth();
        //组件部件加载
        IPluginManager MyComposePart();
        //初始化部分控件
        IPluginManager InitPlugins();
    }
}
