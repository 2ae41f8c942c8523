// Stand-in for DevExpress.XtraEditors.XtraScrollEventArgs (DevExpress is not served): a scrolling container's scroll.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraScrollEventArgs : ScrollEventArgs
    {
        public XtraScrollEventArgs(ScrollEventArgs e)
            : base(e.Type, e.OldValue, e.NewValue, e.ScrollOrientation)
        {
        }
    }
}
