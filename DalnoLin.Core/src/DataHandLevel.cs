namespace DalnoLin.Core
{
    /// <summary>
    /// 数据处理方式
    /// </summary>
    public enum DataHandLevel
    {
        /// <summary>
        /// 做无损处理
        /// </summary>
        Default,

        /// <summary>
        /// 支持系统级别
        /// </summary>
        System,

        /// <summary>
        /// 支持创建，读取，修改
        /// </summary>
        Custome,

        /// <summary>
        /// Levels of the plug-ins' own data handlers (for example .las, .tif); they come after
        /// Custome, so a plug-in's handler is taken before the core's handlers of the same data.
        /// </summary>
        One,

        Two
    }
}
