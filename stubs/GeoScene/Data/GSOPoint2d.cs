// Stand-in for GeoScene.Data.GSOPoint2d (GeoScene globe engine, not served): a plain 2D point value.
namespace GeoScene.Data
{
    public struct GSOPoint2d
    {
        public GSOPoint2d(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }
}
