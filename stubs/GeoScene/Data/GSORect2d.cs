// Stand-in for GeoScene.Data.GSORect2d (GeoScene globe engine, not served): a plain 2D bounds value.
namespace GeoScene.Data
{
    public struct GSORect2d
    {
        public GSORect2d(double left, double bottom, double right, double top)
        {
            Left = left;
            Bottom = bottom;
            Right = right;
            Top = top;
        }

        public double Left { get; set; }

        public double Bottom { get; set; }

        public double Right { get; set; }

        public double Top { get; set; }

        public double Width => Right - Left;

        public double Height => Top - Bottom;

        public GSOPoint2d Center => new GSOPoint2d((Left + Right) / 2, (Top + Bottom) / 2);

        public bool IsEmpty() => Width <= 0 || Height <= 0;

        public bool Contains(GSORect2d other) => other.Left >= Left && other.Right <= Right && other.Bottom >= Bottom && other.Top <= Top;

        public bool HasIntersection(GSORect2d other) => other.Left <= Right && other.Right >= Left && other.Bottom <= Top && other.Top >= Bottom;

        /// <summary>The bounds of a set of points (all zero when there are none).</summary>
        internal static GSORect2d Of(System.Collections.Generic.IEnumerable<GSOPoint3d> points)
        {
            bool any = false;
            double l = 0, b = 0, r = 0, t = 0;
            foreach (GSOPoint3d p in points)
            {
                if (!any) { l = r = p.X; b = t = p.Y; any = true; continue; }
                if (p.X < l) l = p.X;
                if (p.X > r) r = p.X;
                if (p.Y < b) b = p.Y;
                if (p.Y > t) t = p.Y;
            }
            return new GSORect2d(l, b, r, t);
        }
    }
}
