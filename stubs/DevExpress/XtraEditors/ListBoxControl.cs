// Stand-in for DevExpress.XtraEditors.ListBoxControl (DevExpress is not served): a list box of items.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class ListBoxControl : BaseListBoxControl
    {
        public ListBoxItemCollection Items { get { return ItemList; } }
    }
}
