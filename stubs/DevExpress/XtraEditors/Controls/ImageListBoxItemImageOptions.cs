// Stand-in for DevExpress.XtraEditors.Controls.ImageListBoxItemImageOptions (DevExpress is not served): the image of an image list box item.
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public class ImageListBoxItemImageOptions : ImageOptions
    {
        public int ImageIndex { get; set; } = -1;
    }
}
