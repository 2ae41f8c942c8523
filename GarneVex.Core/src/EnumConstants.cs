namespace GarneVex.Core
{
    //内 容：定义多态性的枚举变量
    public enum ControlTypeEnum
    {
        /// <summary>
        /// Members take implicit values from their position, so inserting or reordering entries
        /// shifts the number of every entry after it.
        /// </summary>
        RibbonPage,
        RibbonButton,
        RibbonDropDown,
        RibbonGroup, //以下为UC_ctlRibbon中定义的控件类型
        RibbonControl,
        RibbonEdit,
        RibbonHeader,
        RibbonToolbar,
        ContextMenu,
        ContextMenuButton,
        ContextMenuGroup, //以下为GlobeDataStore.GlobeContextMenu中定义的控件类型
        ContextMenuStrip,
        HudGroup,
        HudButton,
        HudQuickBar,
        TreeNode,
        Backstage, BackstageTab, BackstageClient, XtraUserControl, NavigationPaneUserCtl, TabUserCtl, TabPage, BackstageSeparator,
        FloatMenuStrip, FloatMenuButton,
        _TabControl,
        ContextMenuDropDown,
        RibbonTrackBar,
        // Names the callers of program G use for this enum.
        BackStageButton,
        Bar,
        Button,
        ContextMenuManager,
        DropDown,
        DropDownButton,
        EDIT,
        Edit,
        INPUT_FRAME,
        ITEM_BUTTON,
        ITEM_GROUP,
        ITEM_HEADER,
        ITEM_TAB,
        Menu,
        MenuGroup,
        MenuStrip,
        Plugin,
        RibbonMenu,
        SimpleButonItem,
        Toolbar,
        VIEW_MENU,
        XtraDropDownCustom,
        XtraMenuItem,
        BackStage = Backstage,
        BackStageClient = BackstageClient,
    }

    /// <summary>
    /// Log severities. The values come from declaration order, not from severity rank.
    /// </summary>
    public enum EnumRecordLogType
    {
        Info,
        Error,
        Warn,
        Fatal,
        Debug
    }
    public enum UIPanelDockState
    {
        Docked,
        Floating
    }

    //主窗体类型
    public enum MainFormType
    {
        Default,
        FullScreen,
        DoubleGlobe,
        PPT,
        MapLayout,
        // Names the callers of program G use for this enum.
        NormalImmersiveGlobe,
        Normal = Default,
        ImmersiveGlobeFullScreen = FullScreen,
        PPtEditing = PPT,
        // Names the authentication library (GarneVex.Authentication) uses for the two modes that lock the ribbon and tree (map layout, PPT editing).
        Ribbon = MapLayout,
        TabContainer = PPT,
        // The start (cover) screen, over which the base plug-in hides its presentation tool bar.
        StartForScreen = NormalImmersiveGlobe + 1,
    }


    /// <summary>
    /// Where an image sits relative to the item's text.
    /// </summary>
    public enum HorImageLocation
    {
        Default,
        BeforeText,
        AfterText
    }
    /// <summary>
    /// The values are bit positions: Default is 0, Large is 1 and SmallWithText is 2. All is 7,
    /// which is 1 | 2 | 4 and so covers the three sizes.
    /// </summary>
    public enum RibbonStyles
    {
        Default,
        Large,
        SmallWithText,
        /// <summary>
        /// Set to 4 rather than 3 so that it stays a separate bit from Large (1) and SmallWithText
        /// (2).
        /// </summary>
        SmallWithoutText = 4,
        All = 7  // Large, SmallWithText, SmallWithoutText
    }
}
