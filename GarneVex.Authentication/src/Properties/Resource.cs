// The images of the sign-in and licence forms (the part ships no resource file): plain drawn glyphs and badges.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarneVex.Authentication.Properties
{
    /// <summary>
    /// Images the login panels, licence form, account page and purchase prompts show.
    /// </summary>
    internal static class Resource
    {
        private static readonly Color Blue = Color.FromArgb(43, 87, 154);
        private static readonly Color Grey = Color.FromArgb(160, 160, 160);
        private static readonly Color Gold = Color.FromArgb(230, 170, 40);

        /// <summary>Phone box glyph.</summary>
        internal static Bitmap Phone => Glyph(g =>
        {
            g.DrawRectangle(GlyphPen, 5, 1, 6, 13);
            g.DrawLine(GlyphPen, 7, 12, 9, 12);
        });

        /// <summary>Password box glyph: a padlock.</summary>
        internal static Bitmap Password => Glyph(g =>
        {
            g.DrawArc(GlyphPen, 5, 1, 6, 8, 180, 180);
            g.FillRectangle(Brushes.Gray, 3, 6, 10, 8);
        });

        /// <summary>Verification-code box glyph: a shield.</summary>
        internal static Bitmap code => Glyph(g =>
        {
            g.DrawPolygon(GlyphPen, new[] { new Point(8, 1), new Point(14, 3), new Point(13, 10), new Point(8, 14), new Point(3, 10), new Point(2, 3) });
            g.DrawLines(GlyphPen, new[] { new Point(5, 8), new Point(7, 10), new Point(11, 5) });
        });

        // The three licence kinds of FrmLicense and UcOutLine (file, dongle, server), selected (blue) and not (grey).
        internal static Bitmap licenFile => Tab(Blue, 0);
        internal static Bitmap licenseFileUnSelected => Tab(Grey, 0);
        internal static Bitmap licenseHard => Tab(Blue, 1);
        internal static Bitmap licenseHardUnSelected => Tab(Grey, 1);
        internal static Bitmap licenseServer => Tab(Blue, 2);
        internal static Bitmap licenseServerUnSelected => Tab(Grey, 2);

        // Member-level badges: grey for no membership, blue for the entry level, gold for the paid levels.
        internal static Bitmap vip大灰 => Badge(Grey, 32);
        internal static Bitmap 入门大 => Badge(Blue, 32);
        internal static Bitmap 入门小 => Badge(Blue, 16);
        internal static Bitmap vip大 => Badge(Gold, 32);
        internal static Bitmap vip大2 => Badge(Gold, 32);
        internal static Bitmap svip32 => Badge(Color.FromArgb(200, 120, 20), 32);

        /// <summary>About (account page): a circled bar.</summary>
        internal static Bitmap 关于 => Glyph(g =>
        {
            g.DrawEllipse(GlyphPen, 1, 1, 13, 13);
            g.DrawLine(GlyphPen, 8, 6, 8, 11);
            g.FillRectangle(Brushes.Gray, 7, 3, 2, 2);
        });

        /// <summary>Sign-out (account page): an arrow leaving a door.</summary>
        internal static Bitmap 退出 => Glyph(g =>
        {
            g.DrawLines(GlyphPen, new[] { new Point(9, 2), new Point(2, 2), new Point(2, 13), new Point(9, 13) });
            g.DrawLine(GlyphPen, 6, 8, 14, 8);
            g.DrawLines(GlyphPen, new[] { new Point(11, 5), new Point(14, 8), new Point(11, 11) });
        });

        /// <summary>Touch-gesture guide of FormTouchPurchaseMsg: two finger tips and their spread.</summary>
        internal static Bitmap touch_gesture_guide
        {
            get
            {
                var bmp = new Bitmap(160, 100);
                using (var g = Graphics.FromImage(bmp))
                using (var pen = new Pen(Blue, 3) { EndCap = LineCap.ArrowAnchor })
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.FillEllipse(Brushes.LightGray, 60, 35, 16, 16);
                    g.FillEllipse(Brushes.LightGray, 84, 49, 16, 16);
                    g.DrawLine(pen, 62, 37, 30, 15);
                    g.DrawLine(pen, 98, 63, 130, 85);
                }
                return bmp;
            }
        }

        private static Pen GlyphPen => new Pen(Color.Gray, 1.5f);

        private static Bitmap Glyph(System.Action<Graphics> draw)
        {
            var bmp = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                draw(g);
            }
            return bmp;
        }

        /// <summary>A 100 x 28 tab face with the kind's glyph: 0 a sheet, 1 a key, 2 a server box.</summary>
        private static Bitmap Tab(Color color, int kind)
        {
            var bmp = new Bitmap(100, 28);
            using (var g = Graphics.FromImage(bmp))
            using (var pen = new Pen(color, 2))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawLine(pen, 0, 27, 99, 27);
                switch (kind)
                {
                    case 0:
                        g.DrawRectangle(pen, 43, 4, 14, 18);
                        break;
                    case 1:
                        g.DrawEllipse(pen, 38, 8, 10, 10);
                        g.DrawLine(pen, 48, 13, 62, 13);
                        g.DrawLine(pen, 58, 13, 58, 18);
                        break;
                    default:
                        g.DrawRectangle(pen, 40, 4, 20, 8);
                        g.DrawRectangle(pen, 40, 14, 20, 8);
                        break;
                }
            }
            return bmp;
        }

        private static Bitmap Badge(Color color, int size)
        {
            var bmp = new Bitmap(size, size);
            using (var g = Graphics.FromImage(bmp))
            using (var brush = new SolidBrush(color))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillEllipse(brush, 1, 1, size - 3, size - 3);
                float s = size / 32f;
                g.FillPolygon(Brushes.White, new[] { new PointF(9 * s, 11 * s), new PointF(16 * s, 23 * s), new PointF(23 * s, 11 * s), new PointF(19 * s, 11 * s), new PointF(16 * s, 17 * s), new PointF(13 * s, 11 * s) });
            }
            return bmp;
        }
    }
}
