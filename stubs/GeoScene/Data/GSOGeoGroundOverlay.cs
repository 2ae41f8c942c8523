// Stand-in for GeoScene.Data.GSOGeoGroundOverlay (GeoScene globe engine, not served): an image laid on the ground over given bounds.
using System.Collections.Generic;

namespace GeoScene.Data
{
    public class GSOGeoGroundOverlay : GSOGeometry
    {
        public GSOGeoGroundOverlay() : base(EnumGeometryType.GroundOverlay)
        {
        }

        public new GSORect2d Bounds { get; set; }

        public string FileName { get; set; }

        public double Rotation { get; set; }

        /// <summary>Scales the bounds about their centre.</summary>
        public void Scale(double x, double y, double z)
        {
            GSOPoint2d c = Bounds.Center;
            double hw = Bounds.Width / 2 * x, hh = Bounds.Height / 2 * y;
            Bounds = new GSORect2d(c.X - hw, c.Y - hh, c.X + hw, c.Y + hh);
        }

        internal override IEnumerable<GSOPoint3d> Points()
        {
            yield return new GSOPoint3d(Bounds.Left, Bounds.Bottom, 0);
            yield return new GSOPoint3d(Bounds.Right, Bounds.Top, 0);
        }
    }
}
