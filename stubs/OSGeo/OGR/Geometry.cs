// Stand-in for OSGeo.OGR.Geometry (GDAL is not served): points, lines, rings and polygons as OGR builds them, with their parts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace OSGeo.OGR
{
    public class Geometry : IDisposable
    {
        private readonly wkbGeometryType _type;
        private readonly List<double[]> _points;
        private readonly List<Geometry> _parts;

        internal Geometry(wkbGeometryType type, List<double[]> points = null, List<Geometry> parts = null)
        {
            _type = type;
            _points = points ?? new List<double[]>();
            _parts = parts ?? new List<Geometry>();
        }

        public wkbGeometryType GetGeometryType()
        {
            return _type;
        }

        public bool IsEmpty()
        {
            return _points.Count == 0 && _parts.All(p => p.IsEmpty());
        }

        public Geometry Clone()
        {
            return new Geometry(_type, _points.Select(p => (double[])p.Clone()).ToList(), _parts.Select(p => p.Clone()).ToList());
        }

        /// <summary>The parts: the rings of a polygon, or the members of a multi-geometry.</summary>
        public int GetGeometryCount()
        {
            return _parts.Count;
        }

        public Geometry GetGeometryRef(int index)
        {
            return index >= 0 && index < _parts.Count ? _parts[index] : null;
        }

        public int GetPointCount()
        {
            return _points.Count;
        }

        /// <summary>Fills x, y and (when the array has room) z; z is 0 for 2D shapes.</summary>
        public void GetPoint(int index, double[] argout)
        {
            if (index < 0 || index >= _points.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }
            double[] point = _points[index];
            for (int i = 0; i < argout.Length && i < 3; i++)
            {
                argout[i] = i < point.Length ? point[i] : 0;
            }
        }

        public void Dispose()
        {
        }
    }
}
