// Stand-in for GeoScene.Data.GSOLabelStyle (GeoScene globe engine, not served): a label's box, text and traction-line settings.
using System.Drawing;

namespace GeoScene.Data
{
    public class GSOLabelStyle
    {
        public GSOTextStyle TextStyle { get; set; } = new GSOTextStyle();

        public Color BackBeginColor { get; set; }

        public Color BackMidColor { get; set; }

        public Color BackEndColor { get; set; }

        public EnumLabelBackEffect BackFillEffect { get; set; }

        public Color OutlineColor { get; set; }

        public double OutlineWidth { get; set; }

        public double Opaque { get; set; }

        public double MaxVisibleDistance { get; set; }

        public double MinVisibleDistance { get; set; }

        public double TextMarginX { get; set; }

        public double TextMarginY { get; set; }

        public double TextRowGap { get; set; }

        public bool HasTracktionLine { get; set; }

        public EnumTracktionLineMode TracktionLineMode { get; set; }

        public EnumTracktionLineType TracktionLineType { get; set; }

        public double TracktionLineWidth { get; set; }

        public Color TractionLineColor { get; set; }

        public GSOPoint2d TractionLineEndPos { get; set; }

        internal GSOLabelStyle Copy()
        {
            var copy = (GSOLabelStyle)MemberwiseClone();
            copy.TextStyle = TextStyle?.Copy();
            return copy;
        }
    }
}
