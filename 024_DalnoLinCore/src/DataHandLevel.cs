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
        Custome
    }
}
