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

        public PluginAttr()
        {
        }

        /// <summary>
        /// Name and description, as the plugins give them: [PluginAttr("name", "description")].
        /// </summary>
        public PluginAttr(string name, string describe = null)
        {
            this.name = name;
            this.Describe = describe;
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 描述
        /// </summary>
        public string Describe { get; set; }
    }
}
