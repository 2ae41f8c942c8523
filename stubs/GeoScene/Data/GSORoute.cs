// Stand-in for GeoScene.Data.GSORoute (GeoScene globe engine, not served): the path of a moving object, as a list of points with speed settings.
using System.Collections.Generic;

namespace GeoScene.Data
{
    public class GSORoute
    {
        private readonly List<GSOPoint3d> _points = new List<GSOPoint3d>();

        public GSOPoint3d this[int index] => _points[index];

        public int Count => _points.Count;

        public void Add(GSOPoint3d point) => _points.Add(point);

        public void RemoveAll() => _points.Clear();

        public double Speed { get; set; }

        public double RotateSpeed { get; set; }

        public bool CircleRoute { get; set; }

        public EnumAltitudeMode AltitudeMode { get; set; }

        internal IEnumerable<GSOPoint3d> Points => _points;

        internal GSORoute Copy()
        {
            var copy = new GSORoute { Speed = Speed, RotateSpeed = RotateSpeed, CircleRoute = CircleRoute, AltitudeMode = AltitudeMode };
            copy._points.AddRange(_points);
            return copy;
        }
    }
}
