// Stand-in for GeoScene.Data.EnumGeoShapeType (GeoScene globe engine, not served): another name for a geometry kind that GSOGeometry.Type reports.
namespace GeoScene.Data
{
    public static class EnumGeoShapeType
    {
        public const EnumGeometryType GeoPolygon3D = EnumGeometryType.Polygon;
    }
}
