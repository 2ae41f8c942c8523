namespace GarneVex.Core
{
    /// <summary>
    /// 设置表示在MainBar右键菜单中菜单栏位置的枚举。使用<see cref="BarSizeMode">列大小模式</see>可以按照显示的顺序来设置它们
    /// </summary>
    public enum BarItemLocation
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Default,
        // Names the callers of program G use for this enum.
        Ribbon,
        Page,
        Bar,
        Other,
        Left,
        RighTop,
        Top,
        QuickAccessToolbarItem,
        RightOfTitle,
    }

}
