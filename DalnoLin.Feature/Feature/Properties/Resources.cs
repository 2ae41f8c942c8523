// Program D's feature plug-in images, missing from DalnoLin.Feature (no resource file in the tree): each drawn as a plain glyph.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DalnoLin.Feature.Properties
{
    /// <summary>
    /// Images of the feature windows' buttons, the template and label-background placeholders and the label backgrounds.
    /// </summary>
    internal static class Resources
    {
        private static readonly Color Ink = Color.FromArgb(64, 120, 200);

        /// <summary>Help: a circled question mark.</summary>
        internal static Bitmap help_circle => Draw(16, g =>
        {
            using (var pen = new Pen(Color.Gray, 1.5f))
                g.DrawEllipse(pen, 1, 1, 13, 13);
            Text(g, "?", 16, Color.Gray);
        });

        /// <summary>Remove: a grey circle with a cross.</summary>
        internal static Bitmap cancel_circle_Gray => Draw(16, g =>
        {
            using (var brush = new SolidBrush(Color.Gray))
                g.FillEllipse(brush, 1, 1, 14, 14);
            using (var pen = new Pen(Color.White, 2))
            {
                g.DrawLine(pen, 5, 5, 11, 11);
                g.DrawLine(pen, 11, 5, 5, 11);
            }
        });

        /// <summary>Add: a plus.</summary>
        internal static Bitmap 加 => Draw(16, g =>
        {
            using (var pen = new Pen(Ink, 2))
            {
                g.DrawLine(pen, 8, 2, 8, 14);
                g.DrawLine(pen, 2, 8, 14, 8);
            }
        });

        /// <summary>Select object: an arrow cursor.</summary>
        internal static Bitmap xuanzhongduixiang => Line(new[] { new PointF(6, 4), new PointF(6, 24), new PointF(11, 19), new PointF(15, 27), new PointF(18, 26), new PointF(14, 18), new PointF(21, 18), new PointF(6, 4) });

        /// <summary>Move: a cross of arrows.</summary>
        internal static Bitmap modelmove => Draw(32, g =>
        {
            using (var pen = new Pen(Ink, 2) { StartCap = LineCap.ArrowAnchor, EndCap = LineCap.ArrowAnchor })
            {
                g.DrawLine(pen, 16, 3, 16, 29);
                g.DrawLine(pen, 3, 16, 29, 16);
            }
        });

        /// <summary>Insert node: a line with a new node.</summary>
        internal static Bitmap charujiedian => Nodes(new[] { new PointF(4, 26), new PointF(16, 10), new PointF(28, 22) }, 1);

        /// <summary>Delete node: a line with a crossed node.</summary>
        internal static Bitmap delnode => Draw(32, g =>
        {
            DrawNodes(g, new[] { new PointF(4, 26), new PointF(16, 10), new PointF(28, 22) }, -1);
            using (var pen = new Pen(Color.IndianRed, 2))
            {
                g.DrawLine(pen, 11, 5, 21, 15);
                g.DrawLine(pen, 21, 5, 11, 15);
            }
        });

        /// <summary>Continue drawing: a line going on as dashes.</summary>
        internal static Bitmap jixuhuizhi => Draw(32, g =>
        {
            DrawNodes(g, new[] { new PointF(4, 26), new PointF(14, 14) }, -1);
            using (var pen = new Pen(Ink, 2) { DashStyle = DashStyle.Dash })
                g.DrawLine(pen, 14, 14, 28, 4);
        });

        /// <summary>Reverse: two opposite arrows.</summary>
        internal static Bitmap nixu => Draw(32, g =>
        {
            using (var pen = new Pen(Ink, 2) { EndCap = LineCap.ArrowAnchor })
            {
                g.DrawLine(pen, 4, 11, 28, 11);
                g.DrawLine(pen, 28, 21, 4, 21);
            }
        });

        /// <summary>Split line: a line cut in two.</summary>
        internal static Bitmap splitline => Draw(32, g =>
        {
            DrawNodes(g, new[] { new PointF(3, 26), new PointF(13, 16) }, -1);
            DrawNodes(g, new[] { new PointF(19, 16), new PointF(29, 6) }, -1);
        });

        /// <summary>Split polygon: an area with a cutting line.</summary>
        internal static Bitmap splitpolygon => Draw(32, g =>
        {
            using (var brush = new SolidBrush(Color.FromArgb(100, Ink)))
                g.FillRectangle(brush, 4, 6, 24, 20);
            using (var pen = new Pen(Color.IndianRed, 2) { DashStyle = DashStyle.Dash })
                g.DrawLine(pen, 10, 2, 22, 30);
        });

        /// <summary>Merge: two overlapping areas.</summary>
        internal static Bitmap hebing => Draw(32, g =>
        {
            using (var brush = new SolidBrush(Color.FromArgb(110, Ink)))
            {
                g.FillRectangle(brush, 3, 5, 16, 16);
                g.FillRectangle(brush, 13, 11, 16, 16);
            }
        });

        /// <summary>Line to polygon and back: an outline and an arrow.</summary>
        internal static Bitmap transferbetweenlineandpolygon => Draw(32, g =>
        {
            using (var pen = new Pen(Ink, 2))
                g.DrawPolygon(pen, new[] { new PointF(4, 26), new PointF(10, 6), new PointF(26, 10), new PointF(22, 26) });
            using (var pen = new Pen(Color.SeaGreen, 2) { StartCap = LineCap.ArrowAnchor, EndCap = LineCap.ArrowAnchor })
                g.DrawLine(pen, 10, 16, 20, 16);
        });

        /// <summary>Form icon: a small marker pin.</summary>
        internal static Image ico1 => Draw(32, g =>
        {
            using (var brush = new SolidBrush(Ink))
                g.FillEllipse(brush, 8, 3, 16, 16);
            using (var pen = new Pen(Ink, 3))
                g.DrawLine(pen, 16, 18, 16, 29);
        });

        /// <summary>Default template picture: a framed landscape sign.</summary>
        internal static Bitmap 模板默认图 => Placeholder(96, 96);

        /// <summary>Default label background picture: a framed landscape sign.</summary>
        internal static Bitmap 标签背景默认图 => Placeholder(96, 48);

        /// <summary>Default fill picture of extruded sides and areas: a plain grid.</summary>
        internal static Bitmap PolygonDefault => Draw(64, g =>
        {
            g.Clear(Color.FromArgb(220, 225, 232));
            using (var pen = new Pen(Color.FromArgb(160, 170, 185)))
            {
                for (int i = 0; i <= 64; i += 16)
                {
                    g.DrawLine(pen, i, 0, i, 64);
                    g.DrawLine(pen, 0, i, 64, i);
                }
            }
        });

        /// <summary>Label backgrounds: rounded panels of six colours.</summary>
        internal static Bitmap bg1 => Panel(Color.FromArgb(0, 122, 204));
        internal static Bitmap bg2 => Panel(Color.FromArgb(230, 126, 34));
        internal static Bitmap bg3 => Panel(Color.FromArgb(39, 174, 96));
        internal static Bitmap bg4 => Panel(Color.FromArgb(192, 57, 43));
        internal static Bitmap bg5 => Panel(Color.FromArgb(142, 68, 173));
        internal static Bitmap bg6 => Panel(Color.FromArgb(44, 62, 80));

        /// <summary>Label gradient presets: swatches running from the preset's begin colour through its middle colour to its end colour.</summary>
        internal static Bitmap 青 => Gradient(Color.FromArgb(19, 194, 194), Color.FromArgb(92, 219, 211), Color.FromArgb(181, 245, 236));
        internal static Bitmap 橙 => Gradient(Color.FromArgb(250, 140, 22), Color.FromArgb(255, 192, 105), Color.FromArgb(255, 231, 186));
        internal static Bitmap 紫 => Gradient(Color.FromArgb(146, 84, 222), Color.FromArgb(179, 127, 235), Color.FromArgb(239, 219, 255));
        internal static Bitmap 绿 => Gradient(Color.FromArgb(82, 196, 26), Color.FromArgb(149, 222, 100), Color.FromArgb(217, 247, 190));
        internal static Bitmap 黄 => Gradient(Color.FromArgb(250, 173, 20), Color.FromArgb(255, 214, 102), Color.FromArgb(255, 241, 184));
        internal static Bitmap 红 => Gradient(Color.FromArgb(245, 34, 45), Color.FromArgb(255, 120, 117), Color.FromArgb(255, 204, 199));

        private static Bitmap Gradient(Color begin, Color mid, Color end)
        {
            return Draw(96, 24, g =>
            {
                using (var brush = new LinearGradientBrush(new Rectangle(0, 0, 96, 24), begin, end, LinearGradientMode.Horizontal))
                {
                    brush.InterpolationColors = new ColorBlend { Colors = new[] { begin, mid, end }, Positions = new[] { 0f, 0.5f, 1f } };
                    g.FillRectangle(brush, 0, 0, 96, 24);
                }
            });
        }

        private static Bitmap Draw(int size, Action<Graphics> draw)
        {
            return Draw(size, size, draw);
        }

        private static Bitmap Draw(int width, int height, Action<Graphics> draw)
        {
            var bmp = new Bitmap(width, height);
            using (var g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                draw(g);
            }
            return bmp;
        }

        private static void Text(Graphics g, string text, int size, Color color)
        {
            using (var font = new Font(FontFamily.GenericSansSerif, size * 0.55f, FontStyle.Bold, GraphicsUnit.Pixel))
            using (var brush = new SolidBrush(color))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                g.DrawString(text, font, brush, new RectangleF(0, 0, size, size), format);
        }

        private static Bitmap Line(PointF[] points)
        {
            return Draw(32, g =>
            {
                using (var pen = new Pen(Ink, 2))
                    g.DrawLines(pen, points);
            });
        }

        private static Bitmap Nodes(PointF[] points, int highlighted)
        {
            return Draw(32, g => DrawNodes(g, points, highlighted));
        }

        private static void DrawNodes(Graphics g, PointF[] points, int highlighted)
        {
            using (var pen = new Pen(Ink, 2))
                g.DrawLines(pen, points);
            for (int i = 0; i < points.Length; i++)
            {
                using (var brush = new SolidBrush(i == highlighted ? Color.SeaGreen : Ink))
                    g.FillRectangle(brush, points[i].X - 3, points[i].Y - 3, 6, 6);
            }
        }

        private static Bitmap Placeholder(int width, int height)
        {
            return Draw(width, height, g =>
            {
                g.Clear(Color.FromArgb(236, 238, 242));
                using (var pen = new Pen(Color.FromArgb(170, 176, 186), 2))
                {
                    g.DrawRectangle(pen, 1, 1, width - 3, height - 3);
                    g.DrawLines(pen, new[] { new PointF(width * 0.15f, height * 0.8f), new PointF(width * 0.4f, height * 0.4f), new PointF(width * 0.6f, height * 0.65f), new PointF(width * 0.72f, height * 0.5f), new PointF(width * 0.88f, height * 0.8f) });
                    g.DrawEllipse(pen, width * 0.68f, height * 0.18f, height * 0.16f, height * 0.16f);
                }
            });
        }

        private static Bitmap Panel(Color color)
        {
            return Draw(96, 40, g =>
            {
                using (var path = new GraphicsPath())
                {
                    path.AddArc(0, 0, 12, 12, 180, 90);
                    path.AddArc(83, 0, 12, 12, 270, 90);
                    path.AddArc(83, 27, 12, 12, 0, 90);
                    path.AddArc(0, 27, 12, 12, 90, 90);
                    path.CloseFigure();
                    using (var brush = new LinearGradientBrush(new Rectangle(0, 0, 96, 40), ControlPaint.Light(color), color, LinearGradientMode.Vertical))
                        g.FillPath(brush, path);
                }
            });
        }

        private static class ControlPaint
        {
            public static Color Light(Color color)
            {
                return Color.FromArgb(color.A, Math.Min(255, color.R + 60), Math.Min(255, color.G + 60), Math.Min(255, color.B + 60));
            }
        }
    }
}
