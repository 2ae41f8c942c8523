using System;

namespace DalnoLin.Core
{
    /// <summary>
    /// 插件用的特性
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PluginAttr : Attribute
    {
        /// <summary>
        /// 版本
        /// </summary>
        public string version = "1.1.0.1";

        /// <summary>
        /// 插件名称
        /// </summary>
        public string name;
    }
}
