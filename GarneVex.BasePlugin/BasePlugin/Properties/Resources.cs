// Program G's images of GarneVex.BasePlugin, missing from the tree (no resource file in the tree): each drawn as a
// plain glyph, the labelled ones carrying the letters of their resource name.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarneVex.BasePlugin.Properties
{
    /// <summary>
    /// Images of the base plug-in's buttons, tree nodes, markers and account panel.
    /// </summary>
    internal static class Resources
    {
        private static readonly Color Ink = Color.FromArgb(64, 120, 200);
        private static readonly Color Good = Color.FromArgb(60, 160, 80);
        private static readonly Color Bad = Color.FromArgb(210, 70, 60);
        private static readonly Color Gold = Color.FromArgb(200, 150, 40);

        #region status

        /// <summary>A warning triangle.</summary>
        internal static Bitmap Warning => Draw(g =>
        {
            using (var pen = new Pen(Gold, 2))
            {
                g.DrawPolygon(pen, new[] { new Point(12, 2), new Point(22, 21), new Point(2, 21) });
                g.DrawLine(pen, 12, 8, 12, 15);
                g.DrawLine(pen, 12, 17, 12, 19);
            }
        });

        /// <summary>A check mark in a circle.</summary>
        internal static Bitmap success => Draw(g =>
        {
            using (var pen = new Pen(Good, 2))
            {
                g.DrawEllipse(pen, 2, 2, 20, 20);
                g.DrawLines(pen, new[] { new Point(7, 12), new Point(11, 16), new Point(17, 8) });
            }
        });

        /// <summary>A cross in a circle.</summary>
        internal static Bitmap faile => Draw(g =>
        {
            using (var pen = new Pen(Bad, 2))
            {
                g.DrawEllipse(pen, 2, 2, 20, 20);
                g.DrawLine(pen, 8, 8, 16, 16);
                g.DrawLine(pen, 16, 8, 8, 16);
            }
        });

        /// <summary>A question mark in a circle.</summary>
        internal static Bitmap help_circle => Question(24);

        /// <summary>The question mark in a circle at twice the size.</summary>
        internal static Bitmap help_circle_2x => Question(48);

        #endregion

        #region map objects

        /// <summary>A round place marker.</summary>
        internal static Bitmap placemark_circle => Draw(g =>
        {
            using (var brush = new SolidBrush(Bad))
            using (var pen = new Pen(Color.White, 2))
            {
                g.FillEllipse(brush, 4, 4, 16, 16);
                g.DrawEllipse(pen, 4, 4, 16, 16);
            }
        });

        /// <summary>A polygon outline.</summary>
        internal static Bitmap polygon => Draw(g =>
        {
            using (var pen = new Pen(Ink, 2))
            {
                g.DrawPolygon(pen, new[] { new Point(3, 8), new Point(12, 2), new Point(21, 9), new Point(18, 21), new Point(6, 20) });
            }
        });

        /// <summary>A point of a point layer.</summary>
        internal static Bitmap shpPoint => Draw(g =>
        {
            using (var brush = new SolidBrush(Ink))
            {
                g.FillEllipse(brush, 8, 8, 8, 8);
            }
        });

        /// <summary>Oblique model: a block seen at an angle.</summary>
        internal static Bitmap osgb => Draw(g =>
        {
            using (var pen = new Pen(Ink, 2))
            {
                g.DrawPolygon(pen, new[] { new Point(4, 8), new Point(12, 4), new Point(20, 8), new Point(20, 18), new Point(12, 22), new Point(4, 18) });
                g.DrawLine(pen, 4, 8, 12, 12);
                g.DrawLine(pen, 20, 8, 12, 12);
                g.DrawLine(pen, 12, 12, 12, 22);
            }
        });

        /// <summary>A dig plan: a folder.</summary>
        internal static Bitmap digCase => Folder(Ink);

        /// <summary>A dig pit: a sunken rectangle.</summary>
        internal static Bitmap digPit => Draw(g =>
        {
            using (var pen = new Pen(Ink, 2))
            {
                g.DrawLine(pen, 1, 8, 5, 8);
                g.DrawLine(pen, 19, 8, 23, 8);
                g.DrawLines(pen, new[] { new Point(5, 8), new Point(8, 18), new Point(16, 18), new Point(19, 8) });
            }
        });

        /// <summary>绘制开挖面 (draw a dig polygon): a polygon with a pen tip.</summary>
        internal static Bitmap 绘制开挖面 => Draw(g =>
        {
            using (var pen = new Pen(Ink, 2))
            {
                g.DrawPolygon(pen, new[] { new Point(2, 10), new Point(10, 4), new Point(16, 10), new Point(10, 20) });
                g.DrawLine(pen, 14, 22, 22, 14);
            }
        });

        /// <summary>选择开挖面 (pick a dig polygon): a polygon and an arrow.</summary>
        internal static Bitmap 选择开挖面 => Draw(g =>
        {
            using (var pen = new Pen(Ink, 2))
            {
                g.DrawPolygon(pen, new[] { new Point(2, 10), new Point(10, 3), new Point(17, 9), new Point(10, 18) });
                g.FillPolygon(Brushes.DimGray, new[] { new Point(13, 12), new Point(22, 18), new Point(18, 19), new Point(20, 23), new Point(17, 23), new Point(16, 20), new Point(13, 22) });
            }
        });

        /// <summary>设备列表 (list of items): three list lines with bullets.</summary>
        internal static Bitmap 设备列表 => Draw(g =>
        {
            using (var pen = new Pen(Ink, 2))
            {
                for (int y = 6; y <= 18; y += 6)
                {
                    g.DrawLine(pen, 3, y, 5, y);
                    g.DrawLine(pen, 8, y, 21, y);
                }
            }
        });

        #endregion

        #region commands

        /// <summary>A pencil, for renaming.</summary>
        internal static Bitmap rename => Pencil();

        /// <summary>编辑 (edit): a pencil.</summary>
        internal static Bitmap 编辑 => Pencil();

        /// <summary>删除 (delete): a cross.</summary>
        internal static Bitmap 删除 => Draw(g =>
        {
            using (var pen = new Pen(Bad, 2))
            {
                g.DrawLine(pen, 6, 6, 18, 18);
                g.DrawLine(pen, 18, 6, 6, 18);
            }
        });

        /// <summary>添加方案 (add a plan): a plus sign.</summary>
        internal static Bitmap 添加方案 => Draw(g =>
        {
            using (var pen = new Pen(Ink, 2))
            {
                g.DrawLine(pen, 12, 4, 12, 20);
                g.DrawLine(pen, 4, 12, 20, 12);
            }
        });

        /// <summary>导入KML (import a KML file): the letters "KML".</summary>
        internal static Bitmap 导入KML => Label("KML", Ink);

        /// <summary>工具箱 (tool box): a box with a handle.</summary>
        internal static Bitmap 工具箱 => Draw(g =>
        {
            using (var pen = new Pen(Ink, 2))
            {
                g.DrawRectangle(pen, 3, 9, 18, 11);
                g.DrawRectangle(pen, 9, 5, 6, 4);
                g.DrawLine(pen, 3, 14, 21, 14);
            }
        });

        /// <summary>同豪转换 (convert): two opposite arrows.</summary>
        internal static Bitmap 同豪转换 => Draw(g =>
        {
            using (var pen = new Pen(Ink, 2))
            {
                pen.EndCap = LineCap.ArrowAnchor;
                g.DrawLine(pen, 3, 8, 21, 8);
                g.DrawLine(pen, 21, 16, 3, 16);
            }
        });

        /// <summary>订单 (orders): a sheet with lines.</summary>
        internal static Bitmap 订单 => Draw(g =>
        {
            using (var pen = new Pen(Ink, 2))
            {
                g.DrawRectangle(pen, 5, 3, 14, 18);
                g.DrawLine(pen, 8, 9, 16, 9);
                g.DrawLine(pen, 8, 14, 16, 14);
            }
        });

        /// <summary>联系 (contact): a speech bubble.</summary>
        internal static Bitmap 联系 => Draw(g =>
        {
            using (var pen = new Pen(Ink, 2))
            {
                g.DrawEllipse(pen, 3, 3, 18, 14);
                g.DrawLine(pen, 8, 16, 6, 21);
            }
        });

        /// <summary>退出 (sign out): an arrow leaving a door.</summary>
        internal static Bitmap 退出 => Draw(g =>
        {
            using (var pen = new Pen(Ink, 2))
            {
                g.DrawLines(pen, new[] { new Point(12, 4), new Point(4, 4), new Point(4, 20), new Point(12, 20) });
                pen.EndCap = LineCap.ArrowAnchor;
                g.DrawLine(pen, 9, 12, 21, 12);
            }
        });

        #endregion

        #region account and membership

        /// <summary>A person's outline, for a user without a picture.</summary>
        internal static Bitmap defaultProfilePic => Person();

        /// <summary>默认头像 (default portrait): a person's outline.</summary>
        internal static Bitmap 默认头像 => Person();

        /// <summary>A crossed-out badge, for no membership.</summary>
        internal static Bitmap novip => Draw(g =>
        {
            using (var pen = new Pen(Color.Gray, 2))
            {
                g.DrawEllipse(pen, 2, 2, 20, 20);
                g.DrawLine(pen, 5, 19, 19, 5);
            }
        });

        /// <summary>Membership badge: the letters "VIP".</summary>
        internal static Bitmap vip大 => Label("VIP", Gold);

        /// <summary>Membership badge: the letters "VIP".</summary>
        internal static Bitmap vip简单 => Label("VIP", Gold);

        /// <summary>Membership badge: the letters "VIP".</summary>
        internal static Bitmap vip简单2 => Label("VIP", Gold);

        /// <summary>Membership badge: the letters "SVIP".</summary>
        internal static Bitmap svip2 => Label("SVIP", Gold);

        /// <summary>入门小 (small entry-level badge): the letters "VIP".</summary>
        internal static Bitmap 入门小 => Label("VIP", Gold);

        /// <summary>免费账号 (free account) banner: a grey band.</summary>
        internal static Bitmap 免费账号 => Band(Color.FromArgb(230, 230, 230));

        /// <summary>入门会员 (entry member) banner: a blue band.</summary>
        internal static Bitmap 入门会员 => Band(Color.FromArgb(200, 220, 245));

        /// <summary>基础会员 (basic member) banner: an amber band.</summary>
        internal static Bitmap 基础会员 => Band(Color.FromArgb(245, 220, 190));

        /// <summary>专业会员 (professional member) banner: a dark band.</summary>
        internal static Bitmap 专业会员 => Band(Color.FromArgb(60, 60, 70));

        /// <summary>专题地图 (thematic maps): a folded map.</summary>
        internal static Bitmap 专题地图 => Draw(g =>
        {
            using (var pen = new Pen(Ink, 2))
            {
                g.DrawLines(pen, new[] { new Point(2, 6), new Point(8, 3), new Point(16, 6), new Point(22, 3), new Point(22, 18), new Point(16, 21), new Point(8, 18), new Point(2, 21), new Point(2, 6) });
                g.DrawLine(pen, 8, 3, 8, 18);
                g.DrawLine(pen, 16, 6, 16, 21);
            }
        });

        /// <summary>高级特效 (advanced effects): a star.</summary>
        internal static Bitmap 高级特效 => Draw(g =>
        {
            using (var brush = new SolidBrush(Gold))
            {
                g.FillPolygon(brush, new[] { new Point(12, 2), new Point(15, 9), new Point(22, 9), new Point(16, 14), new Point(18, 21), new Point(12, 17), new Point(6, 21), new Point(8, 14), new Point(2, 9), new Point(9, 9) });
            }
        });

        /// <summary>精品资源 (selected resources): stacked layers.</summary>
        internal static Bitmap 精品资源 => Draw(g =>
        {
            using (var pen = new Pen(Ink, 2))
            {
                g.DrawPolygon(pen, new[] { new Point(12, 3), new Point(21, 8), new Point(12, 13), new Point(3, 8) });
                g.DrawLines(pen, new[] { new Point(3, 12), new Point(12, 17), new Point(21, 12) });
                g.DrawLines(pen, new[] { new Point(3, 16), new Point(12, 21), new Point(21, 16) });
            }
        });

        /// <summary>成果导出 (export results): an arrow out of a tray.</summary>
        internal static Bitmap 成果导出 => Draw(g =>
        {
            using (var pen = new Pen(Ink, 2))
            {
                g.DrawLines(pen, new[] { new Point(3, 14), new Point(3, 21), new Point(21, 21), new Point(21, 14) });
                pen.EndCap = LineCap.ArrowAnchor;
                g.DrawLine(pen, 12, 17, 12, 3);
            }
        });

        /// <summary>项目默认图片 (default project picture): a landscape.</summary>
        internal static Bitmap 项目默认图片 => Draw(g =>
        {
            using (var pen = new Pen(Ink, 2))
            using (var brush = new SolidBrush(Gold))
            {
                g.DrawRectangle(pen, 2, 4, 20, 16);
                g.DrawLines(pen, new[] { new Point(3, 18), new Point(9, 11), new Point(13, 15), new Point(16, 12), new Point(21, 18) });
                g.FillEllipse(brush, 15, 6, 4, 4);
            }
        });

        #endregion

        private static Bitmap Question(int size) => Draw(size, g =>
        {
            float s = size / 24f;
            using (var pen = new Pen(Ink, 2 * s))
            using (var font = new Font(FontFamily.GenericSansSerif, 10 * s, FontStyle.Bold, GraphicsUnit.Pixel))
            using (var brush = new SolidBrush(Ink))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.DrawEllipse(pen, 2 * s, 2 * s, 20 * s, 20 * s);
                g.DrawString("?", font, brush, new RectangleF(0, 0, size, size), format);
            }
        });

        private static Bitmap Pencil() => Draw(g =>
        {
            using (var pen = new Pen(Ink, 2))
            {
                g.DrawPolygon(pen, new[] { new Point(4, 20), new Point(5, 15), new Point(16, 4), new Point(20, 8), new Point(9, 19) });
                g.DrawLine(pen, 14, 6, 18, 10);
            }
        });

        private static Bitmap Folder(Color color) => Draw(g =>
        {
            using (var pen = new Pen(color, 2))
            {
                g.DrawLines(pen, new[] { new Point(2, 6), new Point(9, 6), new Point(11, 8), new Point(22, 8), new Point(22, 20), new Point(2, 20), new Point(2, 6) });
            }
        });

        private static Bitmap Person() => Draw(g =>
        {
            using (var brush = new SolidBrush(Color.Gray))
            {
                g.FillEllipse(brush, 8, 3, 8, 8);
                g.FillPie(brush, 3, 13, 18, 18, 180, 180);
            }
        });

        private static Bitmap Band(Color color)
        {
            var bmp = new Bitmap(320, 80);
            using (var g = Graphics.FromImage(bmp))
            using (var brush = new SolidBrush(color))
            {
                g.FillRectangle(brush, 0, 0, bmp.Width, bmp.Height);
            }
            return bmp;
        }

        private static Bitmap Label(string text, Color color) => Draw(g =>
        {
            using (var font = new Font(FontFamily.GenericSansSerif, text.Length > 3 ? 5.5f : 7f, FontStyle.Bold))
            using (var brush = new SolidBrush(color))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.DrawString(text, font, brush, new RectangleF(0, 0, 24, 24), format);
            }
        });

        private static Bitmap Draw(System.Action<Graphics> paint) => Draw(24, paint);

        private static Bitmap Draw(int size, System.Action<Graphics> paint)
        {
            var bmp = new Bitmap(size, size);
            using (var g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                paint(g);
            }
            return bmp;
        }
    }
}
