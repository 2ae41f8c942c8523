// Stand-in for GeoScene.Data.GSOPlanePoint (GeoScene globe engine, not served): one point of a profile section, with its colours.
using System.Drawing;

namespace GeoScene.Data
{
    public class GSOPlanePoint
    {
        public GSOPoint2d PlaneCoor { get; set; }

        public Color HeightColor { get; set; }

        public Color IntensityColor { get; set; }

        public Color RealColor { get; set; }

        public Color ReturnNumColor { get; set; }
    }
}
