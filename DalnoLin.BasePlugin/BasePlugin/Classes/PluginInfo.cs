using Newtonsoft.Json;
using System;

namespace DalnoLin.BasePlugin.Classes
{
    public class PluginInfo
    {
        /// <summary>
        /// Runtime-only flag, never written by WriteData.
        /// </summary>
        [JsonIgnore]
        public bool IsCompose { get; set; } = false;
        public PluginInfo()
        {
        }

        /// <summary>
        /// 插件标识
        /// </summary>
        public string PluginId { get; set; }
        /// <summary>
        /// 插件名称
        /// </summary>
        public string PluginName { get; set; }
        /// <summary>
        /// 简介
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 插件版本
        /// </summary>
        public string Version { get; set; }
        /// <summary>
        /// 插件作者
        /// </summary>
        public string Author { get; set; }
        /// <summary>
        /// 开发时间
        /// </summary>
        public DateTime DeveloPTime { get; set; }
        /// <summary>
        /// 插件状态
        /// </summary>
        public PluginStatus Status { get; set; }
        /// <summary>
        /// 插件文件路径
        /// </summary>
        public string PluginDirPath { get; set; }
        /// <summary>
        /// 插件dll名称
        /// </summary>
        public string DllName { get; set; }
        /// <summary>
        /// 插件配置路径
        /// </summary>
        public string PluginConfig { get; set; }
    }
}
