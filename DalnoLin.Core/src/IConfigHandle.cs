/*
 * Declares how frame configuration is read and saved. ReadConfig takes a full file path, and
 * FrameConfig exposes an IElement root. Each Analysis method returns an IElement tree for one UI
 * area: ribbon, menus, tabs, HUD quick bar or backstage.
 */
namespace DalnoLin.Core
{
    /// <summary>
    /// 配置文件处理
    /// </summary>
    public interface IConfigHandle
    {
        /// <summary>
        /// 框架配置
        /// </summary>
        IElement FrameConfig { get; }

        /// <summary>
        /// 读取配置文件
        /// </summary>
        void ReadConfig(string fullPathName);

        IElement AnalysisRibbonConfig();

        IElement AnalysisMenuConfig();

        IElement AnalysisTabConfig();

        IElement AnalysisHudQuickBarConfig();

        IElement AnalysisConfig();

        IElement AnalysisBackStageConfig();

        /// <summary>
        /// 保存配置
        /// </summary>
        void Save();

        void SaveWithoutDec();
    }
}
