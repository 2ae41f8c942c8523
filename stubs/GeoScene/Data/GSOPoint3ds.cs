// Stand-in for GeoScene.Data.GSOPoint3ds (GeoScene globe engine, not served): an ordered list of 3D points.
using System.Collections.Generic;

namespace GeoScene.Data
{
    public class GSOPoint3ds
    {
        private readonly List<GSOPoint3d> _points = new List<GSOPoint3d>();

        public GSOPoint3ds()
        {
        }

        public GSOPoint3ds(GSOPoint3d[] points)
        {
            if (points != null)
                _points.AddRange(points);
        }

        public int Count => _points.Count;

        public GSOPoint3d this[int index]
        {
            get { return _points[index]; }
            set { _points[index] = value; }
        }

        public void Add(GSOPoint3d point) => _points.Add(point);

        public void AddRange(GSOPoint3d[] points) => _points.AddRange(points ?? new GSOPoint3d[0]);

        public void Insert(int index, GSOPoint3d point) => _points.Insert(index, point);

        public void Remove(int index) => _points.RemoveAt(index);

        public GSOPoint3d[] ToArray() => _points.ToArray();

        internal GSOPoint3ds Copy() => new GSOPoint3ds(_points.ToArray());
    }
}
