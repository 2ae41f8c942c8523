// Stand-in for DevExpress.Utils.ImageOptions (DevExpress is not served): the image a control shows.
using System;
using System.Drawing;
using DevExpress.Utils.Svg;

namespace DevExpress.Utils
{
    public class ImageOptions
    {
        private Image image;
        private SvgImage svgImage;
        private Size svgImageSize;

        /// <summary>Raised when the image settings change, so the owner can show them.</summary>
        internal event EventHandler Changed;

        public Image Image
        {
            get { return image; }
            set { image = value; OnChanged(); }
        }

        public SvgImage SvgImage
        {
            get { return svgImage; }
            set { svgImage = value; OnChanged(); }
        }

        public Size SvgImageSize
        {
            get { return svgImageSize; }
            set { svgImageSize = value; OnChanged(); }
        }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
