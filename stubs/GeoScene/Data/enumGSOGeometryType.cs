// Stand-in for GeoScene.Data.enumGSOGeometryType (GeoScene globe engine, not served): another name for a geometry kind that GSOGeometry.Type reports.
namespace GeoScene.Data
{
    public static class enumGSOGeometryType
    {
        public const EnumGeometryType enumGSOGeoDynamicMarker = EnumGeometryType.DynamicMarker;
    }
}
