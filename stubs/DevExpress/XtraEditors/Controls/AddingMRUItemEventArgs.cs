// Stand-in for DevExpress.XtraEditors.Controls.AddingMRUItemEventArgs (DevExpress is not served): a text about to join an editor's recently-used list; Cancel keeps it out.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    public class AddingMRUItemEventArgs : CancelEventArgs
    {
        public AddingMRUItemEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; set; }
    }
}
