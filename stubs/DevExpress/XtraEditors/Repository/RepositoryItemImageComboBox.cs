// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox (DevExpress is not served): image combo box settings; an item stands for its Value.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        private object smallImages;

        internal override ComboBoxItemCollection CreateItemCollection()
        {
            return new ImageComboBoxItemCollection();
        }

        public new ImageComboBoxItemCollection Items { get { return (ImageComboBoxItemCollection)base.Items; } }

        /// <summary>The ImageList holding the item images.</summary>
        public object SmallImages
        {
            get { return smallImages; }
            set { smallImages = value; OnPropertiesChanged(); }
        }

        internal override object ItemValue(object item)
        {
            return item is ImageComboBoxItem imageItem ? imageItem.Value : item;
        }
    }
}
