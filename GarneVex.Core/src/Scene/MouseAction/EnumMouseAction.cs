namespace GarneVex.Core.Scene.MouseAction
{
    /// <summary>
    /// 鼠标动作枚举
    /// </summary>
    public enum EnumMouseAction
    {
        /// <summary>
        /// Values are explicit and contiguous from 0 to 32; new actions should take the next unused
        /// number.
        /// </summary>
        DefaultMouse = 0,
        /// <summary>
        /// ActionNull and NoneMouse are distinct members with different values, so do not merge
        /// them.
        /// </summary>
        ActionNull = 1,
        Track = 2,
        DrawPoint = 3,
        DrawPointToAddModel = 4,
        DrawPolyline = 5,
        DrawPolygon = 6,
        SelectObject = 7,
        SelectObjectBIM = 8,
        SelectObjectShp = 9,
        GetNormalHitLoc = 10,
        DrawRect = 11,
        /// <summary>
        /// 获取普通图形点击地理坐标
        /// </summary>
        GetNormalHitFeature = 12,
        /// <summary>
        /// 模型开挖
        /// </summary>
        AnalysisDigFillWithModel = 13,
        /// <summary>
        /// 开挖填充
        /// </summary>
        AnalysisDigFill = 14,
        /// <summary>
        /// 空间量距
        /// </summary>
        SpaceMeasureDistance = 15,
        /// <summary>
        /// 球面量距
        /// </summary>
        SphereMeasureDistance = 16,
        /// <summary>
        /// 量高
        /// </summary>
        MeasureHeight = 17,
        /// <summary>
        /// 面积计算
        /// </summary>
        MeasureArea = 18,
        /// <summary>
        /// 直角量距
        /// </summary>
        TriangleMeasureDistance = 19,
        /// <summary>
        /// 编辑选择对象
        /// </summary>
        SelectEditObject = 20,
        /// <summary>
        /// 撤销对象编辑
        /// </summary>
        Reverse = 21,

        /// <summary>
        /// Kept at 22 rather than beside ActionNull so the values of existing members stay
        /// unchanged.
        /// </summary>
        NoneMouse = 22,
        SphereMeasureArea = 23,
        /// <summary>
        /// 框选对象
        /// </summary>
        SelectRectangleObject = 24,
        LineAddPoint = 25,
        LineDeletePoint = 26,
        MovePolygon = 27,
        MoveLine = 28,
        ContinueDrawPolygon = 29,
        ContinueDrawPolyline = 30,
        DrawCircleCenter = 31,
        /// <summary>
        /// Picks a point on the image texture of a ground overlay, not on the terrain.
        /// </summary>
        GroundOverlayPick = 32,//选中的GroundOverlay(图片纹理)上的点
        /// <summary>
        /// A mode that shows data; commands leave it running (VelviVio.ResetMouse).
        /// </summary>
        ShowData = 33,
        // Names the callers of program G use for this enum.
        ActionInputSketch = 34,
    }
}
