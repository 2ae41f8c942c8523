// Stand-in for DevExpress.XtraEditors.ScrollBarCustomDrawEventArgs (DevExpress is not served): a scroll bar of a control whose position or state changed.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    public class ScrollBarCustomDrawEventArgs : EventArgs
    {
        public ScrollBarCustomDrawEventArgs(ScrollBar scrollBar, ScrollBarState state)
        {
            ScrollBar = scrollBar;
            Info = new ScrollBarDrawInfo(state);
        }

        public ScrollBar ScrollBar { get; private set; }

        public ScrollBarDrawInfo Info { get; private set; }

        public bool Handled { get; set; }
    }
}
