// Stand-in for GeoScene.Globe.GSOColorDictionary (GeoScene globe engine, not served): colours keyed by value (for example slope or height), kept in order.
using System.Collections.Generic;
using System.Drawing;

namespace GeoScene.Globe
{
    public class GSOColorDictionary
    {
        private readonly SortedDictionary<double, Color> _colors = new SortedDictionary<double, Color>();

        public void Insert(double key, Color color) => _colors[key] = color;

        public void Clear() => _colors.Clear();
    }
}
