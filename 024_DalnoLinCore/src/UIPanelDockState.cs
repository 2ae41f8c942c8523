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
        // Names the files of program D's frame (023) use.
        Float = Floating,
        UIPanelStyleDockLeftAutoHide,
    }
}
