// Stand-in for GeoScene.Data.GSOGeometryType (GeoScene globe engine, not served): another set of names for the geometry kinds that GSOGeometry.Type reports.
namespace GeoScene.Data
{
    public static class GSOGeometryType
    {
        public const EnumGeometryType Point3D = EnumGeometryType.Marker;

        /// <summary>The kind a particle effect reports; EnumGeometryType names none for it.</summary>
        public const EnumGeometryType GEO_PARTICLE = (EnumGeometryType)1000;
    }
}
