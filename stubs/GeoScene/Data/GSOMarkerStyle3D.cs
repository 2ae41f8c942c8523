// Stand-in for GeoScene.Data.GSOMarkerStyle3D (GeoScene globe engine, not served): a marker style's icon and text settings.
using System.Drawing;

namespace GeoScene.Data
{
    public class GSOMarkerStyle3D : GSOStyle
    {
        public string IconPath { get; set; }

        public Color IconColor { get; set; }

        public double IconScale { get; set; }

        // A marker shows its icon until it is hidden (显示图标 starts ticked).
        public bool IconVisible { get; set; } = true;

        public EnumAlign Align { get; set; }

        public GSOTextStyle TextStyle { get; set; }

        public bool TextVisible { get; set; }

        internal override void CopyParts() => TextStyle = TextStyle?.Copy();
    }
}
