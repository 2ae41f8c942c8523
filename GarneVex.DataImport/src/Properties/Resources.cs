// Images of the data-import plug-in, missing from GarneVex.DataImport (no resource file in the tree): drawn.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarneVex.DataImport.Properties
{
    /// <summary>
    /// Images the import windows and the imported point layers use.
    /// </summary>
    internal static class Resources
    {
        /// <summary>Marker of imported point features: an orange dot with a white ring.</summary>
        internal static Bitmap shpPoint
        {
            get
            {
                var bmp = new Bitmap(24, 24);
                using (var g = Graphics.FromImage(bmp))
                using (var fill = new SolidBrush(Color.FromArgb(255, 250, 84, 28)))
                using (var ring = new Pen(Color.White, 2f))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.FillEllipse(fill, 4, 4, 16, 16);
                    g.DrawEllipse(ring, 4, 4, 16, 16);
                }
                return bmp;
            }
        }

        /// <summary>Help mark beside an option: a question mark in a circle.</summary>
        internal static Bitmap help_circle
        {
            get
            {
                var bmp = new Bitmap(16, 16);
                using (var g = Graphics.FromImage(bmp))
                using (var pen = new Pen(Color.FromArgb(96, 96, 96), 1.2f))
                using (var font = new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Bold, GraphicsUnit.Pixel))
                using (var brush = new SolidBrush(Color.FromArgb(96, 96, 96)))
                using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.DrawEllipse(pen, 1, 1, 13, 13);
                    g.DrawString("?", font, brush, new RectangleF(1, 1, 14, 14), format);
                }
                return bmp;
            }
        }

        /// <summary>Button of the coordinate-system setting: a cross-hair in a circle.</summary>
        internal static Bitmap CoordinateSet
        {
            get
            {
                var bmp = new Bitmap(16, 16);
                using (var g = Graphics.FromImage(bmp))
                using (var pen = new Pen(Color.FromArgb(96, 96, 96), 1.2f))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.DrawEllipse(pen, 2, 2, 11, 11);
                    g.DrawLine(pen, 7.5f, 0, 7.5f, 15);
                    g.DrawLine(pen, 0, 7.5f, 15, 7.5f);
                }
                return bmp;
            }
        }

        /// <summary>Row button of the coordinate-system setting; the same cross-hair.</summary>
        internal static Bitmap 坐标系配置icon => CoordinateSet;

        /// <summary>Row button that takes the screen centre: a dot inside four corner marks.</summary>
        internal static Bitmap 屏幕中心点
        {
            get
            {
                var bmp = new Bitmap(16, 16);
                using (var g = Graphics.FromImage(bmp))
                using (var pen = new Pen(Color.FromArgb(96, 96, 96), 1.2f))
                using (var brush = new SolidBrush(Color.FromArgb(96, 96, 96)))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.DrawLines(pen, new[] { new PointF(1, 5), new PointF(1, 1), new PointF(5, 1) });
                    g.DrawLines(pen, new[] { new PointF(10, 1), new PointF(14, 1), new PointF(14, 5) });
                    g.DrawLines(pen, new[] { new PointF(14, 10), new PointF(14, 14), new PointF(10, 14) });
                    g.DrawLines(pen, new[] { new PointF(5, 14), new PointF(1, 14), new PointF(1, 10) });
                    g.FillEllipse(brush, 5.5f, 5.5f, 4, 4);
                }
                return bmp;
            }
        }
    }
}
