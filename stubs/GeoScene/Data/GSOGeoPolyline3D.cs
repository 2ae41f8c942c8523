// Stand-in for GeoScene.Data.GSOGeoPolyline3D (GeoScene globe engine, not served): a line made of parts, each a list of points.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GeoScene.Data
{
    public class GSOGeoPolyline3D : GSOGeometry
    {
        private List<GSOPoint3ds> _parts = new List<GSOPoint3ds>();

        public GSOGeoPolyline3D() : base(EnumGeometryType.Polyline)
        {
        }

        public GSOGeoPolyline3D(GSOPoint3ds points) : this()
        {
            if (points != null)
                _parts.Add(points);
        }

        public GSOPoint3ds this[int part]
        {
            get { return _parts[part]; }
            set { _parts[part] = value; }
        }

        public int PartCount => _parts.Count;

        public void AddPart(GSOPoint3ds points) => _parts.Add(points);

        public void Clear() => _parts.Clear();

        /// <summary>Reverses the order of the points of every part.</summary>
        public void Reverse()
        {
            for (int i = 0; i < _parts.Count; i++)
            {
                GSOPoint3d[] pts = _parts[i].ToArray();
                Array.Reverse(pts);
                _parts[i] = new GSOPoint3ds(pts);
            }
        }

        /// <summary>Length in metres along the surface of a sphere of the given radius (sum over parts).</summary>
        public double GetSphereLength(double radius = GeoOps.EarthRadius)
        {
            double len = 0;
            foreach (GSOPoint3ds part in _parts)
                for (int i = 1; i < part.Count; i++)
                    len += GeoOps.SphereDistance(part[i - 1], part[i], radius);
            return len;
        }

        /// <summary>Length in metres; with useZ the height differences count too.</summary>
        public double GetSpaceLength(bool useZ, double radius)
        {
            double len = 0;
            foreach (GSOPoint3ds part in _parts)
                for (int i = 1; i < part.Count; i++)
                {
                    double d = GeoOps.SphereDistance(part[i - 1], part[i], radius);
                    double dz = useZ ? part[i].Z - part[i - 1].Z : 0;
                    len += Math.Sqrt(d * d + dz * dz);
                }
            return len;
        }

        /// <summary>The piece of the first part between two distances (metres) from its start.</summary>
        public GSOGeoPolyline3D GetSegment(double start, double end)
        {
            GSOPoint3ds result = new GSOPoint3ds();
            if (_parts.Count > 0)
            {
                GSOPoint3ds part = _parts[0];
                double walked = 0;
                for (int i = 1; i < part.Count; i++)
                {
                    GSOPoint3d a = part[i - 1], b = part[i];
                    double d = GeoOps.SphereDistance(a, b, GeoOps.EarthRadius);
                    double s0 = walked, s1 = walked + d;
                    if (s1 >= start && s0 <= end && d > 0)
                    {
                        if (result.Count == 0)
                            result.Add(GeoOps.Lerp(a, b, Math.Max(0, (start - s0) / d)));
                        result.Add(GeoOps.Lerp(a, b, Math.Min(1, (end - s0) / d)));
                    }
                    walked = s1;
                }
            }
            GSOGeoPolyline3D line = (GSOGeoPolyline3D)Clone();
            line._parts = new List<GSOPoint3ds> { result };
            return line;
        }

        /// <summary>Replaces each part by a Catmull-Rom curve through its points.</summary>
        public void SmoothToSpline(bool closed = false)
        {
            for (int i = 0; i < _parts.Count; i++)
                _parts[i] = GeoOps.Spline(_parts[i], closed);
        }

        /// <summary>The area within the given distance (metres) of the line.</summary>
        public GSOGeoPolygon3D CreateBuffer(double width, bool flag, int segments, bool flag2, bool flag3 = false)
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
