// Program D's images of DalnoLin.BasePlugin, missing from the tree (no resource file in the tree): each drawn as a plain
// glyph (a shape for what the button does), the ones without a shape carrying the first letters of their name.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DalnoLin.BasePlugin.Properties
{
    /// <summary>
    /// Images of the base plug-in's buttons, tree nodes and account panels. Each read draws a new bitmap.
    /// </summary>
    internal static class Resources
    {
        private static readonly Color Ink = Color.FromArgb(64, 120, 200);
        private static readonly Color Good = Color.FromArgb(60, 160, 80);
        private static readonly Color Bad = Color.FromArgb(210, 70, 60);
        private static readonly Color Gold = Color.FromArgb(200, 150, 40);

        // Help marks and pickers beside options.
        internal static Bitmap help_circle => Question(16);
        internal static Bitmap help_circle_2x => Question(32);
        internal static Bitmap 组_6299 => Question(16);
        internal static Bitmap 应用_提取坐标 => Crosshair(Ink);
        internal static Bitmap 屏幕中心点 => Crosshair(Good);
        internal static Bitmap 坐标系配置icon => Globe(Ink);
        internal static Bitmap 坐标系新建 => WithPlus(Globe(Ink));
        internal static Bitmap epsg => Label("EPSG", Ink);
        internal static Bitmap prj => Label("PRJ", Ink);

        // File and list operations.
        internal static Bitmap 导入 => Arrow(Ink, true);
        internal static Bitmap 导出 => Arrow(Good, false);
        internal static Bitmap 导入KML => Label("KML", Ink);
        internal static Bitmap 同豪转换 => Label("TH", Gold);
        internal static Bitmap delete => Cross(Bad);
        internal static Bitmap 删除 => Cross(Bad);
        internal static Bitmap rename => Pencil(Ink);
        internal static Bitmap 重命名 => Pencil(Ink);
        internal static Bitmap 编辑 => Pencil(Good);
        internal static Bitmap _ref => Refresh(Ink);
        internal static Bitmap 收藏 => Star(Gold, true);
        internal static Bitmap 取消收藏 => Star(Gold, false);
        internal static Bitmap 设备列表 => List(Ink);
        internal static Bitmap 工具箱 => Box(Gold);
        internal static Bitmap 添加方案 => WithPlus(Folder(Ink));

        // Map objects and analyses.
        internal static Bitmap osgb => Block(Ink);
        internal static Bitmap polygon => Polygon(Ink);
        internal static Bitmap 选择区域 => Polygon(Good);
        internal static Bitmap 绘制开挖面 => WithPen(Polygon(Ink));
        internal static Bitmap 选择开挖面 => Polygon(Good);
        internal static Bitmap digCase => Folder(Ink);
        internal static Bitmap digPit => Pit(Ink);
        internal static Bitmap 挖坑 => Pit(Ink);
        internal static Bitmap 坑列表 => List(Gold);
        internal static Bitmap 沿线挖坑2 => Pit(Good);
        internal static Bitmap 选中线挖坑1 => Pit(Gold);
        internal static Bitmap 多边形挖坑2 => Polygon(Gold);
        internal static Bitmap 挖坑设置 => Gear(Ink);
        internal static Bitmap 清除最后一个挖坑 => Cross(Gold);
        internal static Bitmap 清除所有挖坑 => Cross(Bad);

        // Account and project panels.
        internal static Bitmap vip => Label("VIP", Gold);
        internal static Bitmap vip大 => Label("VIP", Gold, 48);
        internal static Bitmap vip简单 => Label("VIP", Ink);
        internal static Bitmap vip简单2 => Label("VIP", Color.Gray);
        internal static Bitmap svip20 => Label("SVIP", Gold, 20);
        internal static Bitmap novip => Label("VIP", Color.Gray);
        internal static Bitmap globeLogo => Globe(Ink, 64);

        private static Bitmap Question(int size) => Draw(size, (g, s) =>
        {
            using (var pen = new Pen(Color.Gray, s / 12f))
            using (var font = new Font(FontFamily.GenericSansSerif, s * 0.45f, FontStyle.Bold, GraphicsUnit.Pixel))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.DrawEllipse(pen, 1, 1, s - 3, s - 3);
                g.DrawString("?", font, Brushes.Gray, new RectangleF(0, 0, s, s), format);
            }
        });

        private static Bitmap Crosshair(Color color) => Draw(24, (g, s) =>
        {
            using (var pen = new Pen(color, 2))
            {
                g.DrawEllipse(pen, 5, 5, 14, 14);
                g.DrawLine(pen, 12, 1, 12, 9);
                g.DrawLine(pen, 12, 15, 12, 23);
                g.DrawLine(pen, 1, 12, 9, 12);
                g.DrawLine(pen, 15, 12, 23, 12);
            }
        });

        private static Bitmap Globe(Color color, int size = 24) => Draw(size, (g, s) =>
        {
            using (var pen = new Pen(color, s / 12f))
            {
                g.DrawEllipse(pen, 2, 2, s - 5, s - 5);
                g.DrawEllipse(pen, s / 3f, 2, s / 3f, s - 5);
                g.DrawLine(pen, 2, s / 2f, s - 3, s / 2f);
            }
        });

        private static Bitmap Arrow(Color color, bool down) => Draw(24, (g, s) =>
        {
            using (var pen = new Pen(color, 2))
            {
                g.DrawLines(pen, new[] { new Point(3, 15), new Point(3, 21), new Point(21, 21), new Point(21, 15) });
                g.DrawLine(pen, 12, 2, 12, 16);
                int tip = down ? 16 : 2, back = down ? 10 : 8;
                g.DrawLines(pen, new[] { new Point(7, back), new Point(12, tip), new Point(17, back) });
            }
        });

        private static Bitmap Cross(Color color) => Draw(24, (g, s) =>
        {
            using (var pen = new Pen(color, 3))
            {
                g.DrawLine(pen, 5, 5, 19, 19);
                g.DrawLine(pen, 19, 5, 5, 19);
            }
        });

        private static Bitmap Pencil(Color color) => Draw(24, (g, s) =>
        {
            using (var pen = new Pen(color, 2))
            {
                g.DrawPolygon(pen, new[] { new Point(4, 20), new Point(5, 15), new Point(16, 4), new Point(20, 8), new Point(9, 19) });
                g.DrawLine(pen, 14, 6, 18, 10);
            }
        });

        private static Bitmap Refresh(Color color) => Draw(24, (g, s) =>
        {
            using (var pen = new Pen(color, 2))
            {
                g.DrawArc(pen, 4, 4, 16, 16, 30, 300);
                g.DrawLines(pen, new[] { new Point(20, 4), new Point(20, 10), new Point(14, 10) });
            }
        });

        private static Bitmap Star(Color color, bool filled) => Draw(24, (g, s) =>
        {
            var points = new PointF[10];
            for (int i = 0; i < 10; i++)
            {
                double r = i % 2 == 0 ? 10 : 4.5, a = System.Math.PI * (i / 5.0 - 0.5);
                points[i] = new PointF((float)(12 + r * System.Math.Cos(a)), (float)(12 + r * System.Math.Sin(a)));
            }
            using (var pen = new Pen(color, 1.5f))
            using (var brush = new SolidBrush(color))
            {
                if (filled) g.FillPolygon(brush, points);
                g.DrawPolygon(pen, points);
            }
        });

        private static Bitmap List(Color color) => Draw(24, (g, s) =>
        {
            using (var pen = new Pen(color, 2))
            using (var brush = new SolidBrush(color))
            {
                for (int y = 5; y <= 19; y += 7)
                {
                    g.FillEllipse(brush, 2, y - 2, 4, 4);
                    g.DrawLine(pen, 9, y, 22, y);
                }
            }
        });

        private static Bitmap Box(Color color) => Draw(24, (g, s) =>
        {
            using (var pen = new Pen(color, 2))
            {
                g.DrawRectangle(pen, 2, 8, 20, 13);
                g.DrawRectangle(pen, 8, 4, 8, 4);
                g.DrawLine(pen, 2, 13, 22, 13);
            }
        });

        private static Bitmap Folder(Color color) => Draw(24, (g, s) =>
        {
            using (var pen = new Pen(color, 2))
            {
                g.DrawLines(pen, new[] { new Point(2, 6), new Point(9, 6), new Point(11, 8), new Point(22, 8), new Point(22, 20), new Point(2, 20), new Point(2, 6) });
            }
        });

        private static Bitmap Block(Color color) => Draw(24, (g, s) =>
        {
            using (var pen = new Pen(color, 2))
            {
                g.DrawPolygon(pen, new[] { new Point(4, 8), new Point(12, 4), new Point(20, 8), new Point(20, 18), new Point(12, 22), new Point(4, 18) });
                g.DrawLine(pen, 4, 8, 12, 12);
                g.DrawLine(pen, 20, 8, 12, 12);
                g.DrawLine(pen, 12, 12, 12, 22);
            }
        });

        private static Bitmap Polygon(Color color) => Draw(24, (g, s) =>
        {
            using (var pen = new Pen(color, 2))
            {
                g.DrawPolygon(pen, new[] { new Point(3, 8), new Point(12, 2), new Point(21, 9), new Point(18, 21), new Point(6, 20) });
            }
        });

        private static Bitmap Pit(Color color) => Draw(24, (g, s) =>
        {
            using (var pen = new Pen(color, 2))
            {
                g.DrawLine(pen, 1, 8, 5, 8);
                g.DrawLine(pen, 19, 8, 23, 8);
                g.DrawLines(pen, new[] { new Point(5, 8), new Point(8, 18), new Point(16, 18), new Point(19, 8) });
            }
        });

        private static Bitmap Gear(Color color) => Draw(24, (g, s) =>
        {
            using (var pen = new Pen(color, 2))
            {
                for (int i = 0; i < 8; i++)
                {
                    double a = System.Math.PI * i / 4;
                    g.DrawLine(pen, (float)(12 + 6 * System.Math.Cos(a)), (float)(12 + 6 * System.Math.Sin(a)),
                        (float)(12 + 10 * System.Math.Cos(a)), (float)(12 + 10 * System.Math.Sin(a)));
                }
                g.DrawEllipse(pen, 6, 6, 12, 12);
            }
        });

        private static Bitmap Label(string text, Color color, int size = 24) => Draw(size, (g, s) =>
        {
            using (var font = new Font(FontFamily.GenericSansSerif, s * (text.Length > 3 ? 0.24f : 0.3f), FontStyle.Bold, GraphicsUnit.Pixel))
            using (var brush = new SolidBrush(color))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.DrawString(text, font, brush, new RectangleF(0, 0, s, s), format);
            }
        });

        /// <summary>The glyph with a small plus at its lower right corner.</summary>
        private static Bitmap WithPlus(Bitmap bmp)
        {
            using (var g = Graphics.FromImage(bmp))
            using (var pen = new Pen(Good, 2))
            {
                g.DrawLine(pen, 18, 14, 18, 22);
                g.DrawLine(pen, 14, 18, 22, 18);
            }
            return bmp;
        }

        /// <summary>The glyph with a pen stroke across its lower right corner.</summary>
        private static Bitmap WithPen(Bitmap bmp)
        {
            using (var g = Graphics.FromImage(bmp))
            using (var pen = new Pen(Gold, 2))
            {
                g.DrawLine(pen, 14, 22, 22, 14);
            }
            return bmp;
        }

        private static Bitmap Draw(int size, System.Action<Graphics, int> paint)
        {
            var bmp = new Bitmap(size, size);
            using (var g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                paint(g, size);
            }
            return bmp;
        }
    }
}
