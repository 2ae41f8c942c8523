// Stand-in for GeoScene.Data.GSOPoint3d (GeoScene globe engine, not served): a plain 3D point value.
namespace GeoScene.Data
{
    public struct GSOPoint3d
    {
        private double _x, _y, _z;
        private bool _set;

        public GSOPoint3d(double x, double y, double z)
        {
            _x = x;
            _y = y;
            _z = z;
            _set = true;
        }

        /// <summary>A point that holds no coordinates yet (IsEmpty answers true).</summary>
        public static GSOPoint3d Empty => new GSOPoint3d();

        public static GSOPoint3d Zero => new GSOPoint3d(0, 0, 0);

        public double X { get { return _x; } set { _x = value; _set = true; } }

        public double Y { get { return _y; } set { _y = value; _set = true; } }

        public double Z { get { return _z; } set { _z = value; _set = true; } }

        public bool IsEmpty() => !_set;

        public bool IsZero() => _x == 0 && _y == 0 && _z == 0;

        public static bool operator ==(GSOPoint3d a, GSOPoint3d b) => a._set == b._set && a._x == b._x && a._y == b._y && a._z == b._z;

        public static bool operator !=(GSOPoint3d a, GSOPoint3d b) => !(a == b);

        public override bool Equals(object obj) => obj is GSOPoint3d p && p == this;

        public override int GetHashCode() => _x.GetHashCode() ^ (_y.GetHashCode() << 1) ^ (_z.GetHashCode() << 2);
    }
}
