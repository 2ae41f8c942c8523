// Stand-in for GeoScene.Data.GSOGeoPoint3D (GeoScene globe engine, not served): a point geometry.
namespace GeoScene.Data
{
    public class GSOGeoPoint3D : GSOGeoEntity
    {
        public GSOGeoPoint3D() : base(EnumGeometryType.Point)
        {
        }

        public GSOGeoPoint3D(double x, double y, double z) : this()
        {
            Position = new GSOPoint3d(x, y, z);
        }

        protected GSOGeoPoint3D(EnumGeometryType type) : base(type)
        {
        }

        public double X { get { return Position.X; } set { GSOPoint3d p = Position; p.X = value; Position = p; } }

        public double Y { get { return Position.Y; } set { GSOPoint3d p = Position; p.Y = value; Position = p; } }

        public double Z { get { return Position.Z; } set { GSOPoint3d p = Position; p.Z = value; Position = p; } }
    }
}
