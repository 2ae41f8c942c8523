namespace GarneVex.MapLayout
{
    /// <summary>
    /// Usage-record codes of the map layout (passed to IBuried.AddProgramRunningDataToSQL). The tree
    /// names no codes for them, so they continue the function-menu code series (EnumFuncMenuCode,
    /// 5001-5024) and collide with none of it.
    /// </summary>
    public enum OnOpenMapLayout
    {
        /// <summary>
        /// 打开地图布局出图
        /// </summary>
        MapLayout = 5025,
        /// <summary>
        /// 导出图片
        /// </summary>
        ExportImage = 5026,
        /// <summary>
        /// 从布局出图购买会员
        /// </summary>
        MapLayoutBuyVip = 5027
    }
}
