// Stand-in for GeoScene.Data.GSOGeoEntity (GeoScene globe engine, not served): a geometry placed at one position, with rotation and scale.
using System.Collections.Generic;

namespace GeoScene.Data
{
    public class GSOGeoEntity : GSOGeometry
    {
        protected GSOGeoEntity(EnumGeometryType type) : base(type)
        {
        }

        public GSOPoint3d Position { get; set; }

        public GSOPoint3d OffsetMeters { get; set; }

        /// <summary>Rotation about X, Y and Z in degrees.</summary>
        public GSOPoint3d Rotation { get; protected set; }

        /// <summary>Scale along X, Y and Z.</summary>
        public GSOPoint3d ScaleXYZ { get; set; } = new GSOPoint3d(1, 1, 1);

        public void SetPosition(double x, double y, double z) => Position = new GSOPoint3d(x, y, z);

        public void SetRotation(double x, double y, double z) => Rotation = new GSOPoint3d(x, y, z);

        public void SetScale(double scale) => ScaleXYZ = new GSOPoint3d(scale, scale, scale);

        public void SetScale(double x, double y, double z) => ScaleXYZ = new GSOPoint3d(x, y, z);

        internal override IEnumerable<GSOPoint3d> Points()
        {
            yield return Position;
        }

        public override void MoveZ(double dz)
        {
            GSOPoint3d p = Position;
            p.Z += dz;
            Position = p;
        }
    }
}
