// Stand-in for GeoScene.Data.GSOExtrudeStyle (GeoScene globe engine, not served): how a line or polygon is stretched into a body.
namespace GeoScene.Data
{
    public class GSOExtrudeStyle : GSOStyle
    {
        public EnumExtrudeType ExtrudeType { get; set; }

        public double ExtrudeValue { get; set; }

        public GSOStyle BodyStyle { get; set; }

        public GSOStyle TailStyle { get; set; }

        public bool BodyPartVisible { get; set; }

        public bool HeadPartVisible { get; set; }

        public bool TailPartVisible { get; set; }

        internal override void CopyParts()
        {
            BodyStyle = BodyStyle?.Clone();
            TailStyle = TailStyle?.Clone();
        }
    }
}
