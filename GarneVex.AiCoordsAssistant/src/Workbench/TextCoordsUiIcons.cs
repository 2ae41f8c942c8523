using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarneVex.AiCoordsAssistant.Workbench
{
    /// <summary>
    /// Icons drawn in code: the file-format thumbnails (a page with the extension on a coloured band) used when
    /// no bitmap is shipped, and the recognition tier marks. Each call returns a new bitmap the caller owns.
    /// </summary>
    internal static class TextCoordsUiIcons
    {
        internal enum GlyphMark { Tick, Exclamation, Cross, Question }

        public static Image FormatDat(int size) => FormatPage(size, "DAT", Color.FromArgb(124, 92, 196));
        public static Image FormatTxt(int size) => FormatPage(size, "TXT", Color.FromArgb(230, 126, 34));
        public static Image FormatCsv(int size) => FormatPage(size, "CSV", Color.FromArgb(33, 150, 83));
        public static Image FormatXls(int size) => FormatPage(size, "XLS", Color.FromArgb(30, 111, 63));
        public static Image FormatXlsx(int size) => FormatPage(size, "XLSX", Color.FromArgb(21, 128, 61));

        public static Image TierReliable(int size) => Glyph(size, Color.FromArgb(30, 120, 60), GlyphMark.Tick);
        public static Image TierMaybe(int size) => Glyph(size, Color.FromArgb(160, 120, 0), GlyphMark.Question);
        public static Image TierException(int size) => Glyph(size, Color.FromArgb(200, 90, 20), GlyphMark.Exclamation);
        public static Image TierFailed(int size) => Glyph(size, Color.FromArgb(90, 90, 95), GlyphMark.Cross);

        /// <summary>A filled circle with a white mark.</summary>
        internal static Image Glyph(int size, Color fill, GlyphMark mark)
        {
            size = size > 0 ? size : 16;
            var bmp = new Bitmap(size, size);
            using (var g = Graphics.FromImage(bmp))
            using (var brush = new SolidBrush(fill))
            using (var pen = new Pen(Color.White, System.Math.Max(1.5f, size / 8f)) { StartCap = LineCap.Round, EndCap = LineCap.Round })
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillEllipse(brush, 0, 0, size - 1, size - 1);
                float s = size;
                switch (mark)
                {
                    case GlyphMark.Tick:
                        g.DrawLines(pen, new[] { new PointF(s * 0.27f, s * 0.52f), new PointF(s * 0.43f, s * 0.68f), new PointF(s * 0.73f, s * 0.35f) });
                        break;
                    case GlyphMark.Cross:
                        g.DrawLine(pen, s * 0.32f, s * 0.32f, s * 0.68f, s * 0.68f);
                        g.DrawLine(pen, s * 0.68f, s * 0.32f, s * 0.32f, s * 0.68f);
                        break;
                    case GlyphMark.Exclamation:
                        g.DrawLine(pen, s * 0.5f, s * 0.24f, s * 0.5f, s * 0.56f);
                        g.DrawLine(pen, s * 0.5f, s * 0.74f, s * 0.5f, s * 0.75f);
                        break;
                    default:
                        DrawCentredText(g, "?", s, Color.White, FontStyle.Bold, 0.62f);
                        break;
                }
            }

            return bmp;
        }

        private static Image FormatPage(int size, string ext, Color band)
        {
            size = size > 0 ? size : 32;
            var bmp = new Bitmap(size, size);
            using (var g = Graphics.FromImage(bmp))
            using (var paper = new SolidBrush(Color.White))
            using (var border = new Pen(Color.FromArgb(190, 196, 204)))
            using (var bandBrush = new SolidBrush(band))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                float s = size;
                var page = new RectangleF(s * 0.16f, s * 0.06f, s * 0.68f, s * 0.88f);
                g.FillRectangle(paper, page);
                g.DrawRectangle(border, page.X, page.Y, page.Width, page.Height);
                var label = new RectangleF(s * 0.06f, s * 0.52f, s * 0.88f, s * 0.3f);
                g.FillRectangle(bandBrush, label);
                using (var font = new Font(FontFamily.GenericSansSerif, System.Math.Max(5f, s * (ext.Length > 3 ? 0.17f : 0.21f)), FontStyle.Bold, GraphicsUnit.Pixel))
                using (var white = new SolidBrush(Color.White))
                using (var fmt = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    g.DrawString(ext, font, white, label, fmt);
            }

            return bmp;
        }

        internal static void DrawCentredText(Graphics g, string text, float size, Color color, FontStyle style, float scale)
        {
            using (var font = new Font(FontFamily.GenericSansSerif, System.Math.Max(5f, size * scale), style, GraphicsUnit.Pixel))
            using (var brush = new SolidBrush(color))
            using (var fmt = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                g.DrawString(text, font, brush, new RectangleF(0, 0, size, size), fmt);
        }
    }
}
