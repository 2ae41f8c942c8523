// Program G's button images of GarneVex.PluginCommon, missing from the tree (no resource file in the tree): each drawn as a plain glyph.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarneVex.PluginCommon.Properties
{
    /// <summary>
    /// Images that the coordinate controls put on their picture buttons and grid rows.
    /// </summary>
    internal static class Resources
    {
        private static readonly Color Ink = Color.FromArgb(64, 120, 200);

        /// <summary>Import by EPSG code: the letters "EPSG".</summary>
        internal static Bitmap epsg => Label("EPSG");

        /// <summary>Import a .prj file: the letters "PRJ".</summary>
        internal static Bitmap prj => Label("PRJ");

        /// <summary>应用_提取坐标 (take coordinates): a cross-hair.</summary>
        internal static Bitmap 应用_提取坐标 => Draw(g =>
        {
            using (var pen = new Pen(Ink, 2))
            {
                g.DrawEllipse(pen, 5, 5, 14, 14);
                g.DrawLine(pen, 12, 1, 12, 23);
                g.DrawLine(pen, 1, 12, 23, 12);
            }
        });

        /// <summary>组_6299 (change the longitude format): two opposite arrows.</summary>
        internal static Bitmap 组_6299 => Draw(g =>
        {
            using (var pen = new Pen(Ink, 2))
            {
                pen.EndCap = LineCap.ArrowAnchor;
                g.DrawLine(pen, 3, 8, 21, 8);
                g.DrawLine(pen, 21, 16, 3, 16);
            }
        });

        /// <summary>应用坐标系 (use the project's coordinate system): a globe.</summary>
        internal static Bitmap 应用坐标系 => Draw(g =>
        {
            using (var pen = new Pen(Ink, 2))
            {
                g.DrawEllipse(pen, 2, 2, 20, 20);
                g.DrawEllipse(pen, 8, 2, 8, 20);
                g.DrawLine(pen, 2, 12, 22, 12);
            }
        });

        /// <summary>管理 (manage): three list lines.</summary>
        internal static Bitmap 管理 => Draw(g =>
        {
            using (var pen = new Pen(Ink, 2))
            {
                g.DrawLine(pen, 3, 6, 21, 6);
                g.DrawLine(pen, 3, 12, 21, 12);
                g.DrawLine(pen, 3, 18, 21, 18);
            }
        });

        private static Bitmap Label(string text) => Draw(g =>
        {
            using (var font = new Font(FontFamily.GenericSansSerif, text.Length > 3 ? 5.5f : 7f, FontStyle.Bold))
            using (var brush = new SolidBrush(Ink))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.DrawString(text, font, brush, new RectangleF(0, 0, 24, 24), format);
            }
        });

        private static Bitmap Draw(System.Action<Graphics> paint)
        {
            var bmp = new Bitmap(24, 24);
            using (var g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                paint(g);
            }
            return bmp;
        }
    }
}
