namespace DalnoLin.Core
{
    /// <summary>
    /// Events the globe view reports. Values follow declaration order, so new members belong at the
    /// end. Inserting one earlier renumbers every later member.
    /// </summary>
    public enum EventTypeEnum
    {
        /// <summary>
        /// 要素选择
        /// </summary>
        FeatureSelected,

        /// <summary>
        /// 面追踪结束
        /// </summary>
        TrackPolygonEnd,

        /// <summary>
        /// 线追踪结束
        /// </summary>
        TrackPolylineEnd,
        /// <summary>
        /// 鼠标按下
        /// </summary>
        MouseDown,
        /// <summary>
        /// 鼠标放开
        /// </summary>
        MouseUp,
        /// <summary>
        /// 图层添加
        /// </summary>
        LayerAdd,
        /// <summary>
        /// 地形文件添加
        /// </summary>
        TerrainAdd,
        /// <summary>
        /// 地形文件移除
        /// </summary>
        TerrainRemove,
        /// <summary>
        /// 图层移除
        /// </summary>
        LayerRemove,
        /// <summary>
        /// 飞行到位置
        /// </summary>
        FlyOver,
        /// <summary>
        /// 鼠标左键点击
        /// </summary>
        MouseClick,
        /// <summary>
        /// 要素添加
        /// </summary>
        DrawAddFeature,

        /// <summary>
        /// 鼠标左键双击
        /// </summary>
        MouseDoubleClick,

        /// <summary>
        /// 框追踪结束
        /// </summary>
        TrackRectEnd,
        /// <summary>
        /// 鼠标移动
        /// </summary>
        MouseMove,

        /// <summary>
        /// 地球输出高质量图片
        /// </summary>
        OutputHighPicStepped,

        /// <summary>
        /// hud控件鼠标离开
        /// </summary>
        HudControlMouseOut,

        /// <summary>
        /// hud控件鼠标进入
        /// </summary>
        HudControlMouseInto,

        /// <summary>
        /// hud控件鼠标按下
        /// </summary>
        HudControlMouseDown,

        /// <summary>
        /// DragEnter and DragDrop have the same names as the Windows Forms drag-and-drop events.
        /// </summary>
        DragEnter,
        DragDrop,

        /// <summary>
        /// 图层组添加
        /// </summary>
        LayerGroupAdd,
        /// <summary>
        /// 要素添加
        /// </summary>
        FeatureAdd,

        /// <summary>
        /// 加载数据前
        /// </summary>
        BeforeAddHandle
    }
}
