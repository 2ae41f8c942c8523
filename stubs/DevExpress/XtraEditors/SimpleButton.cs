// Stand-in for DevExpress.XtraEditors.SimpleButton (DevExpress is not served): a push button with an image.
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
            switch (imageOptions.ImageToTextAlignment)
            {
                case ImageAlignToText.RightTop:
                case ImageAlignToText.RightCenter:
                case ImageAlignToText.RightBottom:
                    Button.TextImageRelation = TextImageRelation.TextBeforeImage;
                    break;
                case ImageAlignToText.TopLeft:
                case ImageAlignToText.TopCenter:
                case ImageAlignToText.TopRight:
                    Button.TextImageRelation = TextImageRelation.ImageAboveText;
                    break;
                case ImageAlignToText.BottomLeft:
                case ImageAlignToText.BottomCenter:
                case ImageAlignToText.BottomRight:
                    Button.TextImageRelation = TextImageRelation.TextAboveImage;
                    break;
                default:
                    Button.TextImageRelation = TextImageRelation.ImageBeforeText;
                    break;
            }
            Button.ImageAlign = ToContentAlignment(imageOptions.Location);
            if (AutoSize) Size = GetPreferredSize(Size.Empty);
        }

        private static ContentAlignment ToContentAlignment(ImageLocation location)
        {
            switch (location)
            {
                case ImageLocation.TopLeft: return ContentAlignment.TopLeft;
                case ImageLocation.TopCenter: return ContentAlignment.TopCenter;
                case ImageLocation.TopRight: return ContentAlignment.TopRight;
                case ImageLocation.MiddleLeft: return ContentAlignment.MiddleLeft;
                case ImageLocation.MiddleRight: return ContentAlignment.MiddleRight;
                case ImageLocation.BottomLeft: return ContentAlignment.BottomLeft;
                case ImageLocation.BottomCenter: return ContentAlignment.BottomCenter;
                case ImageLocation.BottomRight: return ContentAlignment.BottomRight;
                default: return ContentAlignment.MiddleCenter;
            }
        }
    }
}
