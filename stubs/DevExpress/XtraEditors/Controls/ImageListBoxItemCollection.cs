// Stand-in for DevExpress.XtraEditors.Controls.ImageListBoxItemCollection (DevExpress is not served): the items of an image list box.
namespace DevExpress.XtraEditors.Controls
{
    public class ImageListBoxItemCollection : ListBoxItemCollection
    {
        public new ImageListBoxItem this[int index]
        {
            get { return (ImageListBoxItem)base[index]; }
            set { base[index] = value; }
        }

        public int Add(object value, int imageIndex)
        {
            return Add(new ImageListBoxItem(value, imageIndex));
        }

        public void AddRange(ImageListBoxItem[] items)
        {
            base.AddRange(items);
        }
    }
}
