// Stand-in for DevExpress.XtraBars.BarItemImageOptions (DevExpress is not served): a bar item's small and large images (an SVG image is kept; nothing renders it).
using System;
using System.Drawing;
using DevExpress.Utils.Svg;

namespace DevExpress.XtraBars
{
    public class BarItemImageOptions
    {
        private Image image, largeImage;

        internal event EventHandler Changed;

        public Image Image
        {
            get { return image; }
            set { image = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        internal Image LargeImage
        {
            get { return largeImage; }
            set { largeImage = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public SvgImage SvgImage { get; set; }
    }
}
