namespace DalnoLin.BasePlugin.Classes
{
    /// <summary>
    /// 插件状态枚举类型
    /// </summary>
    public enum PluginStatus
    {
        /// <summary>
        /// 正常运行
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 禁用
        /// </summary>
        Deactivate = 1,
        /// <summary>
        /// 删除
        /// </summary>
        Removed = 2,
        /// <summary>
        /// 异常
        /// </summary>
        Abnormal = 3
    }
}
