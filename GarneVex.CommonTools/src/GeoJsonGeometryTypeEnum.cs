namespace GarneVex.CommonTools
{
    /// <summary>
    /// Member names match the GeoJSON geometry type strings exactly, including case.
    /// </summary>
    public enum GeoJsonGeometryTypeEnum
    {
        Point,//匹配点要素
        LineString,//匹配线要素
        Polygon,//匹配面要素
        MultiPoint,//匹配点集合要素
        MultiLineString,//匹配线集合要素
        MultiPolygon,//匹配面集合要素
        GeometryCollection//匹配集合要素
    }
}
