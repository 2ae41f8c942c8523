// Stand-in for DevExpress.XtraEditors.Controls.CheckedListBoxItemCollection (DevExpress is not served): the items of a checked list box.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public class CheckedListBoxItemCollection : ListBoxItemCollection
    {
        public new CheckedListBoxItem this[int index]
        {
            get { return (CheckedListBoxItem)base[index]; }
            set { base[index] = value; }
        }

        public int Add(object value, string description, CheckState checkState, bool enabled)
        {
            return Add(new CheckedListBoxItem(value, description, checkState, enabled));
        }
    }
}
