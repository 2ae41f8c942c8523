// Stand-in for DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs (DevExpress is not served): lets a handler set the colours and font of a row.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }

        public AppearanceObject Appearance { get; private set; }

        public bool HighPriority { get; set; }
    }
}
