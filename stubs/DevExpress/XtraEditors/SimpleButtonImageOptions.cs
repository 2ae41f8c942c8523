// Stand-in for DevExpress.XtraEditors.SimpleButtonImageOptions (DevExpress is not served): a button's image and where it sits.
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class SimpleButtonImageOptions : ImageOptions
    {
        private ImageAlignToText imageToTextAlignment;
        private ImageLocation location;

        public ImageAlignToText ImageToTextAlignment
        {
            get { return imageToTextAlignment; }
            set { imageToTextAlignment = value; OnChanged(); }
        }

        public ImageLocation Location
        {
            get { return location; }
            set { location = value; OnChanged(); }
        }
    }
}
