// Stand-in for GeoScene.Data.EnumGeometryType3D (GeoScene globe engine, not served): another set of names for the geometry kinds that GSOGeometry.Type reports.
namespace GeoScene.Data
{
    public static class EnumGeometryType3D
    {
        public const EnumGeometryType Polyline = EnumGeometryType.Polyline;

        public const EnumGeometryType Polygon = EnumGeometryType.Polygon;
    }
}
