namespace DalnoLin.Core
{
    /// <summary>
    /// 操作类型定义
    /// </summary>
    public enum EnumMouseAction
    {
        /// <summary>
        /// 空操作
        /// </summary>
        ActionNull,
        /// <summary>
        /// 追踪
        /// </summary>
        Track,
        /// <summary>
        /// 画点
        /// </summary>
        DrawPoint,
        /// <summary>
        /// 画线
        /// </summary>
        DrawPolyline,
        /// <summary>
        /// 画线
        /// </summary>
        DrawLine,
        /// <summary>
        /// 画面
        /// </summary>
        DrawPolygon,
        /// <summary>
        /// 选择对象
        /// </summary>
        SelectObject,
        /// <summary>
        /// 移动对象
        /// </summary>
        MoveObject,
        /// <summary>
        /// 旋转对象
        /// </summary>
        RotateObject,
        /// <summary>
        /// 缩放对象
        /// </summary>
        ScaleObject,
        /// <summary>
        /// 追踪命中
        /// </summary>
        GetNormalHitLoc,

        /// <summary>
        /// 追踪矩形
        /// </summary>
        DrawRect,
        /// <summary>
        /// 获取命中要素
        /// </summary>
        GetNormalHitFeature
    }
}
