// Stand-in for GeoScene.Data.GSOGeoArrow (GeoScene globe engine, not served): an arrow shape drawn along a control line.
namespace GeoScene.Data
{
    public class GSOGeoArrow : GSOGeoPolygon3D
    {
        public GSOGeoArrow() : base(EnumGeometryType.Arrow)
        {
        }

        public GSOGeoPolyline3D ControlLine { get; set; }
    }
}
