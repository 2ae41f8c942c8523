using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarneVex.AiCoordsAssistant.Workbench
{
    /// <summary>The state icons beside the rows of the recognition result (a tick, an exclamation mark, a cross).</summary>
    internal static class ResultUiGlyphs
    {
        internal enum RowSignal { Ok, Warn, Fail }

        /// <summary>A new size×size bitmap; the caller owns it.</summary>
        public static Image RowIcon(RowSignal sig, int size)
        {
            switch (sig)
            {
                case RowSignal.Fail:
                    return TextCoordsUiIcons.Glyph(size, Color.FromArgb(185, 50, 50), TextCoordsUiIcons.GlyphMark.Cross);
                case RowSignal.Warn:
                    return TextCoordsUiIcons.Glyph(size, Color.FromArgb(214, 150, 0), TextCoordsUiIcons.GlyphMark.Exclamation);
                default:
                    return TextCoordsUiIcons.Glyph(size, Color.FromArgb(30, 140, 70), TextCoordsUiIcons.GlyphMark.Tick);
            }
        }
    }
}
