// Stand-in for DevExpress.XtraEditors.Controls.ImageListBoxItem (DevExpress is not served): an image list box item (value, text, image).
namespace DevExpress.XtraEditors.Controls
{
    public class ImageListBoxItem
    {
        private readonly ImageListBoxItemImageOptions imageOptions;

        public ImageListBoxItem()
            : this(null, null, null, null)
        {
        }

        public ImageListBoxItem(object value, int imageIndex)
            : this(value, null, new ImageListBoxItemImageOptions { ImageIndex = imageIndex }, null)
        {
        }

        public ImageListBoxItem(object value, string description, int imageIndex)
            : this(value, description, new ImageListBoxItemImageOptions { ImageIndex = imageIndex }, null)
        {
        }

        public ImageListBoxItem(object value, string description, ImageListBoxItemImageOptions imageOptions, object tag = null)
        {
            Value = value;
            Description = description;
            this.imageOptions = imageOptions ?? new ImageListBoxItemImageOptions();
            Tag = tag;
        }

        public object Value { get; set; }

        public string Description { get; set; }

        public object Tag { get; set; }

        public ImageListBoxItemImageOptions ImageOptions { get { return imageOptions; } }

        public int ImageIndex
        {
            get { return imageOptions.ImageIndex; }
            set { imageOptions.ImageIndex = value; }
        }

        public override string ToString()
        {
            return Description ?? (Value != null ? Value.ToString() : string.Empty);
        }
    }
}
