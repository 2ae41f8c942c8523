// Stand-in for the globe engine's camera viewpoint and extent helpers (DalnoLin.Data.Viewpoint,
// BoundingRegion): plain values kept as given.
using System.Linq;

namespace DalnoLin.Data
{
    public partial class Viewpoint
    {
        public Viewpoint()
        {
            _name = string.Empty;
        }

        public Viewpoint(string name, GeoPoint focalPoint, double heading, double pitch, double range)
        {
            _name = name;
            FocalPoint = focalPoint;
            Heading = heading;
            Pitch = pitch;
            Range = range;
        }

        /// <summary>The point the camera looks at.</summary>
        public GeoPoint FocalPoint { get; set; }

        /// <summary>Degrees clockwise from north.</summary>
        public double Heading { get; set; }

        /// <summary>Degrees; -90 looks straight down.</summary>
        public double Pitch { get; set; }

        /// <summary>Distance in metres from the camera to the focal point.</summary>
        public double Range { get; set; }

        internal Viewpoint Copy()
        {
            return new Viewpoint(_name, FocalPoint, Heading, Pitch, Range);
        }

        private void ReleaseNative()
        {
        }
    }

    public partial struct BoundingRegion
    {
        /// <summary>The smallest region holding all the points (empty input gives an empty region).</summary>
        public static BoundingRegion FromPoints(GeoPoint[] points)
        {
            var region = new BoundingRegion();
            if (points == null || points.Length == 0)
            {
                return region;
            }
            region.Rectangle = new GlobeRectangle(points.Min(p => p.Longitude), points.Min(p => p.Latitude),
                                                  points.Max(p => p.Longitude), points.Max(p => p.Latitude));
            region.MinimumHeight = points.Min(p => p.Height);
            region.MaximumHeight = points.Max(p => p.Height);
            return region;
        }
    }

    public partial struct Point3d
    {
        public Point3d(double x, double y) : this(x, y, 0.0)
        {
        }
    }
}
