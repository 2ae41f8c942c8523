// Stand-in for GeoScene.Data.GSOGeoDynamicMarker (GeoScene globe engine, not served): an animated marker; playing only flips its state.
namespace GeoScene.Data
{
    public class GSOGeoDynamicMarker : GSOGeoMarker
    {
        public GSOGeoDynamicMarker() : base(EnumGeometryType.DynamicMarker)
        {
        }
    }
}
