namespace DalnoLin.Core
{
    /// <summary>
    /// BAR添加类型
    /// </summary>
    public enum UIPanelDockState
    {
        /// <summary>
        /// 停靠
        /// </summary>
        Docked,

        /// <summary>
        /// 浮动
        /// </summary>
        Floating,
        // Names the files of program D's frame (DalnoLin.Controls) use.
        Float = Floating,
        UIPanelStyleDockLeftAutoHide,
    }
}
