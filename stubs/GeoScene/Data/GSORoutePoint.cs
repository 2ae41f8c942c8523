// Stand-in for GeoScene.Data.GSORoutePoint (GeoScene globe engine, not served): one point of a route.
namespace GeoScene.Data
{
    public class GSORoutePoint
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }
    }
}
