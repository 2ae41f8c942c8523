// Stand-in for DevExpress.XtraEditors.SimpleButton (DevExpress is not served): a push button with an image.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : BaseButton
    {
        private readonly SimpleButtonImageOptions imageOptions = new SimpleButtonImageOptions();

        public SimpleButton()
        {
            imageOptions.Changed += (s, e) => ShowImage();
        }

        public SimpleButtonImageOptions ImageOptions { get { return imageOptions; } }

        private void ShowImage()
        {
            Button.Image = imageOptions.Image;
            bool right = imageOptions.ImageToTextAlignment == ImageAlignToText.RightTop || imageOptions.ImageToTextAlignment == ImageAlignToText.RightCenter;
            Button.TextImageRelation = right ? TextImageRelation.TextBeforeImage : TextImageRelation.ImageBeforeText;
            Button.ImageAlign = ToContentAlignment(imageOptions.Location);
            if (AutoSize) Size = GetPreferredSize(Size.Empty);
        }

        /// <summary>The background picture (and its layout) is shown on the hosted button, which covers this control.</summary>
        protected override void OnBackgroundImageChanged(EventArgs e)
        {
            base.OnBackgroundImageChanged(e);
            Button.BackgroundImage = BackgroundImage;
        }

        protected override void OnBackgroundImageLayoutChanged(EventArgs e)
        {
            base.OnBackgroundImageLayoutChanged(e);
            Button.BackgroundImageLayout = BackgroundImageLayout;
        }

        private static ContentAlignment ToContentAlignment(ImageLocation location)
        {
            switch (location)
            {
                case ImageLocation.TopCenter: return ContentAlignment.TopCenter;
                case ImageLocation.TopRight: return ContentAlignment.TopRight;
                case ImageLocation.MiddleLeft: return ContentAlignment.MiddleLeft;
                case ImageLocation.MiddleRight: return ContentAlignment.MiddleRight;
                case ImageLocation.BottomCenter: return ContentAlignment.BottomCenter;
                default: return ContentAlignment.MiddleCenter;
            }
        }
    }
}
