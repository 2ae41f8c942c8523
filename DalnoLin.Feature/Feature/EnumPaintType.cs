namespace DalnoLin.Feature
{
    /// <summary>
    /// 批量修改绘制样式类型
    /// </summary>
    public enum EnumPaintType
    {
        /// <summary>
        /// 修改平面
        /// </summary>
        PaintPlane,
        /// <summary>
        /// 修改立面
        /// </summary>
        PaintFacade,
        /// <summary>
        /// 修改空间
        /// </summary>
        PaintSpace
    }
}
