// Stand-in for GeoScene.Data.GSOGeoPolygon3D (GeoScene globe engine, not served): a polygon made of rings (parts), each a list of points.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GeoScene.Data
{
    public class GSOGeoPolygon3D : GSOGeometry
    {
        private List<GSOPoint3ds> _parts = new List<GSOPoint3ds>();

        public GSOGeoPolygon3D() : this(EnumGeometryType.Polygon)
        {
        }

        public GSOGeoPolygon3D(GSOPoint3ds points) : this()
        {
            if (points != null)
                _parts.Add(points);
        }

        /// <summary>A plain polygon with the rings, name and placement of another polygon (for example a water surface).</summary>
        public GSOGeoPolygon3D(GSOGeoPolygon3D other) : this()
        {
            if (other == null)
                return;
            _parts = other._parts.ConvertAll(p => p.Copy());
            Name = other.Name;
            AltitudeMode = other.AltitudeMode;
            Style = other.Style;
            ExtrudeStyle = other.ExtrudeStyle;
            Label = other.Label;
        }

        protected GSOGeoPolygon3D(EnumGeometryType type) : base(type)
        {
        }

        public GSOPoint3ds this[int part]
        {
            get { return _parts[part]; }
            set { _parts[part] = value; }
        }

        public int PartCount => _parts.Count;

        public void AddPart(GSOPoint3ds points) => _parts.Add(points);

        public void Clear() => _parts.Clear();

        public void Reverse()
        {
            for (int i = 0; i < _parts.Count; i++)
            {
                GSOPoint3d[] pts = _parts[i].ToArray();
                Array.Reverse(pts);
                _parts[i] = new GSOPoint3ds(pts);
            }
        }

        /// <summary>Area in square metres (outer ring minus the others), on a local plane.</summary>
        public double Area => GeoOps.Area(_parts);

        /// <summary>Moves every point by the given offsets (same units as the points).</summary>
        public void MoveXY(double dx, double dy)
        {
            foreach (GSOPoint3ds part in _parts)
                for (int i = 0; i < part.Count; i++)
                {
                    GSOPoint3d p = part[i];
                    p.X += dx;
                    p.Y += dy;
                    part[i] = p;
                }
        }

        /// <summary>Sets the height of every point.</summary>
        public void SetAltitude(double z)
        {
            foreach (GSOPoint3ds part in _parts)
                for (int i = 0; i < part.Count; i++)
                {
                    GSOPoint3d p = part[i];
                    p.Z = z;
                    part[i] = p;
                }
        }

        public GSOGeoWater ConvertToGeoWater() => new GSOGeoWater(this);

        /// <summary>The polygon grown by the given distance (metres); 0 gives a copy of its outline.</summary>
        public GSOGeoPolygon3D CreateBuffer(double width, bool flag, int segments, bool flag2, bool flag3)
        {
            return GeoOps.Buffer(this, width, segments);
        }

        internal List<GSOPoint3ds> Parts => _parts;

        protected override void CopyParts()
        {
            _parts = _parts.ConvertAll(p => p.Copy());
        }

        internal override IEnumerable<GSOPoint3d> Points() => _parts.SelectMany(p => p.ToArray());

        public override void MoveZ(double dz) => GeoOps.MoveZ(_parts, dz);
    }
}
