// Program G's page-button images of GarneVex.Controls, missing from the tree (no resource file in the tree): the four arrows of Control_Page, drawn.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarneVex.Controls.Properties
{
    /// <summary>
    /// Images that Control_Page puts on its first/previous/next/last buttons.
    /// </summary>
    internal static class Resources
    {
        /// <summary>首页: bar and left arrow.</summary>
        internal static Image 首页 => Arrow(left: true, bar: true);

        /// <summary>上一页: left arrow.</summary>
        internal static Image 上一页 => Arrow(left: true, bar: false);

        /// <summary>下一页: right arrow.</summary>
        internal static Image 下一页 => Arrow(left: false, bar: false);

        /// <summary>末页: right arrow and bar.</summary>
        internal static Image 末页 => Arrow(left: false, bar: true);

        private static Image Arrow(bool left, bool bar)
        {
            var bmp = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(bmp))
            using (var brush = new SolidBrush(Color.FromArgb(96, 96, 96)))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                PointF[] tri = left
                    ? new[] { new PointF(11, 3), new PointF(11, 13), new PointF(5, 8) }
                    : new[] { new PointF(5, 3), new PointF(5, 13), new PointF(11, 8) };
                g.FillPolygon(brush, tri);
                if (bar)
                    g.FillRectangle(brush, left ? 3 : 11, 3, 2, 10);
            }
            return bmp;
        }
    }
}
