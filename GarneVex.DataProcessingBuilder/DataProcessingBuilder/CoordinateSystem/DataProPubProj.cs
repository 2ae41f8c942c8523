namespace GarneVex.DataProcessingBuilder.CoordinateSystem
{
    /// <summary>
    /// 椭球转换参数类型
    /// </summary>
    public enum EllipsoidTransParamType
    {
        /// <summary>
        /// 空
        /// </summary>
        Empty,

        /// <summary>
        /// 四参数
        /// </summary>
        FourParam,

        /// <summary>
        /// 七参数
        /// </summary>
        SevenParam
    }

    /// <summary>
    /// 数据学坐标系类型
    /// </summary>
    public enum EnumCoordType
    {
        /// <summary>
        /// 投影坐标系
        /// </summary>
        Project,

        /// <summary>
        /// 大地坐标系
        /// </summary>
        LonLat,

        /// <summary>
        /// 空间直角坐标系
        /// </summary>
        Geocentic
    }

    /// <summary>
    /// 投影类型
    /// </summary>
    public enum EnumProjectType
    {
        /// <summary>
        /// proj4字符串
        /// </summary>
        prj4,

        /// <summary>
        /// prj文件地址
        /// </summary>
        prjfile,

        /// <summary>
        /// esri投影字符串
        /// </summary>
        esri,

        /// <summary>
        /// wkt投影字符串
        /// </summary>
        wkt,

        /// <summary>
        /// EPSG编码投影字符串
        /// </summary>
        EPSG
    }
}
