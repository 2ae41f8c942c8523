namespace DalnoLin.Core
{
    /// <summary>
    /// Kind of control behind an IControl; IControl.controlType holds it. Members take implicit
    /// values in declaration order, so add new kinds at the end. Inserting one earlier shifts the
    /// value of every later member.
    /// </summary>
    public enum ControlTypeEnum
    {
        /// <summary>
        /// ribbon页控件
        /// </summary>
        RibbonPage,

        /// <summary>
        /// 按钮控件
        /// </summary>
        RibbonButton,

        /// <summary>
        /// ribbon按钮下拉框
        /// </summary>
        RibbonDropDown,

        /// <summary>
        /// ribbon组控件
        /// </summary>
        RibbonGroup,

        /// <summary>
        /// ribbon通用控件
        /// </summary>
        RibbonControl,

        /// <summary>
        /// 编辑框控件
        /// </summary>
        RibbonEdit,


        RibbonHeader,

        RibbonToolbar,

        /// <summary>
        /// 右键菜单
        /// </summary>
        ContextMenu,

        /// <summary>
        /// 菜单按钮
        /// </summary>
        ContextMenuButton,

        /// <summary>
        /// 菜单组
        /// </summary>
        ContextMenuGroup,

        /// <summary>
        /// 菜单整体容器
        /// </summary> 
        ContextMenuStrip,

        /// <summary>
        /// HUD组
        /// </summary>
        HudGroup,

        /// <summary>
        /// HUD按钮
        /// </summary>
        HudButton,

        /// <summary>
        /// HUD快速条容器
        /// </summary>
        HudQuickBar,

        /// <summary>
        /// 树形节点
        /// </summary>
        TreeNode,

        Backstage,

        BackstageTab,

        BackstageClient,

        XtraUserControl,

        NavigationPaneUserCtl,

        TabUserCtl,

        TabPage,

        BackstageSeparator,

        FloatMenuStrip,

        FloatMenuButton,

        _TabControl,

        ContextMenuDropDown,

        RibbonTrackBar,
        // Names the files of program D's frame (DalnoLin.Controls) use for these kinds.
        CustomControl,
        tab = RibbonPage,
        RibbonPageWrap = TabPage,
        userControl = _TabControl,
        group = RibbonGroup,
        Group = RibbonGroup,
        header = RibbonHeader,
        toolbar = RibbonToolbar,
        trackBar = RibbonTrackBar,
        button = RibbonButton,
        Button = RibbonButton,
        PushButton = RibbonButton,
        dropDown = RibbonDropDown,
        DropDownButton = RibbonDropDown,
        editBox = RibbonEdit,
        ComboEdit = RibbonEdit,
        SubitemTabPage = BackstageTab,
        BarManger = ContextMenu,
        BarButton = ContextMenuButton,
        BarSubItem = ContextMenuDropDown,
        FloatMenu = FloatMenuButton,
    }
}
