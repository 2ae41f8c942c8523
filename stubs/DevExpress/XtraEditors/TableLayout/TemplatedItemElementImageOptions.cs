// Stand-in for DevExpress.XtraEditors.TableLayout.TemplatedItemElementImageOptions (DevExpress is not served): how a template element places its image.
using System;
using System.Drawing;

namespace DevExpress.XtraEditors.TableLayout
{
    public class TemplatedItemElementImageOptions
    {
        public TileItemContentAlignment ImageAlignment { get; set; }

        public TileItemImageScaleMode ImageScaleMode { get; set; }

        /// <summary>Where an image of the given size is drawn in the bounds.</summary>
        internal Rectangle Place(Rectangle bounds, Size size)
        {
            Size shown = size;
            if (ImageScaleMode == TileItemImageScaleMode.Stretch) return bounds;
            if (ImageScaleMode == TileItemImageScaleMode.ZoomInside
                || ImageScaleMode == TileItemImageScaleMode.Squeeze && (size.Width > bounds.Width || size.Height > bounds.Height))
            {
                double scale = Math.Min(bounds.Width / (double)Math.Max(1, size.Width), bounds.Height / (double)Math.Max(1, size.Height));
                shown = new Size((int)(size.Width * scale), (int)(size.Height * scale));
            }
            return new Rectangle(bounds.X + (bounds.Width - shown.Width) / 2, bounds.Y + (bounds.Height - shown.Height) / 2, shown.Width, shown.Height);
        }
    }
}
