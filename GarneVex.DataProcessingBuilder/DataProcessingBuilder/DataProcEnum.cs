namespace GarneVex.DataProcessingBuilder
{
    /// <summary>
    /// 日志登记等级
    /// </summary>
    public enum EnumLogMessageLevel
    {
        /// <summary>
        /// 不显示
        /// </summary>
        NONE,

        /// <summary>
        /// 进度条
        /// </summary>
        PROGRESS,

        /// <summary>
        /// 日志信息
        /// </summary>
        INFO,

        /// <summary>
        /// 警告
        /// </summary>
        WARN,

        /// <summary>
        /// 错误
        /// </summary>
        ERROR
    }

    /// <summary>
    /// 导入的数据类型
    /// </summary>
    public enum Enum_ImportType
    {
        /// <summary>
        /// 栅格
        /// </summary>
        IT_Image,

        /// <summary>
        /// 地形
        /// </summary>
        IT_Terrain
    }

    /// <summary>
    /// 倾斜摄影类型
    /// </summary>
    public enum LfpOsgbType
    {
        /// <summary>
        /// 大疆倾斜建模
        /// </summary>
        DJI,

        /// <summary>
        /// CC倾斜建模
        /// </summary>
        CC,

        /// <summary>
        /// 其他类型
        /// </summary>
        Other
    }
}
