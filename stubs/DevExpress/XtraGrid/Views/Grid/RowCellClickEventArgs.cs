// Stand-in for DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs (DevExpress is not served): a mouse click on a cell.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class RowCellClickEventArgs : System.EventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs me, int rowHandle, GridColumn column, object cellValue)
        {
            Button = me.Button;
            Clicks = me.Clicks;
            Location = me.Location;
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
        }

        public MouseButtons Button { get; private set; }

        public int Clicks { get; private set; }

        public Point Location { get; private set; }

        public int X { get { return Location.X; } }

        public int Y { get { return Location.Y; } }

        public int RowHandle { get; private set; }

        public GridColumn Column { get; private set; }

        public object CellValue { get; private set; }

        public bool Handled { get; set; }
    }
}
