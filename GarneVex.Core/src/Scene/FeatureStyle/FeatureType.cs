/*
 * Numbers style feature types None to DyLine (0 to 8); IFeatureStyle reports one through FtType.
 */
namespace GarneVex.Core.Scene.FeatureStyle
{
    public enum FeatureType
    {
        None = 0,
        Label = 1,
        Mark = 2,
        Point = 3,
        Polygon = 4,
        StrechPolygon = 5,
        Line = 6,
        StrechLine = 7,
        DyLine = 8
    }
}
