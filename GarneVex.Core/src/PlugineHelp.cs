/*
 * Declares the attribute types that tag action and plugin classes with a name and a description,
 * and a plain data class for the plugin.json information file. ActionAttr and PluginAttr only
 * forward to CommonAttr, which stores both strings and lets them be reassigned later.
 * ClassAttribute does not derive from Attribute; it is a plain set of settable properties.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

namespace GarneVex.Core
{
    /// <summary>
    /// Because no AttributeUsage is declared, the .NET defaults apply: the attribute can go on any
    /// target, only once per target, and is inherited by derived classes.
    /// </summary>
    public class CommonAttr : Attribute
    {
        private string _name;
        private string _describe;
        public CommonAttr(string name, string describe)
        {
            this._name = name;
            this._describe = describe;
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// 描述
        /// </summary>
        public string Describe
        {
            get
            {
                return _describe;
            }
            set
            {
                _describe = value;
            }
        }
    }
    public class ActionAttr : CommonAttr
    {
        public ActionAttr(string name, string describe) : base(name, describe)
        { }
    }
    public class PluginAttr : CommonAttr
    {
        public PluginAttr(string name, string describe) : base(name, describe)
        { }
    }
    /// <summary>
    /// FileName is one constant shared by every plugin. The string properties start as null, and
    /// DeveloPTime is DateTime.MinValue unless it is set.
    /// </summary>
    public class ClassAttribute
    {
        /// <summary>
        /// 插件信息文件名称
        /// </summary>
        public const string FileName = "plugin.json";

        /// <summary>
        /// 插件名称
        /// </summary>
        public string PluginName { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 类唯一标识
        /// </summary>
        public string GuidAttr { get; set; }


        /// <summary>
        /// 版本号
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 作者
        /// </summary>
        public string Author { get; set; }
        /// <summary>
        /// 程序集名称
        /// </summary>
        public string DllName { get; set; }
        /// <summary>
        /// 配置
        /// </summary>
        public string PluginConfig { get; set; }
        /// <summary>
        /// 开发时间
        /// </summary>
        public DateTime DeveloPTime { get; set; }
    }
}
