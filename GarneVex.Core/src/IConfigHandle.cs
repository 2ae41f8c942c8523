namespace GarneVex.Core
{
    /// <summary>
    /// 配置文件管理接口
    /// </summary>
    public interface IConfigHandle
    {
        /// <summary>
        /// The parsed frame configuration.
        /// </summary>
        IElement FrameConfig { get; }

        /// <summary>
        /// 读取文件并序列化
        /// </summary>
        /// <param name="fullPathName"></param>
        void ReadConfig(string fullPathName);

        /// <summary>
        /// 解析<ribbon></ribbon>
        /// </summary>
        /// <returns></returns>
        IElement AnalysisRibbonConfig();
        /// <summary>
        /// 解析<menu></menu>
        /// </summary>
        /// <returns></returns>
        IElement AnalysisMenuConfig();

        /// <summary>
        /// 解析<GlobeFrame></GlobeFrame>
        /// </summary>
        /// <returns></returns>
        IElement AnalysisConfig();

        /// <summary>
        /// Parses the backstage section.
        /// </summary>
        IElement AnalysisBackStageConfig();

        /// <summary>
        /// Saves the configuration.
        /// </summary>
        void Save();

        /// <summary>
        /// Saves the configuration without the declaration.
        /// </summary>
        void SaveWithoutDec();
    }
}
