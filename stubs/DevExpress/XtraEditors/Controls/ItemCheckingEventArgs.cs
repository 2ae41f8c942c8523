// Stand-in for DevExpress.XtraEditors.Controls.ItemCheckingEventArgs (DevExpress is not served): an item of a checked list box about to change its check state; Cancel keeps it.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public class ItemCheckingEventArgs : CancelEventArgs
    {
        public ItemCheckingEventArgs(int index, CheckState newValue, CheckState oldValue)
        {
            Index = index;
            NewValue = newValue;
            OldValue = oldValue;
        }

        public int Index { get; }

        public CheckState NewValue { get; set; }

        public CheckState OldValue { get; }
    }
}
