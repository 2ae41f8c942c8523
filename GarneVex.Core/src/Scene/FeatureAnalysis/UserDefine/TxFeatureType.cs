/*
 * Numbers feature types one apart from None (0) to Multi (14); the values differ from
 * FeatureType's, so Line is 3 here but 6 there.
 */
namespace GarneVex.Core.Scene.FeatureAnalysis.UserDefine
{
    public enum TxFeatureType
    {
        None = 0,
        Label = 1,
        Point = 2,
        Line = 3,
        StrokeLine = 4,
        Polygon = 5,
        WaterPolygon = 6,
        DyLine = 7,
        StretchLine = 8,
        StretchPolygon = 9,
        Model = 10,
        DyModel = 11,
        ModelLine = 12,
        Rectangle = 13,
        Multi = 14
    }
}
