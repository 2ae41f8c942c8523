// Stand-in for DevExpress.XtraEditors.Controls.ImageComboBoxItemCollection (DevExpress is not served): the items of an image combo box.
namespace DevExpress.XtraEditors.Controls
{
    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public new ImageComboBoxItem this[int index]
        {
            get { return (ImageComboBoxItem)base[index]; }
            set { base[index] = value; }
        }

        public void AddRange(ImageComboBoxItem[] items)
        {
            base.AddRange(items);
        }
    }
}
