// Stand-in for GeoScene.Data.EnumGeoType (GeoScene globe engine, not served): another set of names for the geometry kinds that GSOGeometry.Type reports.
namespace GeoScene.Data
{
    public static class EnumGeoType
    {
        public const EnumGeometryType GSO_POINT = EnumGeometryType.Point;

        /// <summary>
        /// Four names here share EnumGeometryType.Marker, so code that compares GSOGeometry.Type
        /// against them cannot tell placemarks, balloons and banners apart with these constants.
        /// </summary>
        public const EnumGeometryType GSO_PLACEMARK = EnumGeometryType.Marker;

        public const EnumGeometryType GSO_PLACEMARK_PRO = EnumGeometryType.Marker;

        public const EnumGeometryType GSO_BALLOON = EnumGeometryType.Marker;

        public const EnumGeometryType GSO_BANNER = EnumGeometryType.Marker;

        public const EnumGeometryType enumGTDynMarker = EnumGeometryType.DynamicMarker;

        public const EnumGeometryType GSO_MODEL = EnumGeometryType.Model;

        public const EnumGeometryType GSO_GROUNDOVERLAY = EnumGeometryType.GroundOverlay;

        public const EnumGeometryType GSREG_GroundOverlay = EnumGeometryType.GroundOverlay;

        public const EnumGeometryType GB_Surface3D = EnumGeometryType.Surface;

        public const EnumGeometryType POLYGON = EnumGeometryType.Polygon;
    }
}
