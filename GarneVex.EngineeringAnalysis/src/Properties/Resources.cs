// Images of the engineering-analysis plug-in, missing from GarneVex.EngineeringAnalysis (no resource file in the tree): drawn.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarneVex.EngineeringAnalysis.Properties
{
    /// <summary>
    /// Buttons, legends and markers of the earthwork, elevation and contour windows.
    /// </summary>
    internal static class Resources
    {
        private static readonly Color Ink = Color.FromArgb(96, 96, 96);

        private static Bitmap Draw(int width, int height, Action<Graphics> paint)
        {
            var bmp = new Bitmap(width, height);
            using (var g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                paint(g);
            }
            return bmp;
        }

        private static Bitmap Swatch(Color color)
        {
            return Draw(16, 16, g =>
            {
                using (var brush = new SolidBrush(color))
                using (var pen = new Pen(Color.FromArgb(160, 160, 160)))
                {
                    g.FillRectangle(brush, 2, 2, 12, 12);
                    g.DrawRectangle(pen, 2, 2, 12, 12);
                }
            });
        }

        private static Bitmap Badge(Color color)
        {
            return Draw(24, 14, g =>
            {
                using (var path = new GraphicsPath())
                using (var brush = new SolidBrush(color))
                {
                    path.AddArc(0, 0, 6, 6, 180, 90);
                    path.AddArc(17, 0, 6, 6, 270, 90);
                    path.AddArc(17, 7, 6, 6, 0, 90);
                    path.AddArc(0, 7, 6, 6, 90, 90);
                    path.CloseFigure();
                    g.FillPath(brush, path);
                }
            });
        }

        /// <summary>Coordinate-system setting: a cross-hair in a circle.</summary>
        internal static Bitmap CoordinateSet => Draw(16, 16, g =>
        {
            using (var pen = new Pen(Ink, 1.2f))
            {
                g.DrawEllipse(pen, 2, 2, 11, 11);
                g.DrawLine(pen, 7.5f, 0, 7.5f, 15);
                g.DrawLine(pen, 0, 7.5f, 15, 7.5f);
            }
        });

        /// <summary>Marker of an elevation point: a small peak over a dot.</summary>
        internal static Bitmap ElevationPnts => Draw(16, 16, g =>
        {
            using (var brush = new SolidBrush(Color.FromArgb(255, 235, 17)))
            using (var pen = new Pen(Color.FromArgb(60, 60, 60), 1f))
            {
                var peak = new[] { new PointF(8, 1), new PointF(14, 11), new PointF(2, 11) };
                g.FillPolygon(brush, peak);
                g.DrawPolygon(pen, peak);
                g.FillEllipse(Brushes.White, 6, 11, 4, 4);
                g.DrawEllipse(pen, 6, 11, 4, 4);
            }
        });

        /// <summary>Add a point: a dot with a plus.</summary>
        internal static Bitmap addPoint => Draw(16, 16, g =>
        {
            using (var brush = new SolidBrush(Ink))
            using (var pen = new Pen(Color.FromArgb(40, 160, 60), 2f))
            {
                g.FillEllipse(brush, 1, 6, 7, 7);
                g.DrawLine(pen, 11.5f, 2, 11.5f, 10);
                g.DrawLine(pen, 7.5f, 6, 15.5f, 6);
            }
        });

        /// <summary>Delete a point: a dot with a cross.</summary>
        internal static Bitmap deletePnt => Draw(16, 16, g =>
        {
            using (var brush = new SolidBrush(Ink))
            using (var pen = new Pen(Color.FromArgb(220, 60, 60), 2f))
            {
                g.FillEllipse(brush, 1, 6, 7, 7);
                g.DrawLine(pen, 9, 2, 15, 8);
                g.DrawLine(pen, 15, 2, 9, 8);
            }
        });

        /// <summary>Delete the points in a box: dots in a dashed frame with a cross.</summary>
        internal static Bitmap deletePnts => Draw(16, 16, g =>
        {
            using (var brush = new SolidBrush(Ink))
            using (var frame = new Pen(Ink, 1f) { DashStyle = DashStyle.Dash })
            using (var pen = new Pen(Color.FromArgb(220, 60, 60), 2f))
            {
                g.DrawRectangle(frame, 1, 4, 10, 10);
                g.FillEllipse(brush, 3, 6, 3, 3);
                g.FillEllipse(brush, 7, 10, 3, 3);
                g.DrawLine(pen, 10, 1, 15, 6);
                g.DrawLine(pen, 15, 1, 10, 6);
            }
        });

        /// <summary>Legend of cut (excavation) areas: a red swatch.</summary>
        internal static Bitmap excavationRed => Swatch(Color.FromArgb(230, 60, 60));

        /// <summary>Legend of fill areas: a green swatch.</summary>
        internal static Bitmap fillGreen => Swatch(Color.FromArgb(60, 190, 90));

        /// <summary>Legend of the zero line: a dashed line.</summary>
        internal static Bitmap 零线 => Draw(16, 16, g =>
        {
            using (var pen = new Pen(Color.FromArgb(51, 236, 229), 2f) { DashStyle = DashStyle.Dash })
            {
                g.DrawLine(pen, 1, 8, 15, 8);
            }
        });

        /// <summary>Help mark: a question mark in a circle.</summary>
        internal static Bitmap help_16 => Draw(16, 16, g =>
        {
            using (var pen = new Pen(Ink, 1.2f))
            using (var font = new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Bold, GraphicsUnit.Pixel))
            using (var brush = new SolidBrush(Ink))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.DrawEllipse(pen, 1, 1, 13, 13);
                g.DrawString("?", font, brush, new RectangleF(1, 1, 14, 14), format);
            }
        });

        /// <summary>Import points: an arrow pointing down into a row of dots.</summary>
        internal static Bitmap importPnts => Draw(16, 16, g =>
        {
            using (var brush = new SolidBrush(Ink))
            using (var pen = new Pen(Color.FromArgb(40, 120, 220), 2f))
            using (var arrow = new SolidBrush(Color.FromArgb(40, 120, 220)))
            {
                g.DrawLine(pen, 8, 1, 8, 8);
                g.FillPolygon(arrow, new[] { new PointF(4, 7), new PointF(12, 7), new PointF(8, 11) });
                g.FillEllipse(brush, 1, 12, 3, 3);
                g.FillEllipse(brush, 6.5f, 12, 3, 3);
                g.FillEllipse(brush, 12, 12, 3, 3);
            }
        });

        /// <summary>Remove triangles: a triangle with a cross.</summary>
        internal static Bitmap removeTriangles => Draw(16, 16, g =>
        {
            using (var tri = new Pen(Ink, 1.2f))
            using (var pen = new Pen(Color.FromArgb(220, 60, 60), 2f))
            {
                g.DrawPolygon(tri, new[] { new PointF(1, 14), new PointF(7, 3), new PointF(12, 14) });
                g.DrawLine(pen, 10, 1, 15, 6);
                g.DrawLine(pen, 15, 1, 10, 6);
            }
        });

        /// <summary>Mark of functions of the entry-level edition: a blue tag.</summary>
        internal static Bitmap 入门小 => Badge(Color.FromArgb(64, 140, 230));

        /// <summary>Mark of functions of the basic member edition: a gold tag.</summary>
        internal static Bitmap vip简单2 => Badge(Color.FromArgb(230, 180, 40));

        /// <summary>Tip picture of the contour types: a thick base line, a major and a minor line.</summary>
        internal static Bitmap typeinfo => Draw(120, 48, g =>
        {
            g.Clear(Color.White);
            using (var baseLine = new Pen(Color.FromArgb(200, 90, 30), 3f))
            using (var major = new Pen(Color.FromArgb(200, 90, 30), 2f))
            using (var minor = new Pen(Color.FromArgb(200, 90, 30), 1f))
            {
                g.DrawBezier(baseLine, 5, 12, 40, 2, 80, 22, 115, 12);
                g.DrawBezier(major, 5, 26, 40, 16, 80, 36, 115, 26);
                g.DrawBezier(minor, 5, 40, 40, 30, 80, 50, 115, 40);
            }
        });

        /// <summary>Tip picture of the line widths: lines of one, two and three pixels.</summary>
        internal static Bitmap widthinfo => Draw(120, 48, g =>
        {
            g.Clear(Color.White);
            for (int i = 1; i <= 3; i++)
            {
                using (var pen = new Pen(Ink, i))
                {
                    g.DrawLine(pen, 10, 12 * i, 110, 12 * i);
                }
            }
        });
    }
}
