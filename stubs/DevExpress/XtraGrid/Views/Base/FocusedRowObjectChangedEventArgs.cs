// Stand-in for DevExpress.XtraGrid.Views.Base.FocusedRowObjectChangedEventArgs (DevExpress is not served): the newly focused row and its object.
using System;

namespace DevExpress.XtraGrid.Views.Base
{
    public class FocusedRowObjectChangedEventArgs : EventArgs
    {
        public FocusedRowObjectChangedEventArgs(int rowHandle, object row)
        {
            RowHandle = rowHandle;
            Row = row;
        }

        public int RowHandle { get; private set; }

        public object Row { get; private set; }
    }
}
