namespace DalnoLin.Core
{
    /// <summary>
    /// bar位置
    /// </summary>
    public enum BarItemLocation
    {
        /// <summary>
        /// 顶部靠左
        /// </summary>
        TopLeft,
        /// <summary>
        /// 顶部靠右
        /// </summary>
        TopRight,
        /// <summary>
        /// 底部靠左
        /// </summary>
        BottomLeft,
        /// <summary>
        /// 底部靠右
        /// </summary>
        BottomRight,
        /// <summary>
        /// 默认
        /// </summary>
        Default,
        // Names the files of program D's frame (DalnoLin.Controls) use for item places (distinct values: the menu config is read
        // through XmlSerializer).
        Ribbon,
        RibbonButton,
        Settings,
        QuickToolbar,
        CaptionBar,
        StatusBarLeft,
        StatusBarRight,
        TreeView,
        ToolStrip,
        content,
        RootItemBottom,
        Up,
        None,
        none,
        Unspecified,
        Leftbottom,
    }
}
