// Stand-in for GeoScene.Data.GSOElecLineStyle3D (GeoScene globe engine, not served): the style of a power line's wires.
using System.Drawing;

namespace GeoScene.Data
{
    public class GSOElecLineStyle3D : GSOStyle
    {
        public Color LineColor { get; set; }

        public double Radius { get; set; }

        public int Slice { get; set; }

        public double CurveFactor { get; set; }
    }
}
