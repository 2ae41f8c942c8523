// Stand-in for GeoScene.Data.GSOGeoType (GeoScene globe engine, not served): another set of names for the geometry kinds that GSOGeometry.Type reports.
namespace GeoScene.Data
{
    public static class GSOGeoType
    {
        public const EnumGeometryType Point = EnumGeometryType.Point;

        public const EnumGeometryType Polyline = EnumGeometryType.Polyline;

        public const EnumGeometryType Polygon = EnumGeometryType.Polygon;

        public const EnumGeometryType GSOGeoPolygon3D = EnumGeometryType.Polygon;
    }
}
