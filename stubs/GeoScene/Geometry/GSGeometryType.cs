// Stand-in for GeoScene.Geometry.GSGeometryType (GeoScene globe engine, not served): another name for a geometry kind that GSOGeometry.Type reports.
using GeoScene.Data;

namespace GeoScene.Geometry
{
    public static class GSGeometryType
    {
        public const EnumGeometryType gsGeoModel = EnumGeometryType.Model;
    }
}
