// Stand-in for GeoScene.Data.GSOTextStyle (GeoScene globe engine, not served): text font, colour and outline settings.
using System.Drawing;

namespace GeoScene.Data
{
    public class GSOTextStyle
    {
        public EnumAlign Alignment { get; set; }

        public string FontName { get; set; }

        public double FontSize { get; set; }

        public Color ForeColor { get; set; }

        public bool Outline { get; set; }

        public Color OutlineColor { get; set; }

        public int OutlineWeight { get; set; }

        public double CharacterExtraGap { get; set; }

        public double FontHeight { get; set; }

        public bool Italic { get; set; }

        internal GSOTextStyle Copy() => (GSOTextStyle)MemberwiseClone();
    }
}
