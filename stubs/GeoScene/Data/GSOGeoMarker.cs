// Stand-in for GeoScene.Data.GSOGeoMarker (GeoScene globe engine, not served): a marker (icon and text) at a point.
namespace GeoScene.Data
{
    public class GSOGeoMarker : GSOGeoPoint3D
    {
        public GSOGeoMarker() : base(EnumGeometryType.Marker)
        {
        }

        public GSOGeoMarker(double x, double y, double z, string text) : this()
        {
            Position = new GSOPoint3d(x, y, z);
            Text = text;
        }

        protected GSOGeoMarker(EnumGeometryType type) : base(type)
        {
        }

        public string Text { get; set; }
    }
}
