namespace DalnoLin.Core
{
    /// <summary>
    /// 主框架类型
    /// </summary>
    public enum MainFormType
    {
        /// <summary>
        /// 默认
        /// </summary>
        Default,

        /// <summary>
        /// 全屏
        /// </summary>
        FullScreen,

        /// <summary>
        /// 双屏模式
        /// </summary>
        DoubleGlobe,

        /// <summary>
        /// 三维PPT
        /// </summary>
        PPT,
        // Names the files of program D's frame (DalnoLin.Controls) use.
        SprintScreen,
        DoubleScreen = DoubleGlobe,
        PPtView = PPT,
        // Names program D's presentation plug-in (DalnoLin.Edit3DPPT) uses when it leaves page editing.
        None = Default,
        DataEditor = Default,
    }
}
