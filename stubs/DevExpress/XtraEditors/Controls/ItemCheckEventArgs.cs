// Stand-in for DevExpress.XtraEditors.Controls.ItemCheckEventArgs (DevExpress is not served): an item of a checked list box whose check state changed.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state)
        {
            Index = index;
            State = state;
        }

        public int Index { get; }

        public CheckState State { get; }
    }
}
