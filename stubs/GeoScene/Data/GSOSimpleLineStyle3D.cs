// Stand-in for GeoScene.Data.GSOSimpleLineStyle3D (GeoScene globe engine, not served): a line style's settings.
using System.Drawing;

namespace GeoScene.Data
{
    public class GSOSimpleLineStyle3D : GSOStyle
    {
        public Color LineColor { get; set; }

        public double LineWidth { get; set; }

        public EnumLineType LineType { get; set; }

        public GSOArrowStyle ArrowStyle { get; set; }

        public bool ArrowVisible { get; set; }

        public bool UsingDepthTest { get; set; }

        public bool UsingSingleColor { get; set; }

        public bool VertexVisible { get; set; }

        internal override void CopyParts() => ArrowStyle = (GSOArrowStyle)ArrowStyle?.Clone();
    }
}
