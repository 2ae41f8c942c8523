// Stand-in for DevExpress.XtraEditors.Controls.ImageComboBoxItem (DevExpress is not served): an image combo box item (text, value, image index).
namespace DevExpress.XtraEditors.Controls
{
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem()
            : this(string.Empty, null, -1)
        {
        }

        public ImageComboBoxItem(string description, int imageIndex)
            : this(description, description, imageIndex)
        {
        }

        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        public string Description { get; set; }

        public object Value { get; set; }

        public int ImageIndex { get; set; }

        public override string ToString()
        {
            return Description ?? string.Empty;
        }
    }
}
